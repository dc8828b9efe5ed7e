namespace TelroVo.DataCube.Parameter
{
    public enum DataCubeRunMode
    {
    }
}
