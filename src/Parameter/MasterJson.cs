namespace TelroVo.DataCube.Parameter
{
    /// <summary>
    /// Content of the master file DorrinexDataCube.json in the profile folder. It names the
    /// profile that is opened at the next start.
    /// </summary>
    public class MasterJson
    {
        /// <summary>
        /// File name of the current profile without a path, e.g. "standard.json".
        /// </summary>
        public string Master { get; set; }
    }
}
