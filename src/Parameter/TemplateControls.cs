namespace TelroVo.DataCube.Parameter
{
    public class TemplateControls
    {
    }
}
