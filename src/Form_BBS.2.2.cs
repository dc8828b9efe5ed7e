/*
 * Loads the rows of table WkBBS that belong to the current database, newest first, and shows them
 * in a read-only grid. While reading, it fills dict_DataCubeUsers with the user for each
 * workstation. Because rows come newest first and later duplicates are skipped, each workstation
 * keeps the user from its newest row. Query or grid errors are shown in a message box and logged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace TelroVo.DataCube
{
    /// <summary>
    /// Form zur Anzeige der aktuell in DataCube angemeldeten Benutzer.
    /// </summary>
    public partial class Form_BBS : Form
    {
        /// <summary>
        /// Lädt die aktuell in DataCube angemeldeten Benutzer.
        /// </summary>
        private void Get_DatacubeUser()
        {
            // The dictionary is replaced and the grid unbound on every call, so results from an
            // earlier load vanish even if the connection then fails.
            dict_DataCubeUsers = new Dictionary<string, string>(); // Benutzerkonten und die von Ihnen verwendete Rechner-ID
            dgv_Datacube_BBS.DataSource = null;

            // The helper reports through the out flag whether a usable connection exists; when it
            // is false the method ends silently, leaving the empty dictionary and the unbound
            // grid.
            using (var connection = Parameter.Sql_Helper.ErstelleVerbindung_Datenbank(this.server, this.database, this.UserSA, this.PasswordSA, out bool success))
            {
                if (success == true)
                {
                    // The descending sort on GeaendertAm decides which user a workstation keeps in
                    // the dictionary, since only its first row is added.
                    string Anfrage = @"
                                        SELECT * 
                                        FROM WkBBS 
                                        WHERE Sql_Database = @Database 
                                        ORDER BY GeaendertAm DESC";

                    try
                    {
                        using (var command = new SqlCommand(Anfrage, connection))
                        {
                            command.Parameters.AddWithValue("@Database", this.database);

                            using (var reader = command.ExecuteReader())
                            {
                                DataTable dtb_DataCubeBBS = new DataTable();
                                // Load reads the whole result set before the reader is disposed,
                                // so the table stays usable after the using block.
                                dtb_DataCubeBBS.Load(reader);

                                foreach (DataRow row in dtb_DataCubeBBS.Rows)
                                {
                                    // Cells are read by position, so index 5 as workstation and
                                    // index 4 as user depend on WkBBS's column order under SELECT
                                    // *; DBNull gives an empty string and is filtered below.
                                    string Arbeitsplatz = row[5]?.ToString();
                                    string cube_user = row[4]?.ToString();

                                    // Example: rows for workstation "PC1" with users u1 (newer)
                                    // then u2 give PC1 → u1; u2 is skipped.
                                    if (!string.IsNullOrEmpty(Arbeitsplatz) && !dict_DataCubeUsers.ContainsKey(Arbeitsplatz))
                                    {
                                        dict_DataCubeUsers.Add(Arbeitsplatz, cube_user);
                                    }
                                }

                                dgv_Datacube_BBS.ReadOnly = true;
                                dgv_Datacube_BBS.Enabled = true;
                                dgv_Datacube_BBS.DataSource = dtb_DataCubeBBS;
                                dgv_Datacube_BBS.AllowUserToAddRows = false;
                                dgv_Datacube_BBS.AllowUserToDeleteRows = false;
                                dgv_Datacube_BBS.AllowUserToResizeRows = false;
                                dgv_Datacube_BBS.RowHeadersVisible = false;
                                dgv_Datacube_BBS.RowsDefaultCellStyle.BackColor = this.Color1;
                                dgv_Datacube_BBS.AlternatingRowsDefaultCellStyle.BackColor = this.Color2;

                                // Widths are assigned by column position and follow the same
                                // SELECT * column order.
                                if (dgv_Datacube_BBS.ColumnCount > 0) // Spaltenbreiten setzen
                                {
                                    dgv_Datacube_BBS.Columns[1].Width = 100;
                                    dgv_Datacube_BBS.Columns[2].Width = 100;
                                    dgv_Datacube_BBS.Columns[3].Width = 140;
                                    dgv_Datacube_BBS.Columns[4].Width = 150;
                                    dgv_Datacube_BBS.Columns[5].Width = 120;
                                    dgv_Datacube_BBS.Columns[6].Width = 120;
                                    dgv_Datacube_BBS.Columns[7].Width = 80;

                                    // Together with hiding column 0 below, only columns 1 to 7
                                    // stay visible.
                                    for (int i = 8; i < dgv_Datacube_BBS.ColumnCount; i++) // Übrige Spalten ausblenden
                                    {
                                        dgv_Datacube_BBS.Columns[i].Visible = false;
                                    }

                                    dgv_Datacube_BBS.Columns[0].Visible = false; // Spalten einzeln ausblenden
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _ = MessageBox.Show("Fehler beim Laden der Datacube-Benutzer: " + ex.Message, nameof(Get_DatacubeUser), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Parameter.ErrorLogger.Log("Fehler: ", ex, nameof(Get_DatacubeUser));
                    }
                }
            }
        }
    }
}
