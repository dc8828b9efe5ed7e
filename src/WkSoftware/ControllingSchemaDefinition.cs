namespace TelroVo.DataCube.WkSoftware
{
    public static class ControllingSchemaDefinition
    {
    }
}
