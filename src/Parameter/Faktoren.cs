namespace TelroVo.DataCube.Parameter
{
    public class Faktoren
    {
    }
}
