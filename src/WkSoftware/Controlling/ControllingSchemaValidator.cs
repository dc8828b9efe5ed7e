using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using TelroVo.DataCube.Parameter;

namespace TelroVo.DataCube.WkSoftware.Controlling
{
    /// <summary>
    /// Checks the controlling schema of the target DataCube database before the export clears
    /// anything (FormMain.Action_Run_Intern): every controlling table and its load table must exist
    /// with the columns of ControllingSchemaDefinition, and each column must return the expected
    /// .NET type.
    /// </summary>
    public static class ControllingSchemaValidator
    {
        /// <summary>
        /// Returns true and a message for the user when the schema does not match; false and an
        /// empty message when it does. A database that cannot be reached counts as a problem too,
        /// because the export could not write its tables either.
        /// </summary>
        public static bool TryFindeSchemaProblem(Faktoren faktoren, out string msg)
        {
            string datenbank = Profile.Base64Decode(faktoren.SqlDbo);
            var probleme = new List<string>();
            try
            {
                var builder = new SqlConnectionStringBuilder(Sql_Helper.BuildConnectionString(
                    Profile.Base64Decode(faktoren.SqlServer),
                    datenbank,
                    Profile.Base64Decode(faktoren.SqlUser),
                    Profile.Base64Decode(faktoren.SqlPassword)));
                if (faktoren.TimeoutConnect > 0)
                {
                    builder.ConnectTimeout = faktoren.TimeoutConnect;
                }

                using (var cnn = new SqlConnection(builder.ConnectionString))
                {
                    cnn.Open();
                    foreach (ControllingSchemaDefinition.Tabelle tabelle in ControllingSchemaDefinition.Tabellen)
                    {
                        PruefeTabelle(cnn, tabelle.Name, tabelle.Spalten, false, probleme);
                        PruefeTabelle(cnn, tabelle.LadeTabelle, tabelle.Spalten, true, probleme);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.Log("Controlling-Schema konnte nicht geprüft werden", ex);
                msg = "Das Controlling-Schema der Datenbank '" + datenbank + "' konnte nicht geprüft werden:\r\n"
                      + ex.Message + "\r\n\r\nDer Export wird nicht ausgeführt.";
                return true;
            }

            if (probleme.Count == 0)
            {
                msg = string.Empty;
                return false;
            }

            var sb = new StringBuilder();
            sb.Append("Das Controlling-Schema der Datenbank '").Append(datenbank).Append("' ist nicht konsistent:\r\n\r\n");
            foreach (string problem in probleme)
            {
                sb.Append("- ").Append(problem).Append("\r\n");
            }

            sb.Append("\r\nDer Export wird nicht ausgeführt. Bitte die Datenbank aktualisieren bzw. neu anlegen.");
            msg = sb.ToString();
            ErrorLogger.Log("Controlling-Schema nicht konsistent: " + string.Join("; ", probleme));
            return true;
        }

        /// <summary>
        /// Adds a line to probleme for a missing table, each missing column and each column whose
        /// type differs. The columns are read from an empty result of the table itself.
        /// </summary>
        private static void PruefeTabelle(SqlConnection cnn, string tabelle, IEnumerable<ControllingSchemaDefinition.Spalte> spalten,
            bool mitLaufId, List<string> probleme)
        {
            using (var cmd = new SqlCommand("SELECT CASE WHEN OBJECT_ID(@TableName, 'U') IS NULL THEN 0 ELSE 1 END", cnn))
            {
                cmd.Parameters.AddWithValue("@TableName", tabelle);
                if (Convert.ToInt32(cmd.ExecuteScalar()) == 0)
                {
                    probleme.Add("Tabelle " + tabelle + " fehlt");
                    return;
                }
            }

            var vorhanden = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
            using (var cmd = new SqlCommand("SELECT TOP 0 * FROM dbo.[" + tabelle + "]", cnn))
            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    vorhanden[reader.GetName(i)] = reader.GetFieldType(i);
                }
            }

            var erwartet = new List<ControllingSchemaDefinition.Spalte>();
            if (mitLaufId)
            {
                erwartet.Add(new ControllingSchemaDefinition.Spalte(ControllingSchemaDefinition.LaufIdSpalte, "NVARCHAR(36) NOT NULL", typeof(string)));
            }

            erwartet.AddRange(spalten);
            foreach (ControllingSchemaDefinition.Spalte spalte in erwartet)
            {
                if (!vorhanden.TryGetValue(spalte.Name, out Type typ))
                {
                    probleme.Add(tabelle + ": Spalte " + spalte.Name + " fehlt");
                }
                else if (typ != spalte.ClrTyp)
                {
                    probleme.Add(tabelle + ": Spalte " + spalte.Name + " hat den Typ " + typ.Name + " statt " + spalte.SqlTyp.Split(' ')[0]);
                }
            }
        }
    }
}
