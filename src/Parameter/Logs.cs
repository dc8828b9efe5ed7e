using System;

namespace TelroVo.DataCube.Parameter
{
    /// <summary>
    /// One entry of the run protocol. Lists of entries are passed to the Sql_Helper protocol
    /// methods, which write them to the DataCube database.
    /// </summary>
    public class Logs
    {
        /// <summary>
        /// Start of the run.
        /// </summary>
        public DateTime Start { get; set; }

        /// <summary>
        /// End of the run, or of the step the entry stands for.
        /// </summary>
        public DateTime End { get; set; }

        /// <summary>
        /// Duration as text, formatted by the callers as hh:mm:ss:fff.
        /// </summary>
        public string Dauer { get; set; }

        /// <summary>
        /// How the run was started: "onpremise" or "automatic".
        /// </summary>
        public string ApplicationRun { get; set; }
    }
}
