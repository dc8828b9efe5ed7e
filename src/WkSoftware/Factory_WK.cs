using TelroVo.DataCube.Parameter;

namespace TelroVo.DataCube.WkSoftware
{
    public partial class Factory_WK
    {
        public virtual void DatenbankVerbinden(Faktoren faktoren, string overrideConnectionString = null)
        {
        }
    }
}
