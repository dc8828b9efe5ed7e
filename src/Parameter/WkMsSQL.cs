namespace TelroVo.DataCube.Parameter
{
    public class WkMsSQL
    {
    }
}
