using System;

namespace TelroVo.DataCube.Parameter
{
    /// <summary>
    /// One database of the connected SQL Server, as listed in Sql_Helper.ListDatabases. Lists of
    /// it are bound to grids, which index the generated columns by property position, so the
    /// order below is fixed: the grids show column 0 (Name) and hide columns 1 to 10; FormDboTools
    /// shows columns 11 to 13 (widths 130, 90, 80). The fields mirror sys.databases plus the
    /// checks that tell a DataCube database and its schema updates apart (as in Datenbanken).
    /// </summary>
    public class SqlDatabases
    {
        /// <summary>
        /// Database name (sys.databases.name). Column 0, read on click as the database name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// sys.databases.database_id.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// sys.databases.create_date.
        /// </summary>
        public DateTime Created { get; set; }

        /// <summary>
        /// True when the database holds the DataCube schema. FormMain only offers transfers into
        /// such databases.
        /// </summary>
        public bool IsDatabaseDataCube { get; set; }

        /// <summary>
        /// True when the 2025.1 schema update is present.
        /// </summary>
        public bool Dbo_Update_2025_1 { get; set; }

        /// <summary>
        /// True when the 2025 HV2 schema update is present.
        /// </summary>
        public bool Dbo_Update_2025_HV2 { get; set; }

        /// <summary>
        /// True when the 2025.1 update of table LohnKrankenkassen is present.
        /// </summary>
        public bool Dbo_Update_2025_1_LohnKrankenkassen { get; set; }

        /// <summary>
        /// True when the 2025.1 update of table LohnStatus is present.
        /// </summary>
        public bool Dbo_Update_2025_1_Lohnstatus { get; set; }

        /// <summary>
        /// sys.databases.recovery_model (1 = FULL, 2 = BULK_LOGGED, 3 = SIMPLE).
        /// </summary>
        public int Recovery_model { get; set; }

        /// <summary>
        /// sys.databases.is_fulltext_enabled as text.
        /// </summary>
        public string Fulltext_Enabled { get; set; }

        /// <summary>
        /// sys.databases.is_auto_shrink_on as text.
        /// </summary>
        public string Autoshrink_on { get; set; }

        /// <summary>
        /// sys.databases.recovery_model_desc. Column 11.
        /// </summary>
        public string Recovery_model_desc { get; set; }

        /// <summary>
        /// Size of the database files as display text, for example "1.024 MB". Column 12.
        /// </summary>
        public string Speicher { get; set; } = string.Empty;

        /// <summary>
        /// sys.databases.state_desc, for example "ONLINE". Column 13.
        /// </summary>
        public string State_desc { get; set; }
    }
}
