namespace TelroVo.DataCube.Parameter
{
    public class SqlDatabases
    {
    }
}
