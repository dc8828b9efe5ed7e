/*
 * Provides a modal tool window for maintaining the SQL Server databases listed in
 * Sql_Helper.ListDatabases: deleting a whole database, a location (OrgIdName) or a single client
 * (Mandant) in one, emptying or shrinking a database, creating a new one, and showing per-file
 * space use of every online user database. Selection drives control flow as a chain: clicking a
 * database row stores SelectedDatabase and loads its WkDatenbank rows, clicking one of those
 * stores SelectedOrgIdName and loads the matching StammMandant rows, and clicking a client row
 * stores SelectedMandantId. The three radio buttons pick the level that Btn_Tools_Delete acts on,
 * and each of their handlers enables only the matching group box and toolbar buttons.
 * Data-changing actions run only after a Yes in a confirmation box and then, in most paths, close
 * the form, leaving NewDatabase or DatabaseDeleted set for whoever showed it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using TelroVo.DataCube.Parameter;

namespace TelroVo.DataCube
{
    public partial class FormDboTools : Form
    {

        /// <summary>
        /// Row and alternating-row background colours, applied the same way to all four grids.
        /// </summary>
        private Color Color1 = Color.White;
        private Color Color2 = Color.Beige;

        /// <summary>
        /// Built in the constructor from the passed instance and handed only to
        /// Sql_Helper.ClearDatabase when a database is emptied.
        /// </summary>
        private Faktoren faktoren;
        /// <summary>
        /// Set from Auslesen_Datenbanken in the constructor; it is true only when
        /// Sql_Helper.ListDatabases held at least one entry, and only then is the space overview
        /// loaded.
        /// </summary>
        public Boolean AuslesenErfolgreich { get; set; }

        /// <summary>
        /// Connection settings from the constructor; server, user and password are passed to every
        /// Sql_Helper call and connection below.
        /// </summary>
        private string database { get; set; }
        private string password { get; set; }
        private string server { get; set; }
        private string user { get; set; }
        /// <summary>
        /// Together with a login named "sa" in any letter case, this flag is what allows delete and
        /// shrink.
        /// </summary>
        public Boolean Sysadmin { get; set; }
        public int SQL_TimeOut { get; set; }
        /// <summary>
        /// Selection state written by the grid click handlers and read by the toolbar actions;
        /// SelectedDatabase is both the target of clear, shrink and delete and the database the
        /// OrgId and Mandant queries run against.
        /// </summary>
        private string SelectedMandantId { get; set; }
        private string SelectedDatabase { get; set; }
        private string SelectedOrgIdName { get; set; }
        /// <summary>
        /// Set by Database_New from the name FormDboNew holds after its dialog closes; public so it
        /// can be read once this form has closed.
        /// </summary>
        public string NewDatabase { get; set; }
        /// <summary>
        /// Becomes true only after DROP DATABASE ran without an exception.
        /// </summary>
        public Boolean DatabaseDeleted { get; set; }
        public FormDboTools(Faktoren faktoren, string _database
                                             , string _server
                                             , string _user
                                             , string _password
                                             , Boolean _sysadmin)
        {
            // The wait cursor covers the synchronous loading below, which includes one connection
            // per database in LadeAlleDatenbankenSpeicherbelegung.
            Cursor = Cursors.WaitCursor;
            this.faktoren = new Faktoren(faktoren);

            // Must run before the settings below, because it creates the buttons, group boxes and
            // grids they refer to.
            InitializeComponent();

            database = _database;
            password = _password;
            server = _server;
            user = _user;
            Sysadmin = _sysadmin;

            // Start state: nothing is selected yet, so the selection-dependent actions and the
            // OrgId and Mandant levels stay off until a database row is clicked.
            Btn_Tools_Delete.Enabled = false;
            Btn_Tools_Clear.Enabled = false;
            Btn_Tools_Shrink.Enabled = false;

            Grp_Database.Enabled = false;
            Grp_Mandant.Enabled = false;
            Grp_OrgId.Enabled = false;

            // Checking this raises Opt_Del_Database_CheckedChanged, which makes Grp_Database the
            // only enabled group and sets the delete button text.
            Opt_Del_Database.Checked = true;
            Opt_Del_Mandant.Enabled = false;
            Opt_Del_OrgId.Enabled = false;

            AuslesenErfolgreich = Auslesen_Datenbanken(AuslesenErfolgreich);

            if (AuslesenErfolgreich)
            {
                LadeAlleDatenbankenSpeicherbelegung();

                try
                {
                    // The grids select a cell when they are first shown, so clearing is delayed:
                    // the continuation runs on a pool thread after about 50 ms and Invoke moves
                    // the ClearSelection calls back onto the UI thread. The catch only covers
                    // scheduling the task, not exceptions thrown inside the continuation.
                    Task.Delay(50).ContinueWith(_ =>
                    {
                        Invoke((Action)(() =>
                        {
                            dgv_Delete_Database.ClearSelection();
                            dgvSpeicherInfo.ClearSelection();
                        }));
                    });
                }
                catch (Exception)
                {

                }

                Cursor = Cursors.Default;
            }
            Cursor = Cursors.Default;
        }
        private Boolean Auslesen_Datenbanken(bool AuslesenErfolgreich)
        {
            // The incoming value is overwritten at once, so the result depends only on whether
            // Sql_Helper.ListDatabases has entries.
            AuslesenErfolgreich = false;

            ///////////////////////////////////////////////////
            // Alle Datenbanken und deren OrgId's auslesen
            ///////////////////////////////////////////////////
            if (Sql_Helper.ListDatabases != null
                && Sql_Helper.ListDatabases.Count > 0)
            {
                // The list's element type must yield at least 14 columns: 1 to 10 are hidden, 11
                // to 13 get fixed widths, column 0 supplies the database name read in
                // dgv_Delete_Database_CellClick and column 6 is coloured by
                // dgv_Delete_Database_CellFormatting; with fewer columns these indexers throw.
                dgv_Delete_Database.DataSource = Sql_Helper.ListDatabases;

                for (int i = 1; i <= 10; i++)
                {
                    dgv_Delete_Database.Columns[i].Visible = false;
                }

                dgv_Delete_Database.Columns[11].Width = 130;
                dgv_Delete_Database.Columns[12].Width = 90;
                dgv_Delete_Database.Columns[13].Width = 80;

                dgv_Delete_Database.MultiSelect = false;
                dgv_Delete_Database.ReadOnly = true;
                dgv_Delete_Database.ClearSelection();
                dgv_Delete_Database.RowHeadersVisible = false;
                dgv_Delete_Database.AllowUserToResizeRows = false;
                dgv_Delete_Database.AllowUserToOrderColumns = true;
                dgv_Delete_Database.RowsDefaultCellStyle.BackColor = Color1;
                dgv_Delete_Database.AlternatingRowsDefaultCellStyle.BackColor = Color2;

                AuslesenErfolgreich = true;
            }
            return AuslesenErfolgreich;
        }
        private void Load_OrgIds()
        {
            // Connects to the database picked in the grid, not to the one passed to the
            // constructor.
            Cursor = Cursors.WaitCursor;

            using (SqlConnection connection = Sql_Helper.ErstelleVerbindung_Datenbank(server,
                                                                                      SelectedDatabase,
                                                                                      user,
                                                                                      password,
                                                                                      out Boolean VerbindungErfolgreich))
            {
                ////////////////////////////////////////////////////////
                // Datenbank verbindung herstellen
                ////////////////////////////////////////////////////////
                if (VerbindungErfolgreich)
                {

                    // Any failure in the query, the fill or the sort (for instance a missing
                    // WkDatenbank table or Exportdatum column) shows the message and closes the
                    // whole form; finally resets the cursor in both cases.
                    try
                    {
                        ////////////////////////////////////////////////////////
                        // DataGridView Inhalt laden
                        ////////////////////////////////////////////////////////

                        using (SqlDataAdapter dataAdapterWkDatenbank = new SqlDataAdapter("SELECT * FROM WkDatenbank", connection))
                        {
                            DataSet dataSetOrgIds = new DataSet();

                            ////////////////////////////////////////////////////////
                            // Werte in dataSetOrgIds laden
                            ////////////////////////////////////////////////////////
                            dataAdapterWkDatenbank.Fill(dataSetOrgIds);

                            if (dataSetOrgIds.Tables.Count > 0
                                && dataSetOrgIds.Tables[0].Rows.Count > 0)
                            {
                                var dtOrgIds = dataSetOrgIds.Tables[0];
                                // Newest export first; the sort is set on the table's DefaultView,
                                // which is what a grid bound to the table displays.
                                dtOrgIds.DefaultView.Sort = "Exportdatum DESC";

                                ////////////////////////////////////////////////////////
                                // dataSetOrgIds in DataGridView Anzeigen
                                ////////////////////////////////////////////////////////
                                dgv_Delete_OrgId.ReadOnly = true;
                                // Binding a DataTable generates one grid column per table column
                                // in table order, which the index-based settings below rely on.
                                dgv_Delete_OrgId.DataSource = dtOrgIds;
                                dgv_Delete_OrgId.AllowUserToAddRows = false;
                                dgv_Delete_OrgId.MultiSelect = false;
                                dgv_Delete_OrgId.RowHeadersVisible = false;
                                dgv_Delete_OrgId.AllowUserToResizeRows = false;
                                dgv_Delete_OrgId.AllowUserToOrderColumns = true;
                                dgv_Delete_OrgId.RowsDefaultCellStyle.BackColor = Color1;
                                dgv_Delete_OrgId.AlternatingRowsDefaultCellStyle.BackColor = Color2;

                                // Column 0 is hidden and column 1, the value later read as
                                // SelectedOrgIdName, is widened; columns 2 to 10 are hidden, with
                                // the loop bound stopping early on narrower tables. With 14
                                // columns, 0 and 2 to 10 are hidden and 1 and 11 to 13 stay
                                // visible; with 8 columns, 2 to 7 are hidden.
                                if (dgv_Delete_OrgId.Columns.Count > 5)
                                {
                                    dgv_Delete_OrgId.Columns[0].Visible = false;
                                    dgv_Delete_OrgId.Columns[1].Width = 300;

                                    for (int i = 2; i <= 10 && i < dgv_Delete_OrgId.Columns.Count; i++)
                                    {
                                        dgv_Delete_OrgId.Columns[i].Visible = false;
                                    }
                                }

                                dgv_Delete_OrgId.ClearSelection();

                            }
                            else
                            {
                                // With no rows the grid is unbound, so rows of a previously
                                // clicked database do not remain visible.
                                dgv_Delete_OrgId.DataSource = null;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Fehler beim Laden der OrgIds:\n" + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Close();
                    }
                    finally
                    {
                        Cursor = Cursors.Default;
                    }
                }
            }
            // Also reached when the connection failed, in which case the grid keeps what it showed
            // before.
            Cursor = Cursors.Default;
        }
        private void Load_Mandanten_OrgIds(string orgIdName)
        {
            Cursor = Cursors.WaitCursor;

            using (SqlConnection connection = Sql_Helper.ErstelleVerbindung_Datenbank(server,
                                                                                      SelectedDatabase,
                                                                                      user,
                                                                                      password,
                                                                                      out Boolean VerbindungErfolgreich))
            {
                ////////////////////////////////////////////////////////
                // Datenbank verbindung herstellen
                ////////////////////////////////////////////////////////

                if (VerbindungErfolgreich)
                {

                    // The location name goes in as a SQL parameter, so quotes in it need no
                    // escaping.
                    using (SqlDataAdapter dataAdapterMandantId = new SqlDataAdapter("SELECT * FROM StammMandant WHERE OrgIdName = @OrgIdName", connection))
                    {

                        ////////////////////////////////////////////////////////
                        // DataGridView Inhalt laden
                        ////////////////////////////////////////////////////////

                        dataAdapterMandantId.SelectCommand.Parameters.AddWithValue("@OrgIdName", orgIdName);

                        DataSet dataSetMandantIds = new DataSet();

                        ////////////////////////////////////////////////////////
                        // Werte in dataSetMandantId laden
                        ////////////////////////////////////////////////////////
                        dataAdapterMandantId.Fill(dataSetMandantIds);

                        ////////////////////////////////////////////////////////
                        // dataSetMandantId in DataGridView Anzeigen
                        ////////////////////////////////////////////////////////
                        dgv_Delete_Mandant.ReadOnly = true;
                        // For a SELECT, Fill creates the result table even when no rows match, so
                        // Tables[0] exists and a location without clients shows an empty grid.
                        dgv_Delete_Mandant.DataSource = dataSetMandantIds.Tables[0];
                        dgv_Delete_Mandant.AllowUserToAddRows = false;
                        dgv_Delete_Mandant.MultiSelect = false;
                        dgv_Delete_Mandant.RowHeadersVisible = false;
                        dgv_Delete_Mandant.AllowUserToResizeRows = false;
                        dgv_Delete_Mandant.AllowUserToOrderColumns = true;
                        dgv_Delete_Mandant.RowsDefaultCellStyle.BackColor = Color1;
                        dgv_Delete_Mandant.AlternatingRowsDefaultCellStyle.BackColor = Color2;

                        // Columns 0, 2 and 3 are hidden, as is every column from 6 on; 1 and 4 are
                        // widened and 5 keeps its default width. Column 3 stays readable while
                        // hidden: dgv_Delete_Mandant_CellClick takes the MandantId from it and the
                        // OrgIdName from column 1. With 6 or fewer columns the guard skips all of
                        // this and every column shows.
                        if (dgv_Delete_Mandant.Columns.Count > 6)
                        {
                            dgv_Delete_Mandant.Columns[0].Visible = false;
                            dgv_Delete_Mandant.Columns[1].Width = 220;
                            dgv_Delete_Mandant.Columns[2].Visible = false;
                            dgv_Delete_Mandant.Columns[3].Visible = false;
                            dgv_Delete_Mandant.Columns[4].Width = 80;

                            for (int i = 6; i < dgv_Delete_Mandant.ColumnCount; i++)
                            {
                                dgv_Delete_Mandant.Columns[i].Visible = false;
                            }
                        }

                        dgv_Delete_Mandant.ClearSelection();
                        Cursor = Cursors.Default;
                        // DoEvents lets the grid repaint before the click handler continues;
                        // returning inside the using blocks still disposes the adapter and the
                        // connection.
                        Application.DoEvents();
                        return;
                    }
                }
                // Only reached when the connection failed; the Mandant grid is then left
                // unchanged.
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Builds a table of file sizes for every online user database on the server and shows it
        /// sorted by database name.
        /// </summary>
        private void LadeAlleDatenbankenSpeicherbelegung()
        {
            // ✅ DataTable zur Speicherung der Ergebnisse
            DataTable speicherInfoTable = new DataTable();
            speicherInfoTable.Columns.Add("Datenbank");
            speicherInfoTable.Columns.Add("Dateiname");
            speicherInfoTable.Columns.Add("Dateityp");
            // The three MB columns are typed int so that sorting and the "#,##0" display format
            // below treat them as numbers.
            speicherInfoTable.Columns.Add("GrößeMB", typeof(int));
            speicherInfoTable.Columns.Add("BelegtMB", typeof(int));
            speicherInfoTable.Columns.Add("FreiMB", typeof(int));

            // Connects to master only to list databases; each database's files are read over its
            // own connection, because sys.database_files describes only the database the
            // connection is using.
            using (SqlConnection connection = Sql_Helper.ErstelleVerbindung_Server(server,
                                                                                   "master",
                                                                                   user,
                                                                                   password,
                                                                                   out Boolean VerbindungErfolgreich))
            {
                // ✅ Liste der Datenbanken abrufen
                if (!VerbindungErfolgreich)
                {
                    // Returns before anything is bound, so the space grid stays as it was.
                    return; 
                }

                SqlCommand dbCommand = new SqlCommand("SELECT name FROM sys.databases WHERE state_desc = 'ONLINE' AND name NOT IN ('tempdb')", connection);
                SqlDataReader dbReader = dbCommand.ExecuteReader();
                List<string> databases = new List<string>();

                while (dbReader.Read())
                {
                    databases.Add(dbReader.GetString(0));
                }
                dbReader.Close();

                // ✅ Für jede Datenbank die Speicherinfos abrufen
                foreach (string db in databases)
                {
                    // System databases are skipped, so only user databases appear in the overview.
                    if (db == "master" || db == "model" || db == "msdb" || db == "tempdb")
                        continue;

                    using (SqlConnection dbConnection = Sql_Helper.ErstelleVerbindung_Server(server,
                                                                                             db,
                                                                                             user,
                                                                                             password,
                                                                                             out VerbindungErfolgreich))
                    {
                        if (!VerbindungErfolgreich)
                        {
                            // A database that cannot be opened is left out of the overview instead
                            // of ending the loop.
                            continue; 
                        }

                        // Sizes are counted in 8 KB pages, so pages * 8 / 1024 gives MB with
                        // integer division: 1280 pages give 10240 / 1024 = 10 MB, 100 pages give
                        // 0. FreiMB is computed from pages before dividing, so it can differ from
                        // GrößeMB minus BelegtMB: size 200 and used 100 pages give 1, 0 and 0 MB.
                        using (SqlCommand cmd = new SqlCommand($@"
                                        SELECT 
                                            name AS Dateiname,
                                            type_desc AS Dateityp,
                                            size * 8 / 1024 AS GrößeMB,
                                            FILEPROPERTY(name, 'SpaceUsed') * 8 / 1024 AS BelegtMB,
                                            (size - FILEPROPERTY(name, 'SpaceUsed')) * 8 / 1024 AS FreiMB
                                        FROM sys.database_files;", dbConnection))
                        {

                            using (SqlDataReader reader = cmd.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    int größeMB = Convert.ToInt32(reader["GrößeMB"]);
                                    int freiMB = Convert.ToInt32(reader["FreiMB"]);

                                    // ✅ Alle Werte zur DataTable hinzufügen
                                    speicherInfoTable.Rows.Add(
                                        db, reader["Dateiname"], reader["Dateityp"],
                                        größeMB, reader["BelegtMB"], freiMB
                                    );
                                }
                            }
                        }
                    }
                }
            }
            if (speicherInfoTable != null)
            {
                var speicherInfoTableView = speicherInfoTable.DefaultView;
                // Sorting the view and copying it with ToTable yields a table already in database
                // order, which puts the files of each database next to each other.
                speicherInfoTableView.Sort = "Datenbank ASC";
                var speicherInfoTableSorted = speicherInfoTableView.ToTable();

                // ✅ Ergebnis in DataGridView anzeigen
                dgvSpeicherInfo.DataSource = speicherInfoTableSorted;

                // Indexes follow the order the columns were added above: 2 is Dateityp and 3 to 5
                // are the MB columns, right-aligned and shown with the current culture's group
                // separator, e.g. 12345 as 12,345 under an English culture.
                if (dgvSpeicherInfo.ColumnCount > 0)
                {
                    dgvSpeicherInfo.Columns[2].Width = 70;

                    for (int i = 3; i <= 5; i++)
                    {
                        dgvSpeicherInfo.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgvSpeicherInfo.Columns[i].DefaultCellStyle.Format = "#,##0";
                        dgvSpeicherInfo.Columns[i].Width = 70;
                    }

                    dgvSpeicherInfo.MultiSelect = false;
                    dgvSpeicherInfo.ReadOnly = true;
                    dgvSpeicherInfo.ClearSelection();
                    dgvSpeicherInfo.RowHeadersVisible = false;
                    dgvSpeicherInfo.AllowUserToResizeRows = false;
                    dgvSpeicherInfo.AllowUserToOrderColumns = true;
                    dgvSpeicherInfo.RowsDefaultCellStyle.BackColor = Color1;
                    dgvSpeicherInfo.AlternatingRowsDefaultCellStyle.BackColor = Color2;
                    dgvSpeicherInfo.AllowUserToAddRows = false;
                }
            }
        }
        private void Database_New()
        {
            // FormDboNew gets the same server, credentials and admin flag; ShowDialog blocks until
            // it closes, then the database name it holds becomes NewDatabase and this form closes
            // too, whether or not a database was created.
            FormDboNew formDboNew = new FormDboNew();

            formDboNew.server = server;
            formDboNew.user = user;
            formDboNew.password = password;
            formDboNew.Sysadmin = Sysadmin;

            formDboNew.ShowDialog();

            NewDatabase = formDboNew.database;

            Close();
        }
        private void Database_Clear()
        {
            Cursor = Cursors.WaitCursor;
            // DoEvents lets the wait cursor appear before the synchronous clear blocks the UI
            // thread.
            Application.DoEvents();

            Sql_Helper.ClearDatabase(server, SelectedDatabase, user, password, faktoren);

            Cursor = Cursors.Default;
            Application.DoEvents();

            // The form closes after the clear whatever its outcome, since ClearDatabase returns
            // nothing that is checked here.
            Close();
        }
        private void Database_Shrink()
        {
            Cursor = Cursors.WaitCursor;

            using (SqlConnection connection = Sql_Helper.ErstelleVerbindung_Datenbank(server,
                                                                                      SelectedDatabase,
                                                                                      user,
                                                                                      password,
                                                                                      out Boolean VerbindungErfolgreich))
            {

                ////////////////////////////////////////////////////////
                // Datenbank verbindung herstellen
                ////////////////////////////////////////////////////////
                if (VerbindungErfolgreich)
                {
                    // Runs only with an open connection to the selected database; if connecting
                    // fails, the form still closes without a message.
                    Sql_Helper.Datenbank_Shrink(SelectedDatabase, connection, 5);
                }
            }

            Cursor = Cursors.Default;

            Close();
        }
        private void Database_Delete()
        {
            // The DROP is sent from master, because a database cannot be dropped by a connection
            // that is using it.
            const string masterDatabase = "master";

            Cursor = Cursors.WaitCursor;

            using (SqlConnection connection = Sql_Helper.ErstelleVerbindung_Datenbank(server,
                                                                                      masterDatabase,
                                                                                      user,
                                                                                      password,
                                                                                      out Boolean VerbindungErfolgreich))
            {
                ////////////////////////////////////////////////////////
                // Datenbank verbindung herstellen
                ////////////////////////////////////////////////////////
                if (!VerbindungErfolgreich)
                {
                    // A failed connection returns without a message and without closing the form.
                    Cursor = Cursors.Default;
                    return;
                }

                try
                {
                    // SINGLE_USER WITH ROLLBACK IMMEDIATE rolls back and disconnects other
                    // sessions so they cannot block the DROP. Doubling each "]" keeps the name
                    // inside its brackets: a name a]b becomes [a]]b].
                    using (SqlCommand cmd = new SqlCommand($@"
                                            ALTER DATABASE [{SelectedDatabase?.Replace("]", "]]")}] SET SINGLE_USER WITH ROLLBACK IMMEDIATE;
                                            DROP DATABASE [{SelectedDatabase?.Replace("]", "]]")}];", connection))
                    {
                        cmd.ExecuteNonQuery();
                    }

                    MessageBox.Show($"Datenbank '{SelectedDatabase}' wurde erfolgreich gelöscht.", "Löschen erfolgreich", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    SelectedDatabase = string.Empty;
                    DatabaseDeleted = true;
                }
                catch (Exception ex)
                {
                    // On failure DatabaseDeleted stays false; the form closes in both cases.
                    MessageBox.Show("Fehler beim Löschen der Datenbank:\n" + ex.Message, "Datenbank löschen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            Cursor = Cursors.Default;
            Close();
        }
        /// <summary>
        /// Database level: only this group is editable, the Mandant grid is unbound and its option
        /// turned off until an OrgId row is clicked again. Clear, New and Shrink are re-enabled
        /// only when coming from the Mandant level, which is detected through the delete button
        /// text; coming from the OrgId level they stay as they were.
        /// </summary>
        private void Opt_Del_Database_CheckedChanged(object sender, EventArgs e)
        {
            if (Opt_Del_Database.Checked == true)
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

                Application.DoEvents();
            }
        }
        /// <summary>
        /// OrgId level: delete then acts on SelectedOrgIdName, and the whole-database actions are
        /// switched off.
        /// </summary>
        private void Opt_Del_OrgId_CheckedChanged(object sender, EventArgs e)
        {
            if (Opt_Del_OrgId.Checked == true)
            {
                Grp_Database.Enabled = false;
                Grp_Mandant.Enabled = false;
                Grp_OrgId.Enabled = true;

                Btn_Tools_Delete.Text = "Standort löschen";

                Btn_Tools_Clear.Enabled = false;
                Btn_Tools_New.Enabled = false;
                Btn_Tools_Shrink.Enabled = false;

                dgv_Delete_Mandant.ClearSelection();

                Application.DoEvents();
            }
        }
        /// <summary>
        /// Mandant level: delete then acts on SelectedMandantId, and the whole-database actions are
        /// switched off.
        /// </summary>
        private void Opt_Del_Mandant_CheckedChanged(object sender, EventArgs e)
        {
            if (Opt_Del_Mandant.Checked == true)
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
        /// Header clicks have RowIndex -1 and are ignored; any non-empty cell selects its row, but
        /// the database name is always taken from column 0, then the OrgIds of that database are
        /// loaded and the OrgId level becomes available.
        /// </summary>
        private void dgv_Delete_Database_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 &
                e.ColumnIndex >= 0)
            {
                if (dgv_Delete_Database.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                {
                    Btn_Tools_Delete.Enabled = true;
                    Btn_Tools_Clear.Enabled = true;
                    Btn_Tools_Shrink.Enabled = true;
                    Opt_Del_OrgId.Enabled = true;

                    SelectedDatabase = dgv_Delete_Database.Rows[e.RowIndex].Cells[0].Value.ToString();

                    Load_OrgIds();

                    dgv_Delete_Mandant.ClearSelection();
                    dgv_Delete_OrgId.ClearSelection();

                    Application.DoEvents();
                }
            }
        }
        /// <summary>
        /// Column 6 of the database grid is painted white on red when its value reads "true" in any
        /// letter case, so a bool true, shown as "True", matches.
        /// </summary>
        private void dgv_Delete_Database_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == 6 &
                e.Value != null)
            {
                if (e.Value.ToString().ToLower().Equals("true"))
                {
                    e.CellStyle.BackColor = Color.Red;
                    e.CellStyle.ForeColor = Color.White;
                }
            }
        }
        /// <summary>
        /// Taking the location from column 1 and resetting SelectedMandantId means the Mandant
        /// delete path reports no selection until a client row of this location is clicked.
        /// </summary>
        private void dgv_Delete_OrgId_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 &
                e.ColumnIndex >= 0)
            {
                if (dgv_Delete_OrgId.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                {
                    Btn_Tools_Delete.Enabled = true;

                    SelectedOrgIdName = dgv_Delete_OrgId.Rows[e.RowIndex].Cells[1].Value.ToString();

                    SelectedMandantId = string.Empty;
                    Load_Mandanten_OrgIds(SelectedOrgIdName);
                    Opt_Del_Mandant.Enabled = true;
                    dgv_Delete_Mandant.ClearSelection();

                    Application.DoEvents();
                }
            }
        }
        /// <summary>
        /// Only stores the selection; nothing is reloaded, and the hidden column 3 supplies the
        /// MandantId.
        /// </summary>
        private void dgv_Delete_Mandant_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 &
                e.ColumnIndex >= 0)
            {
                if (dgv_Delete_Mandant.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                {
                    Btn_Tools_Delete.Enabled = true;

                    SelectedMandantId = dgv_Delete_Mandant.Rows[e.RowIndex].Cells[3].Value.ToString();
                    SelectedOrgIdName = dgv_Delete_Mandant.Rows[e.RowIndex].Cells[1].Value.ToString();
                }
            }
        }
        private void Btn_Tools_New_Click(object sender, EventArgs e)
        {
            Database_New();
        }
        /// <summary>
        /// Delete requires the BBS license flag, then a login "sa" in any case or the Sysadmin
        /// flag; the checked radio button decides which level is deleted, and at every level only
        /// Yes acts while No and Cancel do nothing.
        /// </summary>
        private void Btn_Tools_Delete_Click(object sender, EventArgs e)
        {
            if (Statics.Datacube_Lizenz_BBS_Entry == true)
            {
                if (user.ToLower().Equals("sa") || Sysadmin == true)
                {
                    DialogResult ret = DialogResult.None;

                    if (Opt_Del_Database.Checked == true)
                    {
                        ret = MessageBox.Show("Wollen Sie die Datenbank \r\n\r\n" + SelectedDatabase + "\r\n\r\n wirklich löschen?", SelectedDatabase + " Datenbank löschen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Stop);
                        switch (ret)
                        {
                            case DialogResult.Yes:

                                Database_Delete();

                                break;
                        }
                        return;
                    }
                    else if (Opt_Del_Mandant.Checked == true)
                    {
                        if (!string.IsNullOrEmpty(SelectedMandantId))
                        {
                            ret = MessageBox.Show("Wollen Sie den Mandanten \r\n\r\n" + SelectedMandantId + " vom Standort " + SelectedOrgIdName + "\r\n\r\n wirklich löschen?", SelectedMandantId + " Mandant löschen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Stop);
                            switch (ret)
                            {
                                case DialogResult.Yes:
                                    Cursor = Cursors.WaitCursor;
                                    // Removes the StammMandant rows matching the MandantId, then
                                    // closes the form.
                                    Sql_Helper.ClearTableValues_ById_And_OrgIdName(server, SelectedDatabase, user, password, "StammMandant", "MandantId", SelectedMandantId);
                                    Cursor = Cursors.Default;
                                    Close();
                                    break;
                            }
                        }
                        else
                        {
                            MessageBox.Show("Es wurde kein Mandant ausgewählt.");
                        }
                        return;
                    }
                    else if (Opt_Del_OrgId.Checked == true)
                    {
                        if (!string.IsNullOrEmpty(SelectedOrgIdName))
                        {
                            ret = MessageBox.Show("Wollen Sie den Standort \r\n\r\n" + SelectedOrgIdName + "\r\n\r\n mit allen Mandanten wirklich löschen?", SelectedOrgIdName + " Standort löschen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Stop);
                            switch (ret)
                            {
                                case DialogResult.Yes:
                                    Cursor = Cursors.WaitCursor;
                                    Application.DoEvents();
                                    // Hands the location name to
                                    // Sql_Helper.ClearTableValues_ByOrgId_Batched for the selected
                                    // database, then closes the form.
                                    Sql_Helper.ClearTableValues_ByOrgId_Batched(server, SelectedDatabase, user, password, SelectedOrgIdName);
                                    Cursor = Cursors.Default;
                                    Close();

                                    break;
                            }
                        }
                        else
                        {
                            MessageBox.Show("Es wurde kein Standort ausgewählt.");
                        }
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("Der Anmeldename " + user + " hat nicht ausreichende Rechte zum Löschen.\r\n\r\nBitte wählen sie einen Benutzer mit ausreichenden Rechten aus.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                MessageBox.Show("Es ist keine Lizenz für das BBS vorhanden");
            }
        }
        /// <summary>
        /// Unlike delete and shrink, emptying asks only for confirmation, with no license or rights
        /// check.
        /// </summary>
        private void Btn_Tools_Clear_Click(object sender, EventArgs e)
        {
            DialogResult ret = DialogResult.None;
            ret = MessageBox.Show("Wollen Sie den Inhalt der Datenbank \r\n\r\n" + SelectedDatabase + "\r\n\r\n wirklich Leeren?", SelectedDatabase + " Datenbank Leeren", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            switch (ret)
            {
                case DialogResult.Yes:

                    Database_Clear();

                    break;
            }
        }
        private void Btn_Tools_Shrink_Click(object sender, EventArgs e)
        {
            // Shrink needs the same rights as delete, but not the license flag.
            if (user.ToLower().Equals("sa") || Sysadmin == true)
            {
                DialogResult ret = DialogResult.None;
                ret = MessageBox.Show("Wollen Sie eine Reorganisation der Datenbank \r\n\r\n" + SelectedDatabase + "\r\n\r\n durchführen?", SelectedDatabase + " Datenbank Shrink", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                switch (ret)
                {
                    case DialogResult.Yes:

                        Database_Shrink();

                        break;
                }
            }
            else
            {
                MessageBox.Show("Der Anmeldename " + user + " hat nicht ausreichende Rechte zum Shrink einer Datacube-Datenbank.\r\n\r\nBitte wählen sie einen Benutzer mit ausreichenden Rechten aus.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Returns the form to its start state: all selections are cleared, the lower grids unbound
        /// and the database level checked; the space overview is not reloaded.
        /// </summary>
        private void Btn_Tools_Refresh_Click(object sender, EventArgs e)
        {
            dgv_Delete_Mandant.DataSource = null;
            dgv_Delete_OrgId.DataSource = null;

            Opt_Del_Database.Checked = true;
            Opt_Del_OrgId.Enabled = false;

            SelectedOrgIdName = string.Empty;
            SelectedMandantId = string.Empty;
            SelectedDatabase = string.Empty;

            Btn_Tools_Clear.Enabled = false;
            Btn_Tools_Delete.Enabled = false;
            Btn_Tools_Shrink.Enabled = false;
            Btn_Tools_New.Enabled = true;

            Application.DoEvents();
            // Re-binds the database grid; the return value is not stored, so AuslesenErfolgreich
            // keeps the value from the constructor.
            Auslesen_Datenbanken(AuslesenErfolgreich);
            try
            {
                Task.Delay(50).ContinueWith(_ =>
                {
                    Invoke((Action)(() =>
                    {
                        dgv_Delete_Database.ClearSelection();
                        dgvSpeicherInfo.ClearSelection();
                    }));
                });
            }
            catch (Exception)
            {

            }
        }
        private void Btn_Tools_Close_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void Ts_Txt_Sql_Timeout_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar))
            {
                // Zeichen akzeptieren
            }
            else
            {
                // Zeichen nicht akzeptieren
                e.Handled = true;
            }
        }
        /// <summary>
        /// KeyPreview is set on the form, so Escape closes it even while a grid or button has
        /// focus.
        /// </summary>
        private void FormDboTools_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }
    }
}
