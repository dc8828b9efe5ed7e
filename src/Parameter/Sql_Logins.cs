namespace TelroVo.DataCube.Parameter
{
    public class Sql_Logins
    {
    }
}
