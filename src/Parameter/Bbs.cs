namespace TelroVo.DataCube.Parameter
{
    public class Bbs
    {
    }
}
