/*
 * Carries a single table name; no other behavior here.
 */
using System.Data.SqlClient;

namespace TelroVo.DataCube
{
    class SqlTables
    {
        /// <summary>
        /// Stays null until a caller assigns it.
        /// </summary>
        public string NameTabelle { get; set; }
        public SqlTables() { }
    }
}
