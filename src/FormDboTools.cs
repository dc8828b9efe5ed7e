/*
 * Lets a user pick a database on a SQL Server, browse its Standorte and Mandanten, and then
 * create, empty, shrink or delete a database, or delete a Standort or a Mandant. The constructor
 * binds the database list held in Sql_Helper.ListDatabases and fills a per-file storage overview
 * by querying every online user database. Clicking a database row loads its WkDatenbank rows into
 * the OrgId grid, and clicking one of those loads the matching StammMandant rows. The three radio
 * buttons switch which grid is active and what the Delete button does. The Selected* properties
 * carry the current choice from the click handlers to the toolbar actions, and most actions close
 * the form when they finish.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using TelroVo.DataCube.Parameter;
using TelroVo.DataCube.WkSoftware;

namespace TelroVo.DataCube
{
    public partial class FormDboTools : Form
    {
        #region properties
        /// <summary>
        /// Row background for the even rows of every grid on this form; Color2 is the
        /// alternating-row colour, so neighbouring rows differ.
        /// </summary>
        private Color Color1 = Color.White;
        private Color Color2 = Color.Beige;
        /// <summary>
        /// Set from Auslesen_Datenbanken in the constructor; it is true only when
        /// Sql_Helper.ListDatabases had at least one entry, and the caller can read it to see
        /// whether the form has anything to show.
        /// </summary>
        public bool AuslesenErfolgreich { get; set; }
        /// <summary>
        /// Built in the constructor from the Faktoren passed in, and handed on only to
        /// Sql_Helper.ClearDatabase.
        /// </summary>
        private Faktoren faktoren;
        /// <summary>
        /// Connection data from the constructor; every SqlConnection this form opens is built from
        /// server, user and password, with the database name chosen per action.
        /// </summary>
        private string database { get; set; }
        private string password { get; set; }
        private string server { get; set; }
        private string user { get; set; }
        public bool Sysadmin { get; set; }
        public int SQL_TimeOut { get; set; }
        /// <summary>
        /// Selection state shared between the grid click handlers and the toolbar actions. Choosing
        /// a database clears the OrgId and Mandant values, and choosing an OrgId clears the Mandant
        /// value, so a stale lower-level choice never survives a new higher-level one.
        /// </summary>
        private string SelectedMandantId { get; set; }
        private string SelectedDatabase { get; set; }
        private string SelectedOrgIdName { get; set; }
        /// <summary>
        /// Output for the caller: the name the FormDboNew dialog reported in its database field.
        /// </summary>
        public string NewDatabase { get; set; }
        /// <summary>
        /// Output for the caller: set to true only after the DROP DATABASE command in
        /// Database_Delete has run without an exception.
        /// </summary>
        public bool DatabaseDeleted { get; set; }
        #endregion

        public FormDboTools(Faktoren faktoren, string _database, string _server, string _user, string _password, bool _sysadmin)
        {
            Cursor = Cursors.WaitCursor;

            // Takes its own Faktoren built from the argument instead of holding the caller's
            // reference.
            this.faktoren = new Faktoren(faktoren);

            // InitializeComponent must run before any control is touched below, because it creates
            // the controls and wires the event handlers.
            InitializeComponent();
            this.database = _database;
            this.password = _password;
            this.server = _server;
            this.user = _user;
            this.Sysadmin = _sysadmin;

            // Nothing is selected yet, so every action that needs a selected database starts
            // disabled; the grid click handlers turn them on again.
            this.Btn_Tools_Delete.Enabled = false;
            this.Btn_Tools_Clear.Enabled = false;
            this.Btn_Tools_Shrink.Enabled = false;

            this.Grp_Database.Enabled = false;
            this.Grp_Mandant.Enabled = false;
            this.Grp_OrgId.Enabled = false;
            // Setting Checked raises CheckedChanged if the value changes;
            // Opt_Del_Database_CheckedChanged then enables Grp_Database, overriding the line that
            // disabled it above.
            this.Opt_Del_Database.Checked = true;
            this.Opt_Del_Mandant.Enabled = false;
            this.Opt_Del_OrgId.Enabled = false;
            // The argument passed is the property's current value, but Auslesen_Datenbanken
            // overwrites its parameter at once, so only the returned value counts.
            this.AuslesenErfolgreich = Auslesen_Datenbanken(AuslesenErfolgreich);

            if (AuslesenErfolgreich)
            {
                // The storage overview is built only when the database list could be bound.
                LadeAlleDatenbankenSpeicherbelegung();

                try
                {
                    // The continuation runs on a thread-pool thread after about 50 ms, and Invoke
                    // moves the ClearSelection calls back onto the UI thread that owns the grids.
                    // The delay lets them run after the grids have been bound, so neither grid
                    // starts with a highlighted row.
                    Task.Delay(50).ContinueWith(_ =>
                    {
                        Invoke((Action)(() =>
                        {
                            this.dgv_Delete_Database.ClearSelection();
                            this.dgvSpeicherInfo.ClearSelection();
                        }));
                    });
                }
                catch (Exception)
                {
                }

                this.Cursor = Cursors.Default;
            }
            this.Cursor = Cursors.Default;
        }

        #region Database

        /// <summary>
        /// Binds the static Sql_Helper.ListDatabases to the database grid. Column 0 stays visible
        /// and holds the database name that dgv_Delete_Database_CellClick reads; columns 1 to 10
        /// are hidden and 11 to 13 get fixed widths, so the bound items need at least 14 columns. A
        /// null or empty list leaves the grid untouched and returns false.
        /// </summary>
        private bool Auslesen_Datenbanken(bool AuslesenErfolgreich)
        {
            // The incoming value is discarded here; the result rests only on the list check below.
            AuslesenErfolgreich = false;
            if (Sql_Helper.ListDatabases != null && Sql_Helper.ListDatabases.Count > 0)
            {
                this.dgv_Delete_Database.DataSource = Sql_Helper.ListDatabases;

                for (int j = 1; j <= 10; j++)
                {
                    this.dgv_Delete_Database.Columns[j].Visible = false;
                }
                this.dgv_Delete_Database.Columns[11].Width = 130;
                this.dgv_Delete_Database.Columns[12].Width = 90;
                this.dgv_Delete_Database.Columns[13].Width = 80;

                this.dgv_Delete_Database.MultiSelect = false;
                this.dgv_Delete_Database.ReadOnly = true;
                this.dgv_Delete_Database.ClearSelection();
                this.dgv_Delete_Database.RowHeadersVisible = false;
                this.dgv_Delete_Database.AllowUserToResizeRows = false;
                this.dgv_Delete_Database.AllowUserToOrderColumns = true;
                this.dgv_Delete_Database.RowsDefaultCellStyle.BackColor = Color1;
                this.dgv_Delete_Database.AlternatingRowsDefaultCellStyle.BackColor = Color2;

                AuslesenErfolgreich = true;
            }
            return AuslesenErfolgreich;
        }

        /// <summary>
        /// Lade OrgId und Standorte in DataGrid
        /// </summary>
        private void Load_OrgIds()
        {
            // Loads every row of WkDatenbank from the database chosen in SelectedDatabase into the
            // OrgId grid, newest Exportdatum first. If the connection fails, only the cursor is
            // reset and the grid keeps its previous content.
            Cursor = Cursors.WaitCursor;

            using (SqlConnection conn = Sql_Helper.ErstelleVerbindung_Datenbank(server, this.SelectedDatabase, user, password, out bool verbindungOK))
            {
                if (verbindungOK)
                {
                    try
                    {
                        using (SqlDataAdapter adapter = new SqlDataAdapter("SELECT * FROM WkDatenbank", conn))
                        {
                            using (DataSet dataSet = new DataSet())
                            {
                                adapter.Fill(dataSet);

                                // Both early returns still pass through finally, so the cursor is
                                // reset. The grid is then left empty.
                                dgv_Delete_OrgId.DataSource = null;
                                if (dataSet.Tables.Count <= 0)
                                {
                                    return;
                                }
                                if (dataSet.Tables[0].Rows.Count <= 0)
                                {
                                    return;
                                }

                                DataTable dataTable = dataSet.Tables[0];
                                // Sorting the DefaultView changes what the bound grid shows
                                // without reordering the table itself; a table without an
                                // Exportdatum column throws here and ends up in the catch below.
                                dataTable.DefaultView.Sort = "Exportdatum DESC";

                                dgv_Delete_OrgId.ReadOnly = true;
                                dgv_Delete_OrgId.DataSource = dataTable;

                                dgv_Delete_OrgId.AllowUserToAddRows = false;
                                dgv_Delete_OrgId.MultiSelect = false;
                                dgv_Delete_OrgId.RowHeadersVisible = false;
                                dgv_Delete_OrgId.AllowUserToResizeRows = false;
                                dgv_Delete_OrgId.AllowUserToOrderColumns = true;
                                dgv_Delete_OrgId.RowsDefaultCellStyle.BackColor = Color1;
                                dgv_Delete_OrgId.AlternatingRowsDefaultCellStyle.BackColor = Color2;

                                // The column layout applies only when there are more than five
                                // columns. Column 1 is kept wide because
                                // dgv_Delete_OrgId_CellClick reads the OrgIdName from it; columns
                                // 0 and 2 to 10 are hidden, and the loop also stops at the real
                                // column count, so a table with 8 columns hides 2 to 7.
                                if (dgv_Delete_OrgId.Columns.Count > 5)
                                {
                                    this.dgv_Delete_OrgId.Columns[0].Visible = false;
                                    this.dgv_Delete_OrgId.Columns[1].Width = 300;
                                    for (int j = 2; j <= 10 && j < dgv_Delete_OrgId.Columns.Count; j++)
                                    {
                                        this.dgv_Delete_OrgId.Columns[j].Visible = false;
                                    }
                                }
                                dgv_Delete_OrgId.ClearSelection();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure while loading is shown to the user and closes the whole
                        // form, not just this step.
                        MessageBox.Show($"Fehler beim Laden der OrgIds:\n" + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Close();
                    }
                    finally
                    {
                        Cursor = Cursors.Default;
                    }
                }
                else
                {
                    Cursor = Cursors.Default;
                }
            }

        }

        /// <summary>
        /// Lade Mandanten im OrgId mit dem Namen (OrgIdName)
        /// </summary>
        /// <param name="orgIdName"></param>
        private void Load_Mandanten_OrgIds(string orgIdName)
        {
            // Loads the StammMandant rows whose OrgIdName equals the argument into the Mandant
            // grid. The value is sent as a SQL parameter, so the name is never spliced into the
            // query text.
            Cursor = Cursors.WaitCursor;

            using (SqlConnection conn = Sql_Helper.ErstelleVerbindung_Datenbank(server, this.SelectedDatabase, user, password, out bool verbindungOK))
            {
                if (verbindungOK)
                {
                    using (SqlDataAdapter adapter = new SqlDataAdapter("SELECT * FROM StammMandant WHERE OrgIdName = @OrgIdName", conn))
                    {
                        adapter.SelectCommand.Parameters.AddWithValue("@OrgIdName", orgIdName);

                        using (DataSet dataSet = new DataSet())
                        {
                            adapter.Fill(dataSet);

                            dgv_Delete_Mandant.ReadOnly = true;
                            dgv_Delete_Mandant.DataSource = dataSet.Tables[0];

                            dgv_Delete_Mandant.AllowUserToAddRows = false;
                            dgv_Delete_Mandant.MultiSelect = false;
                            dgv_Delete_Mandant.RowHeadersVisible = false;
                            dgv_Delete_Mandant.AllowUserToResizeRows = false;
                            dgv_Delete_Mandant.AllowUserToOrderColumns = true;
                            dgv_Delete_Mandant.RowsDefaultCellStyle.BackColor = Color1;
                            dgv_Delete_Mandant.AlternatingRowsDefaultCellStyle.BackColor = Color2;
                            // With more than six columns, only columns 1, 4 and 5 stay visible.
                            // Column 3 is hidden but still holds the MandantId that
                            // dgv_Delete_Mandant_CellClick reads, and column 1 holds the OrgIdName
                            // it reads.
                            if (dgv_Delete_Mandant.Columns.Count > 6)
                            {
                                this.dgv_Delete_Mandant.Columns[0].Visible = false;
                                this.dgv_Delete_Mandant.Columns[1].Width = 220;
                                this.dgv_Delete_Mandant.Columns[2].Visible = false;
                                this.dgv_Delete_Mandant.Columns[3].Visible = false;
                                this.dgv_Delete_Mandant.Columns[4].Width = 80;

                                for (int j = 6; j < dgv_Delete_Mandant.ColumnCount; j++)
                                {
                                    this.dgv_Delete_Mandant.Columns[j].Visible = false;
                                }

                            }

                            dgv_Delete_Mandant.ClearSelection();
                        }
                    }

                    Cursor = Cursors.Default;
                    UiHelper.Aktualisieren();
                }
                else
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Builds one row per database file across all online user databases on the server and
        /// binds the result to dgvSpeicherInfo. A connection to master lists the databases, then a
        /// separate connection to each database reads sys.database_files. A database whose
        /// connection fails is skipped, and a failed master connection returns before anything is
        /// bound, leaving the grid empty.
        /// </summary>
        private void LadeAlleDatenbankenSpeicherbelegung()
        {
            DataTable SpeicherInfo = new DataTable();
            SpeicherInfo.Columns.Add("Datenbank");
            SpeicherInfo.Columns.Add("Dateiname");
            SpeicherInfo.Columns.Add("Dateityp");
            // The three size columns are typed int so that sorting in the grid is numeric: 900
            // sorts before 1000, which would not hold for text.
            SpeicherInfo.Columns.Add("GrößeMB", typeof(int)); // als Zahl sortierbar
            SpeicherInfo.Columns.Add("BelegtMB", typeof(int));
            SpeicherInfo.Columns.Add("FreiMB", typeof(int));

            using (SqlConnection conn = Sql_Helper.ErstelleVerbindung_Server(server, "master", user, password, out bool verbindungOK))
            {
                if (!verbindungOK) return;

                // The names are gathered into a list first, so the reader on conn is closed before
                // the loop opens further connections and commands.
                List<string> datenbanken = new List<string>();

                using (SqlCommand cmd = new SqlCommand(
                    "SELECT name FROM sys.databases WHERE state_desc = 'ONLINE' AND name NOT IN ('tempdb')",
                    conn))
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        datenbanken.Add(reader.GetString(0));
                    }
                }

                foreach (string db in datenbanken)
                {
                    // The system databases are skipped here; tempdb is already left out by the
                    // query, and master, model and msdb are filtered by name.
                    if (db == "master" || db == "model" || db == "msdb" || db == "tempdb")
                    {
                        continue;
                    }

                    using (SqlConnection connDb = Sql_Helper.ErstelleVerbindung_Server(server, db, user, password, out bool verbindungdbOK))
                    {
                        if (!verbindungdbOK)
                        {
                            continue;
                        }

                        // The size column counts 8 KB pages, so size * 8 / 1024 gives whole
                        // megabytes with integer division: 12800 pages give 102400 KB and then 100
                        // MB, while 100 pages (800 KB) give 0. Free space is total pages minus the
                        // pages FILEPROPERTY reports as used, converted the same way.
                        using (SqlCommand cmd = new SqlCommand(@"
                                    SELECT 
                                        name AS Dateiname,
                                        type_desc AS Dateityp,
                                        size * 8 / 1024 AS GrößeMB,
                                        FILEPROPERTY(name, 'SpaceUsed') * 8 / 1024 AS BelegtMB,
                                        (size - FILEPROPERTY(name, 'SpaceUsed')) * 8 / 1024 AS FreiMB
                                    FROM sys.database_files;", connDb))
                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                int groesseMB = Convert.ToInt32(reader["GrößeMB"]);
                                int freiMB = Convert.ToInt32(reader["FreiMB"]);

                                SpeicherInfo.Rows.Add(db, reader["Dateiname"], reader["Dateityp"], groesseMB, reader["BelegtMB"], freiMB);
                            }
                        }
                    }
                }
            }

            if (SpeicherInfo != null)
            {
                // ToTable copies the rows in the view's order, so the bound table itself is sorted
                // by database name, not just viewed that way.
                SpeicherInfo.DefaultView.Sort = "Datenbank ASC";
                DataTable sortedSpeicherInfo = SpeicherInfo.DefaultView.ToTable();

                this.dgvSpeicherInfo.DataSource = sortedSpeicherInfo;
                if (dgvSpeicherInfo.ColumnCount > 0)
                {
                    // Column 2 is Dateityp; columns 3 to 5 are the megabyte values, right-aligned
                    // and shown with thousands separators, so 102400 displays as 102,400 under an
                    // English culture.
                    this.dgvSpeicherInfo.Columns[2].Width = 70;
                    for (int i = 3; i <= 5; i++)
                    {
                        this.dgvSpeicherInfo.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        this.dgvSpeicherInfo.Columns[i].DefaultCellStyle.Format = "#,##0";
                        this.dgvSpeicherInfo.Columns[i].Width = 70;
                    }

                    this.dgvSpeicherInfo.MultiSelect = false;
                    this.dgvSpeicherInfo.ReadOnly = true;
                    this.dgvSpeicherInfo.ClearSelection();
                    this.dgvSpeicherInfo.RowHeadersVisible = false;
                    this.dgvSpeicherInfo.AllowUserToResizeRows = false;
                    this.dgvSpeicherInfo.AllowUserToOrderColumns = true;
                    this.dgvSpeicherInfo.RowsDefaultCellStyle.BackColor = Color1;
                    this.dgvSpeicherInfo.AlternatingRowsDefaultCellStyle.BackColor = Color2;
                    this.dgvSpeicherInfo.AllowUserToAddRows = false;

                }
            }
        }

        /// <summary>
        /// Opens FormDboNew modally with this form's server credentials and rights flag, then
        /// copies its database field into NewDatabase and closes this form, whatever the dialog's
        /// result.
        /// </summary>
        private void Database_New()
        {
            FormDboNew formDboNew = Factory.CreateFormDboNew();
            formDboNew.server = server;
            formDboNew.user = user;
            formDboNew.password = password;
            formDboNew.Sysadmin = Sysadmin;

            formDboNew.ShowDialog();

            NewDatabase = formDboNew.database;
            Close();
        }

        /// <summary>
        /// Empties the selected database through Sql_Helper.ClearDatabase, passing this form's
        /// Faktoren, and then closes the form. The cursor is set before the call and refreshed
        /// through UiHelper so the wait cursor shows during the long-running call.
        /// </summary>
        private void Database_Clear()
        {
            Cursor = Cursors.WaitCursor;
            UiHelper.Aktualisieren();
            Sql_Helper.ClearDatabase(server, this.SelectedDatabase, user, password, faktoren);
            Cursor = Cursors.Default;
            UiHelper.Aktualisieren();

            Close();
        }

        /// <summary>
        /// Hands the selected database name, an open connection to that database and the value 5 to
        /// Sql_Helper.Datenbank_Shrink. If the connection cannot be made, nothing runs, but the
        /// form still closes.
        /// </summary>
        private void Database_Shrink()
        {
            Cursor = Cursors.WaitCursor;
            using (SqlConnection conn = Sql_Helper.ErstelleVerbindung_Datenbank(server, this.SelectedDatabase, user, password, out bool verbindungOK))
            {
                if (verbindungOK)
                {
                    Sql_Helper.Datenbank_Shrink(this.SelectedDatabase, conn, 5);
                }
            }

            Cursor = Cursors.Default;
            Close();
        }

        private void Database_Delete()
        {
            // This local shadows the database property; the drop is run from master because SQL
            // Server cannot drop the database the connection is currently using.
            string database = "master";

            Cursor = Cursors.WaitCursor;

            using (SqlConnection conn = Sql_Helper.ErstelleVerbindung_Datenbank(server, database, user, password, out bool verbindungOK))
            {
                if (!verbindungOK)
                {
                    Cursor = Cursors.Default;
                    return;
                }

                try
                {
                    // QUOTENAME puts the name in square brackets and doubles any closing bracket,
                    // so the name becomes an identifier inside the statement built for
                    // sp_executesql. SET SINGLE_USER WITH ROLLBACK IMMEDIATE rolls back and
                    // disconnects other sessions first, which DROP DATABASE needs because it fails
                    // while other connections are open.
                    using (SqlCommand cmd = new SqlCommand(@"
                                            DECLARE @db sysname = @DatabaseName;
                                            DECLARE @stmt nvarchar(max) =
                                                N'ALTER DATABASE ' + QUOTENAME(@db) + N' SET SINGLE_USER WITH ROLLBACK IMMEDIATE;' +
                                                N'DROP DATABASE ' + QUOTENAME(@db) + N';';
                                            EXEC sp_executesql @stmt;", conn))
                    {
                        cmd.Parameters.AddWithValue("@DatabaseName", this.SelectedDatabase);
                        cmd.ExecuteNonQuery();
                    }
                    MessageBox.Show($"Datenbank '{this.SelectedDatabase}' wurde erfolgreich gelöscht.",
                                    "Löschen erfolgreich",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);

                    // Clears the selection and sets the flag the caller reads; on an exception
                    // neither happens, but the form closes in both cases.
                    this.SelectedDatabase = string.Empty;
                    this.DatabaseDeleted = true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show($"Fehler beim Löschen der Datenbank:\n{ex.Message}",
                                    "Datenbank löschen",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                }
            }

            Cursor = Cursors.Default;
            Close();
        }

        #endregion


        #region EVENTS

        /// <summary>
        /// Switches to database mode: only the database grid is enabled, and the Mandant grid is
        /// emptied. Clear, New and Shrink are re-enabled only when the Delete button still carries
        /// the Mandant label, so coming back from the Standort mode leaves them as that mode set
        /// them. The Delete button label is then reset.
        /// </summary>
        private void Opt_Del_Database_CheckedChanged(object sender, EventArgs e)
        {
            if (Opt_Del_Database.Checked)
            {
                Grp_Database.Enabled = true;
                Grp_Mandant.Enabled = false;
                Grp_OrgId.Enabled = false;

                if (Btn_Tools_Delete.Text == "Mandant löschen")
                {
                    Btn_Tools_Clear.Enabled = true;
                    Btn_Tools_New.Enabled = true;
                    Btn_Tools_Shrink.Enabled = true;
                }

                Btn_Tools_Delete.Text = "Datenbank löschen";
                dgv_Delete_Mandant.ClearSelection();
                dgv_Delete_Mandant.DataSource = null;
                Opt_Del_Mandant.Enabled = false;
                dgv_Delete_OrgId.ClearSelection();
                UiHelper.Aktualisieren();
            }
        }

        /// <summary>
        /// Switches to Standort mode: only the OrgId grid is usable, and the database-level actions
        /// are disabled because Delete now removes a Standort with all its Mandanten.
        /// </summary>
        private void Opt_Del_OrgId_CheckedChanged(object sender, EventArgs e)
        {
            if (Opt_Del_OrgId.Checked)
            {
                Grp_Database.Enabled = false;
                Grp_Mandant.Enabled = false;
                Grp_OrgId.Enabled = true;
                Btn_Tools_Delete.Text = "Standort löschen";
                Btn_Tools_Clear.Enabled = false;
                Btn_Tools_New.Enabled = false;
                Btn_Tools_Shrink.Enabled = false;
                dgv_Delete_Mandant.ClearSelection();
                UiHelper.Aktualisieren();
            }
        }

        /// <summary>
        /// Switches to Mandant mode, which dgv_Delete_OrgId_CellClick only enables after a Standort
        /// was clicked; the database-level actions are disabled while it is active.
        /// </summary>
        private void Opt_Del_Mandant_CheckedChanged(object sender, EventArgs e)
        {
            if (Opt_Del_Mandant.Checked)
            {
                Grp_Database.Enabled = false;
                Grp_Mandant.Enabled = true;
                Grp_OrgId.Enabled = false;
                Btn_Tools_Delete.Text = "Mandant löschen";
                Btn_Tools_Clear.Enabled = false;
                Btn_Tools_New.Enabled = false;
                Btn_Tools_Shrink.Enabled = false;
            }
        }

        /// <summary>
        /// Clicks on headers (index -1) or on empty cells are ignored. A valid click takes the
        /// database name from column 0 of that row, whatever column was clicked, resets the
        /// lower-level selections and reloads the OrgId grid for that database.
        /// </summary>
        private void dgv_Delete_Database_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && dgv_Delete_Database.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
            {
                this.Btn_Tools_Delete.Enabled = true;
                this.Btn_Tools_Clear.Enabled = true;
                this.Btn_Tools_Shrink.Enabled = true;
                this.Opt_Del_OrgId.Enabled = true;

                this.SelectedDatabase = dgv_Delete_Database.Rows[e.RowIndex].Cells[0].Value.ToString();
                this.SelectedOrgIdName = string.Empty;
                this.SelectedMandantId = string.Empty;

                Load_OrgIds();

                this.dgv_Delete_Mandant.ClearSelection();
                this.dgv_Delete_OrgId.ClearSelection();
                UiHelper.Aktualisieren();


            }
        }

        /// <summary>
        /// Paints a cell of column 6 red with white text when its value reads "true" in any letter
        /// case; all other cells keep the default style.
        /// </summary>
        private void dgv_Delete_Database_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == 6 && e.Value != null)
            {
                if (e.Value.ToString().Equals("true", StringComparison.OrdinalIgnoreCase))
                {
                    e.CellStyle.BackColor = Color.Red;
                    e.CellStyle.ForeColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Takes the OrgIdName from column 1 of the clicked row, clears any Mandant choice and
        /// loads that Standort's Mandanten, which is what makes the Mandant mode selectable.
        /// </summary>
        private void dgv_Delete_OrgId_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && dgv_Delete_OrgId.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
            {
                Btn_Tools_Delete.Enabled = true;

                SelectedOrgIdName = dgv_Delete_OrgId.Rows[e.RowIndex].Cells[1].Value.ToString();
                this.SelectedMandantId = string.Empty;

                Load_Mandanten_OrgIds(SelectedOrgIdName);

                Opt_Del_Mandant.Enabled = true;
                dgv_Delete_Mandant.ClearSelection();
                UiHelper.Aktualisieren();
            }

        }

        /// <summary>
        /// Stores the MandantId from hidden column 3 and the OrgIdName from column 1 of the clicked
        /// row; these are the values the Mandant delete path reads.
        /// </summary>
        private void dgv_Delete_Mandant_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && dgv_Delete_Mandant.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
            {
                Btn_Tools_Delete.Enabled = true;
                SelectedMandantId = dgv_Delete_Mandant.Rows[e.RowIndex].Cells[3].Value.ToString();
                SelectedOrgIdName = dgv_Delete_Mandant.Rows[e.RowIndex].Cells[1].Value.ToString();
            }
        }

        private void Btn_Tools_New_Click(object sender, EventArgs e)
        {
            Database_New();
        }

        /// <summary>
        /// Runs three checks in order: the BBS licence flag in Statics, then the rights check (user
        /// name "sa" in any letter case, or the Sysadmin flag), then the active radio button, which
        /// picks what gets deleted. In every branch only the Yes answer acts; No and Cancel leave
        /// everything as it was.
        /// </summary>
        private void Btn_Tools_Delete_Click(object sender, EventArgs e)
        {
            if (Statics.Datacube_Lizenz_BBS_Entry == true)
            {
                if (user.Equals("sa", StringComparison.OrdinalIgnoreCase) || Sysadmin)
                {
                    if (Opt_Del_Database.Checked)
                    {
                        DialogResult messageResult = MessageBox.Show(@"Wollen Sie die Datenbank 

" + this.SelectedDatabase + @"

 wirklich löschen?", this.SelectedDatabase + " Datenbank löschen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Error);
                        switch (messageResult)
                        {
                            case DialogResult.Cancel:
                            case DialogResult.No:
                                {
                                    break;
                                }
                            case DialogResult.Yes:
                                {
                                    Database_Delete();
                                    break;
                                }
                        }
                    }
                    else if (Opt_Del_Mandant.Checked)
                    {
                        if (!string.IsNullOrEmpty(this.SelectedMandantId))
                        {
                            DialogResult messageResult = MessageBox.Show($"Wollen Sie den Mandanten \r\n\r\n" + SelectedMandantId + " vom Standort " + this.SelectedOrgIdName + "\r\n\r\n wirklich löschen?", SelectedMandantId + " Mandant löschen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Error);
                            switch (messageResult)
                            {
                                case DialogResult.Cancel:
                                case DialogResult.No:
                                    {
                                        break;
                                    }
                                case DialogResult.Yes:
                                    {
                                        Cursor = Cursors.WaitCursor;

                                        // Passes the StammMandant table, the MandantId column and
                                        // the selected MandantId to Sql_Helper, then closes the
                                        // form.
                                        Sql_Helper.ClearTableValues_ById_And_OrgIdName(server, this.SelectedDatabase, user, password, "StammMandant", "MandantId", this.SelectedMandantId);

                                        Cursor = Cursors.Default;
                                        Close();
                                        break;
                                    }
                            }

                        }
                        else
                        {
                            MessageBox.Show("Es wurde kein Mandant ausgewählt.");
                        }
                    }

                    else if (Opt_Del_OrgId.Checked)
                    {
                        // An OrgIdName is required here because the batched delete below removes
                        // the whole Standort by that name.
                        if (!string.IsNullOrEmpty(this.SelectedOrgIdName))
                        {
                            DialogResult messageResult = MessageBox.Show($"Wollen Sie den Standort \r\n\r\n" + SelectedOrgIdName + "\r\n\r\n mit allen Mandanten wirklich löschen?", SelectedOrgIdName + " Standort löschen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Error);
                            switch (messageResult)
                            {
                                case DialogResult.Cancel:
                                case DialogResult.No:
                                    {
                                        break;
                                    }
                                case DialogResult.Yes:
                                    {
                                        Cursor = Cursors.WaitCursor;
                                        UiHelper.Aktualisieren();
                                        Sql_Helper.ClearTableValues_ByOrgId_Batched(server, this.SelectedDatabase, user, password, this.SelectedOrgIdName);

                                        Cursor = Cursors.Default;
                                        Close();
                                        break;
                                    }
                            }

                        }
                        else
                        {
                            MessageBox.Show("Es wurde kein Standort ausgewählt.");
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Der Anmeldename " + user + " hat nicht ausreichende Rechte zum Löschen." + "\r\n\r\n" + @"Bitte wählen sie einen Benutzer mit ausreichenden Rechten aus.",
                                        "Hinweis",
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                MessageBox.Show("Es ist keine Lizenz für das BBS vorhanden");
            }
        }

        /// <summary>
        /// Asks for confirmation and, on Yes only, empties the selected database through
        /// Database_Clear, which also closes the form.
        /// </summary>
        private void Btn_Tools_Clear_Click(object sender, EventArgs e)
        {
            DialogResult messageResult = MessageBox.Show(@"Wollen Sie den Inhalt der Datenbank 

" + this.SelectedDatabase + @"

 wirklich Leeren?", this.SelectedDatabase + " Datenbank Leeren", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            switch (messageResult)
            {
                case DialogResult.Cancel:
                case DialogResult.No:
                    {
                        break;
                    }
                case DialogResult.Yes:
                    {
                        Database_Clear();
                        break;
                    }
            }
        }

        /// <summary>
        /// Allows a shrink only for the "sa" login, compared in any letter case, or when the
        /// Sysadmin flag is set; other users get a warning and nothing runs.
        /// </summary>
        private void Btn_Tools_Shrink_Click(object sender, EventArgs e)
        {
            if (user.Equals("sa", StringComparison.OrdinalIgnoreCase) || Sysadmin)
            {
                DialogResult messageResult = MessageBox.Show(@"Wollen Sie eine Reorganisation der Datenbank 

" + this.SelectedDatabase + @"

 durchführen?", this.SelectedDatabase + " Datenbank Shrink", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                switch (messageResult)
                {
                    case DialogResult.Cancel:
                    case DialogResult.No:
                        {
                            break;
                        }
                    case DialogResult.Yes:
                        {
                            Database_Shrink();
                            break;
                        }
                }
            }
            else
            {
                MessageBox.Show("Der Anmeldename " + user + " hat nicht ausreichende Rechte zum Shrink einer Datacube-Datenbank." + "\r\n\r\n" + @"Bitte wählen sie einen Benutzer mit ausreichenden Rechten aus.",
                                    "Hinweis",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Puts the form back into its start state: lower grids emptied, database mode selected,
        /// selections cleared and selection-dependent actions disabled, then the database list is
        /// rebound from Sql_Helper.ListDatabases. The return value of Auslesen_Datenbanken is not
        /// stored, so AuslesenErfolgreich keeps its value from the constructor.
        /// </summary>
        private void Btn_Tools_Refresh_Click(object sender, EventArgs e)
        {
            dgv_Delete_Mandant.DataSource = null;
            dgv_Delete_OrgId.DataSource = null;

            Opt_Del_Database.Checked = true;
            Opt_Del_OrgId.Enabled = false;

            this.SelectedOrgIdName = string.Empty;
            this.SelectedMandantId = string.Empty;
            this.SelectedDatabase = string.Empty;

            Btn_Tools_Clear.Enabled = false;
            Btn_Tools_Delete.Enabled = false;
            Btn_Tools_Shrink.Enabled = false;
            Btn_Tools_New.Enabled = true;

            UiHelper.Aktualisieren();

            Auslesen_Datenbanken(AuslesenErfolgreich);
            try
            {
                Task.Delay(50).ContinueWith(_ =>
                {
                    Invoke((Action)(() =>
                    {
                        this.dgv_Delete_Database.ClearSelection();
                        this.dgvSpeicherInfo.ClearSelection();
                    }));
                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Lets through only control characters such as Backspace and the digits; setting Handled
        /// for any other key keeps that character out of the text box.
        /// </summary>
        private void Ts_Txt_Sql_Timeout_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (
                   (!Char.IsControl(e.KeyChar))
                && (!Char.IsDigit(e.KeyChar))
                )
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// KeyPreview is set on the form, so Escape reaches this handler even while a grid or other
        /// control has focus.
        /// </summary>
        private void FormDboTools_KeyDown(object sender, KeyEventArgs e)
        {
            // Schließen mit der Escape mit Taste
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void Btn_Tools_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion
    }
}
