namespace TelroVo.DataCube.Parameter
{
    public class Logs
    {
    }
}
