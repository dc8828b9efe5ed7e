namespace TelroVo.DataCube.Parameter
{
    /// <summary>
    /// The installation the DataCube runs in. Factory returns the AKTE classes for AKTE and the
    /// standard classes for every other value. The value comes from the appSetting
    /// "DataCubeEnvironment" in datacube.exe.config (see Statics.DataCubeEnvironment).
    /// </summary>
    public enum DataCubeEnvironment
    {
        /// <summary>
        /// Standard edition. Used when the setting is missing or not a name of this enum.
        /// </summary>
        Standard = 0,

        /// <summary>
        /// AKTE edition: AKTE source database, AKTE profiles and AKTE forms.
        /// </summary>
        AKTE,

        /// <summary>
        /// Document server. An empty client list gives no "aconnect Setup" warning here.
        /// </summary>
        Dok_Server,

        /// <summary>
        /// Sub-environment. Only here the client dialog offers the Kanzlei filter.
        /// </summary>
        SubEnv
    }
}
