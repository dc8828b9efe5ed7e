namespace TelroVo.DataCube.Parameter
{
    public static class Statics
    {
    }
}
