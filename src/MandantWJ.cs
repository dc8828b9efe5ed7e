using System;

namespace TelroVo.DataCube
{
    /// <summary>
    /// Plain data holder with no validation: MandNr defaults to 0 and the strings to null until
    /// set, and the fiscal-year bounds stay unparsed text.
    /// </summary>
    internal class MandantWJ
    {
        #region Attribute

        /// <summary>
        /// Die laufende Mandant-Nummer
        /// </summary>
        public int MandNr { get; set; }

        /// <summary>
        /// Die textliche Beschreibung des Mandanten
        /// </summary>
        public string MandBez { get; set; }

        /// <summary>
        /// Wirtschaftsjahr von
        /// </summary>
        public string WJVon { get; set; }

        /// <summary>
        /// Wirtschaftsjahr bis
        /// </summary>
        public string WJBis { get; set; }
        #endregion Attribute

    }
}
