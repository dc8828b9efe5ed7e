/*
 * Represents one grid row per fiscal year for a single client. Wirtschaftsjahr holds the date
 * label, the long properties hold record counts filled by FormMandantJahreEinzeln, and Gesamt
 * holds their sum. The property order sets the grid's column order, which the form's index-based
 * column formatting relies on.
 */
namespace TelroVo.DataCube
{
    internal class OneMandantAllYears
    {
        public string Wirtschaftsjahr { get; set; }
        public long Gesamt { get; set; }
        public long Debitoren { get; set; }
        public long Kreditoren { get; set; }
        public long Sachkonten { get; set; }
        public long Uktos { get; set; }
        public long BuDeb { get; set; }
        public long BuKred { get; set; }
        public long BuSach { get; set; }
        public long SusaDeb { get; set; }
        public long SusaKred { get; set; }
        public long SusaSach { get; set; }
        public long OpDeb { get; set; }
        public long OpKred { get; set; }
        public long AusgDeb { get; set; }
        public long AusgKred { get; set; }
        /// <summary>
        /// Kost1, Kost2 and AN are filled only in the newest year's row; every other row keeps 0.
        /// </summary>
        public long Kost1 { get; set; }
        public long Kost2 { get; set; }
        public long AN { get; set; }
    }
}
