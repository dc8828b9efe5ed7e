namespace TelroVo.DataCube.Parameter
{
    public class Sql_Principals
    {
    }
}
