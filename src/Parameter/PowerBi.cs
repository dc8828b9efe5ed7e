namespace TelroVo.DataCube.Parameter
{
    public class PowerBi
    {
    }
}
