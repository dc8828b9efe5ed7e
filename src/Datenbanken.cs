/*
 * Describes one database as a property bag: its name, id and creation time, a Dbo_Cube flag and
 * several update flags, its recovery model as a number and as text, and further string settings.
 * Speicher starts as an empty string rather than null.
 */
using System;

namespace TelroVo.DataCube
{
    internal class Datenbanken
    {
        public string Name { get; set; }
        public int Id { get; set; }
        public DateTime Created { get; set; }
        public bool Dbo_Cube { get; set; }
        public bool Dbo_Update_2025_1 { get; set; }
        public bool Dbo_Update_2025_HV2 { get; set; }
        public bool Dbo_Update_2025_1_LohnKrankenkassen { get; set; }
        public bool Dbo_Update_2025_1_Lohnstatus { get; set; }
        public int Recovery_model { get; set; }
        public string Recovery_model_desc { get; set; }
        public string Fulltext_Enabled { get; set; }
        public string Autoshrink_on { get; set; }
        public string Speicher { get; set; } = string.Empty;
    }
}
