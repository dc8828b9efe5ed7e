namespace TelroVo.DataCube.Parameter
{
    public static class Sql_Helper
    {
    }
}
