namespace TelroVo.DataCube.Parameter
{
    /// <summary>
    /// How a run of DataCubeRunService was started. The protocol records it as "onpremise" or
    /// "automatic".
    /// </summary>
    public enum DataCubeRunMode
    {
        /// <summary>
        /// Started by the user from the main window. The SQL login comes from the request.
        /// </summary>
        OnPremise = 0,

        /// <summary>
        /// Unattended run. Everything, the SQL login included, is taken from the profile.
        /// </summary>
        Automatik
    }
}
