namespace TelroVo.DataCube.WkSoftware.Controlling
{
    public static partial class ControllingWerte
    {
        public sealed class ControllingExportRun
        {
        }

        public sealed class MandantRunContext
        {
        }
    }
}
