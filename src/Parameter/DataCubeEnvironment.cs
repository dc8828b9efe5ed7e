namespace TelroVo.DataCube.Parameter
{
    public enum DataCubeEnvironment
    {
    }
}
