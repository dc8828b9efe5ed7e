namespace TelroVo.DataCube.Parameter
{
    public class DbCfg
    {
    }
}
