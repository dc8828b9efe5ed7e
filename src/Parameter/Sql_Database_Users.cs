namespace TelroVo.DataCube.Parameter
{
    public class Sql_Database_Users
    {
    }
}
