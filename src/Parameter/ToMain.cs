namespace TelroVo.DataCube.Parameter
{
    /// <summary>
    /// One "ToMain" section of the DORRINEX database configuration. Entries of
    /// Statics.List_ToMain; a DbCfg refers to its section through DbCfg.ToMainSection.
    /// </summary>
    public class ToMain
    {
    }
}
