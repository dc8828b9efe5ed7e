namespace TelroVo.DataCube.WkSoftware.Controlling
{
    public static class ControllingSchemaValidator
    {
    }
}
