namespace TelroVo.DataCube.Parameter
{
    public class MasterJson
    {
    }
}
