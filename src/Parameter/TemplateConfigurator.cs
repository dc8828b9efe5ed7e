namespace TelroVo.DataCube.Parameter
{
    public class TemplateConfigurator
    {
    }
}
