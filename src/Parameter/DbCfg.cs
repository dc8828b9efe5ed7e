namespace TelroVo.DataCube.Parameter
{
    /// <summary>
    /// One DORRINEX database the DataCube can read from. The entries of Statics.List_MultiDb fill
    /// the database combo box; the chosen entry is copied into the Faktoren.DorrinexDB_* fields.
    /// Grids bound to the list show the properties in this order.
    /// </summary>
    public class DbCfg
    {
        /// <summary>
        /// Running number of the entry.
        /// </summary>
        public string LfdNummer { get; set; } = string.Empty;

        /// <summary>
        /// Description shown in the combo box. It is also the key of the lookup by description.
        /// </summary>
        public string Beschreibung { get; set; } = string.Empty;

        /// <summary>
        /// Folder of the database.
        /// </summary>
        public string Ordner { get; set; } = string.Empty;

        /// <summary>
        /// Server of the database.
        /// </summary>
        public string Server { get; set; } = string.Empty;

        /// <summary>
        /// Server path of the DORRINEX installation for this database.
        /// </summary>
        public string ServerPath { get; set; } = string.Empty;

        /// <summary>
        /// Name of the ToMain section this entry comes from.
        /// </summary>
        public string ToMainSection { get; set; } = string.Empty;

        /// <summary>
        /// Data path of the database.
        /// </summary>
        public string DataPath { get; set; } = string.Empty;

        /// <summary>
        /// Access path of the database.
        /// </summary>
        public string AccessPath { get; set; } = string.Empty;

        /// <summary>
        /// ZMIS data path of the database.
        /// </summary>
        public string Zmisdata { get; set; } = string.Empty;

        /// <summary>
        /// DORRINEX data folder of the database. The profile assistant appends
        /// OfficeProfile\5 to it for Faktoren.Path_DorrinexData.
        /// </summary>
        public string Path_Dorrinex_Daten { get; set; } = string.Empty;
    }
}
