namespace TelroVo.DataCube.Parameter
{
    public class ToMain
    {
    }
}
