/*
 * Lets a user pick a database/site from a list, then browse its client master data and fiscal
 * years, or run two checks over its clients and fiscal years. One stored procedure fills a single
 * table that four selection grids share. A click on one of those grids stores the chosen site in
 * OrgIdName, and the check methods read it and clear it again when they finish. Each action opens
 * its own connection through Sql_Helper, walks clients and years with stored procedures and
 * WkMsSQL sum calls, collects result objects and binds them to a grid formatted by column index.
 * Status-strip labels are updated between steps, each update followed by UiHelper.Aktualisieren,
 * because all the work runs synchronously inside the click handlers.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using TelroVo.DataCube.Parameter;

namespace TelroVo.DataCube
{
    /// <summary>
    /// Single form holding four tabs; all database access goes through the connection settings
    /// passed to the constructor.
    /// </summary>
    public class FormCheckViewer : Form
    {
        #region Private Properties

        /// <summary>
        /// One instance serves every sum query; each call gets the connection that is currently
        /// open, so it keeps no connection of its own.
        /// </summary>
        private readonly WkMsSQL _wkMsSql = new WkMsSQL();

        /// <summary>
        /// Connection settings, assigned once in the constructor and passed unchanged to every
        /// Sql_Helper.ErstelleVerbindung_Datenbank call.
        /// </summary>
        private string Database { get; set; }
        private string Password { get; set; }
        private string Server { get; set; }
        private string User { get; set; }

        /// <summary>
        /// Currently selected site. It is set from column 1 of an OrgId grid, or from column 0 of a
        /// results row. It is cleared by the check runs, by New_Check, by New_Logikpruefung and by
        /// a tab change. An empty value makes every action method stop with a message.
        /// </summary>
        private string OrgIdName { get; set; }
        /// <summary>
        /// Start of the fiscal year being processed, kept as the raw text from column 0. It is
        /// overwritten on each year iteration and parsed with Convert.ToDateTime for display.
        /// </summary>
        private string JahrBeginn { get; set; }

        /// <summary>
        /// Row and alternating-row background colours shared by every grid this form configures.
        /// </summary>
        private Color Color1 = Color.White;
        private Color Color2 = Color.Beige;

        #endregion


        #region Constructor

        /// <summary>
        /// The credentials must be stored before Load_OrgId runs, because that method opens the
        /// first connection with them.
        /// </summary>
        public FormCheckViewer(string database, string server, string user, string password)
        {
            InitializeComponent();
            Database = database;
            Server   = server;
            User     = user;
            Password = password;

            // Starts with an empty status strip and hides the error header;
            // KonfiguriereErgebnisGrid makes that header visible after the first check with
            // results.
            statusStrip1.SizingGrip = false;
            Lbl_HeaderError_Sachkonten.Visible = false;
            Lbl_Check_Fehler_Sachkonten.Text = string.Empty;

            Lbl_Indizes_Anlag.Text = string.Empty;   
            Lbl_Indizes_Aufwand.Text = string.Empty; 
            Lbl_Indizes_Ertrag.Text = string.Empty;     
            Lbl_Indizes_Kassen.Text = string.Empty;   

            Status_Lbl1_OrgId.Text = string.Empty;
            Status_Lbl5_Bereich.Text = string.Empty;
            Status_Lbl4_Jahr.Text = string.Empty;
            Status_Lbl2_Mandant.Text = string.Empty;
            Status_Lbl3_Mandant_Name.Text = string.Empty;           

            // Fills the four site grids synchronously, so the form shows the site list as soon as
            // it appears.
            Load_OrgId();

            try
            {
                // The continuation runs about 50 ms later on a pool thread, so Invoke marshals the
                // ClearSelection calls back to the UI thread. This removes any selection the grids
                // hold after binding, so no site appears chosen before the user clicks.
                Task.Delay(50).ContinueWith(_ => Invoke((Action)(() =>
                {
                    dgv_Check_OrgId.ClearSelection();
                    dgv_Logik_OrgId.ClearSelection();
                    dgv_Mandantenstamm.ClearSelection();
                    dgv_Mandantenstamm_OrgId.ClearSelection();
                    dgv_Wirtschaftsjahre.ClearSelection();
                    dgv_Wirtschaftsjahre_OrgId.ClearSelection();
                })));
            }
            catch (Exception) { }

            // Called once after all labels and grids are set up.
            UiHelper.Aktualisieren();
        }

        #endregion


        #region Private Methods


        #region Check_Data
               
        /// <summary>
        /// Runs the sum check for the selected site. The steps are: get its clients, get each
        /// client's fiscal years (newest first), and sum both the account sheet and the balance
        /// list for each client and year. Then the rows are bound to dgv_Check_Results and the
        /// status strip and OrgIdName are reset. A nonzero account-sheet sum counts as one error
        /// for that client and year.
        /// </summary>
        private void Check_Data()
        {
            // With no site chosen, New_Check re-enables the toolbar button and the site group that
            // ts_Check_Action_Click disabled before calling this.
            if (String.IsNullOrEmpty(OrgIdName))
            {
                MessageBox.Show("Bitte wählen Sie eine Datenbank / Standort aus");
                New_Check();
                return;
            }

            try
            {
                        // Counts client/year pairs, not accounts. For example, three clients with
                        // two years each, where one year has a nonzero account-sheet sum, give 1.
                        long fehlerAnzahl = 0;

                        using (var conn = Sql_Helper.ErstelleVerbindung_Datenbank(Server, Database, User, Password, out bool fehler))
                    {
                        // Goes on only when the helper's out flag is true. Otherwise it returns
                        // without a message, and the controls disabled by ts_Check_Action_Click
                        // stay disabled until New_Check runs.
                        if (!fehler) return;

                // Wait cursor for the whole synchronous loop; every exit below the catch and the
                // normal end set it back to Default.
                Cursor.Current = Cursors.WaitCursor;

                var list = new System.Collections.Generic.List<CheckVCheckData>();

                var ds = new DataTable();
                // The procedure takes the site as a parameter; the loop below also compares column
                // 1 against the selection and skips rows that don't match.
                using (var cmd = new SqlCommand("Mandanten_HasFibu_OrgIdName", conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@OrgIdName", OrgIdName);
                    using (var reader = cmd.ExecuteReader()) { ds.Load(reader); }
                }
                // ToTable copies the rows in the DefaultView sort order; iterating ds.Rows
                // directly would follow the load order instead.
                ds.DefaultView.Sort = "MandantId";
                ds = ds.DefaultView.ToTable();

                foreach (DataRow row in ds.Rows)
                {
                    // Columns are read by position: 1 site name, 3 client id, 4 client number, 9
                    // name, with 6 as a fallback. The != compare is ordinal and case-sensitive.
                    var orgIdName = row.ItemArray[1].ToString();
                    if (orgIdName != OrgIdName) continue;

                    var mandantId = row.ItemArray[3].ToString();
                    var mandant   = row.ItemArray[4].ToString();
                    var name1     = row.ItemArray[9].ToString();
                    // A DBNull in column 9 also yields an empty string through ToString, so null
                    // names fall back to column 6 as well.
                    if (String.IsNullOrEmpty(name1))
                        name1 = row.ItemArray[6].ToString();

                    Status_Lbl1_OrgId.Text = orgIdName;
                    Status_Lbl2_Mandant.Text = mandantId;
                    Status_Lbl3_Mandant_Name.Text = name1;
                    UiHelper.Aktualisieren();

                    var ds2 = new DataTable();
                    // Fiscal-year starts for one client, sorted newest first.
                    // KonfiguriereErgebnisGrid later sorts only by site and client with stable
                    // LINQ ordering, so this per-client year order survives into the grid.
                    using (var cmd = new SqlCommand("WjAnfang_KontenblattSachkonten_MandantId", conn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@MandantId", mandantId);
                        using (var reader = cmd.ExecuteReader()) { ds2.Load(reader); }
                    }
                    ds2.DefaultView.Sort = "WirtschaftsjahrAnfang DESC";
                    ds2 = ds2.DefaultView.ToTable();

                    foreach (DataRow r in ds2.Rows)
                    {
                                // Column 0 must be convertible by Convert.ToDateTime. A value that
                                // isn't throws FormatException, which lands in the outer catch and
                                // aborts the whole run, including the grid binding.
                                JahrBeginn = r.ItemArray[0].ToString();

                        var item = new CheckVCheckData
                        {
                            OrgIdName = orgIdName,
                            Mandant   = mandant,
                            MandantId = mandantId,
                            Name1     = name1,
                            Wj_Beginn = Convert.ToDateTime(JahrBeginn).ToShortDateString()
                        };

                        Status_Lbl1_OrgId.Text = item.OrgIdName;
                        Status_Lbl4_Jahr.Text = item.Wj_Beginn;
                        Status_Lbl5_Bereich.Text = "Sachkonten";
                        UiHelper.Aktualisieren();

                        // Table and column names go to the helper as strings. Any nonzero result,
                        // positive or negative, increments the error counter.
                        item.Sum_Sachkonten = _wkMsSql.Summe_Kontenblatt_OrgId(conn, item.MandantId, "KontenblattSachkonten", "MandantId", "WirtschaftsjahrAnfang", JahrBeginn, orgIdName);                       
                        if (item.Sum_Sachkonten != 0)
                            fehlerAnzahl++;

                        Status_Lbl5_Bereich.Text = "Salden Sachkonten";
                        UiHelper.Aktualisieren();
                        // The balance-list sum is stored for display only and doesn't affect
                        // fehlerAnzahl.
                        item.Sum_Susa_Sach = _wkMsSql.Summe_Saldenliste_OrgId(conn, item.MandantId, "SaldenSachkonten", "MandantId", "WirtschaftsjahrAnfang", JahrBeginn, orgIdName);

                        list.Add(item);                       
                    }
                }

                        // The long counter is cast to int for the label method; an empty list
                        // leaves both the grid and the labels as they were.
                        KonfiguriereErgebnisGrid(list, (int)fehlerAnzahl);

                // Clearing the labels and OrgIdName means the next run needs a fresh site click.
                // The action button stays disabled until New_Check.
                Status_Lbl1_OrgId.Text = string.Empty;
                Status_Lbl2_Mandant.Text = string.Empty;
                Status_Lbl3_Mandant_Name.Text = string.Empty;
                Status_Lbl4_Jahr.Text = string.Empty;                
                Status_Lbl5_Bereich.Text = string.Empty;

                OrgIdName = string.Empty;               

                Cursor.Current = Cursors.Default;
                UiHelper.Aktualisieren();
            }
            }
            catch (Exception ex)
            {
                // Any failure shows its message and is logged. The status labels and OrgIdName
                // keep their last values in this path.
                MessageBox.Show(ex.Message);
                ErrorLogger.Log("Fehler: ", ex);

                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Binds the check results and shows the error count. An empty or null list returns before
        /// touching the grid, so the previous contents stay visible.
        /// </summary>
        private void KonfiguriereErgebnisGrid(System.Collections.Generic.List<CheckVCheckData> list, int fehlerAnzahl)
        {
            if (list == null || list.Count == 0) return;

            // Client numbers are compared as Int64, so "9" sorts before "10". A non-numeric client
            // number throws FormatException, which Check_Data's catch handles.
            list = list
                .OrderBy(x => x.OrgIdName)
                .ThenBy(y => Convert.ToInt64(y.Mandant)).ToList();

            // *************************************************************

            dgv_Check_Results.DataSource = list;

            dgv_Check_Results.ReadOnly = true;

            dgv_Check_Results.AllowUserToAddRows = false;
            dgv_Check_Results.AllowUserToDeleteRows = false;

            dgv_Check_Results.ClearSelection();

            dgv_Check_Results.RowHeadersVisible = false;

            dgv_Check_Results.AllowUserToResizeRows = false;
            dgv_Check_Results.AllowUserToResizeColumns = false;

            // *************************************************************

            dgv_Check_Results.RowsDefaultCellStyle.BackColor = Color1;
            dgv_Check_Results.AlternatingRowsDefaultCellStyle.BackColor = Color2;

            var widths = new[] { 200, 200, 100, 290, 80, 120, 120 };

            for (var i = 0; i < widths.Length; i++)
            {
                dgv_Check_Results.Columns[i].Width = widths[i];
            }

            // Example: 1234.5 shows as 1,234.50 under an English culture; other cultures
            // substitute their own separators. dgv_Check_Results_CellClick reads column 5 as the
            // value that decides whether a drill-down runs.
            dgv_Check_Results.Columns[5].DefaultCellStyle.Format = "##,##0.00";
            dgv_Check_Results.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;            

            dgv_Check_Results.Columns[6].DefaultCellStyle.Format = "##,##0.00";
            dgv_Check_Results.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            // -------------------------------------------------------------

            Lbl_HeaderError_Sachkonten.Visible = true;
            // Example: 1234 shows as 1,234 in an English culture.
            Lbl_Check_Fehler_Sachkonten.Text = fehlerAnzahl.ToString("#,##0");

            // Red for any error count above zero, green for zero; header and value share the
            // colour.
            var color = (fehlerAnzahl != 0) ? Color.Red : Color.ForestGreen;
            Lbl_HeaderError_Sachkonten.ForeColor = color;
            Lbl_Check_Fehler_Sachkonten.ForeColor = color;

            // A bold copy of the form's font; both labels share this one Font instance.
            var font = new Font(Font, FontStyle.Bold);
            Lbl_HeaderError_Sachkonten.Font = font;
            Lbl_Check_Fehler_Sachkonten.Font = font;
        }

        #endregion
        #region Check_Data_Differences

        /// <summary>
        /// Drill-down for one client and fiscal year chosen in the results grid. It lists the
        /// accounts with a stored procedure and sums each account in both tables. It keeps only
        /// accounts whose rounded difference is nonzero and looks up their designation before
        /// binding them to dgv_Check_Differences.
        /// </summary>
        private void Check_Data_Differences(string CheckMandantId, string CheckMandant, string WjAnfang)
        {
            // Disabling the results group prevents a second drill-down from starting while this
            // one runs; the code after the outer catch re-enables it on both success and failure.
            grp_Check_Results.Enabled = false;

            try
            {
                using (var conn = Sql_Helper.ErstelleVerbindung_Datenbank(Server, Database, User, Password, out bool fehler))
            {
                // Re-enabled here because this return skips the re-enable at the end of the
                // method.
                if (!fehler) { grp_Check_Results.Enabled = true; return; }

            Cursor.Current = Cursors.WaitCursor;

            var list = new System.Collections.Generic.List<CheckVDiffData>();

            var ds = new DataTable();
            using (var cmd = new SqlCommand("Check_Differences_Mandant_Jahr", conn))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MandantId", CheckMandantId);
                cmd.Parameters.AddWithValue("@WirtschaftsjahrAnfang", WjAnfang);
                using (var reader = cmd.ExecuteReader()) { ds.Load(reader); };
            }
            // This order follows the column's own type; KonfiguriereDifferenzGrid re-sorts the
            // kept accounts numerically anyway.
            ds.DefaultView.Sort = "KONTO ASC";
            ds = ds.DefaultView.ToTable();

            Status_Lbl2_Mandant.Text = CheckMandant;
            Status_Lbl4_Jahr.Text = WjAnfang;

            foreach (DataRow r in ds.Rows)
            {
                // Per-account try: a failure shows one message box, skips that account and
                // continues with the next, so many failing accounts produce many boxes.
                try
                {
                    // OrgIdName here is the value dgv_Check_Results_CellClick just took from
                    // column 0 of the clicked row.
                    var item = new CheckVDiffData
                    {
                        OrgIdName = OrgIdName,
                        MandantId = CheckMandantId,
                        Mandant = CheckMandant,
                        Wj_Beginn = WjAnfang,
                        Konto = r.ItemArray[0].ToString()
                    };

                    Status_Lbl5_Bereich.Text = item.Konto;
                    UiHelper.Aktualisieren();

                    Cursor.Current = Cursors.WaitCursor;

                    item.Sum_Buchung = _wkMsSql.Summe_Konto_Kontenblatt(conn, "KontenblattSachkonten", CheckMandantId, WjAnfang, item.Konto, OrgIdName);
                    item.Sum_Susa_Sach = _wkMsSql.Summe_Konto_Saldenliste(conn, "SaldenSachkonten", CheckMandantId, WjAnfang, item.Konto, OrgIdName);

                    // Rounded to two decimals before the zero test, with Math.Round's default
                    // to-even rule. For example, 1000.00 against 999.998 gives 0.002, which rounds
                    // to 0, so the account is dropped; 250.00 against 249.99 gives 0.01, which is
                    // kept.
                    item.Sum_Diff = Math.Round(item.Sum_Susa_Sach - item.Sum_Buchung, 2);

                    if(item.Sum_Diff != 0)
                    { 
                        // Parameterized lookup of the account's designation. If no row matches,
                        // Rows[0] throws, the inner catch reports it, and this account is not
                        // added.
                        using (var cmd = new SqlCommand("SELECT BEZEICHNUNG FROM SaldenSachkonten WHERE MandantId = @MandantId AND WirtschaftsjahrAnfang = @WirtschaftsjahrAnfang AND KONTO = @Konto AND OrgIdName = @OrgIdName", conn))
                        {
                            cmd.Parameters.AddWithValue("@MandantId", CheckMandantId);
                            cmd.Parameters.AddWithValue("@WirtschaftsjahrAnfang", WjAnfang);
                            cmd.Parameters.AddWithValue("@Konto", item.Konto);
                            cmd.Parameters.AddWithValue("@OrgIdName", OrgIdName);
                            using (var da = new SqlDataAdapter(cmd))
                            {
                                using (var ds2 = new DataSet())
                                {
                                    da.Fill(ds2);
                                    item.Bezeichnung = ds2.Tables[0].Rows[0].ItemArray[0].ToString();
                                }
                            }
                        }

                        // Only accounts with a difference reach the list, so a client/year with
                        // none produces an empty list and an empty grid.
                        list.Add(item);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Hinweis");
                    ErrorLogger.Log("Fehler: ", ex);

                    Cursor.Current = Cursors.Default;
                    UiHelper.Aktualisieren();
                }  
            }

            // -------------------------------------------------------------

            KonfiguriereDifferenzGrid(list);
            }
            }
            catch (Exception ex)
            {
                // Outer failures such as connection or procedure errors end here; the cleanup
                // below then runs as it does on success.
                MessageBox.Show(ex.Message);
                ErrorLogger.Log("Fehler: ", ex);
            }

            // Clears the progress labels and restores the group and the cursor whether the
            // drill-down succeeded or failed.
            Status_Lbl2_Mandant.Text = string.Empty;
            Status_Lbl3_Mandant_Name.Text = string.Empty;
            Status_Lbl4_Jahr.Text = string.Empty;
            Status_Lbl5_Bereich.Text = string.Empty;

            grp_Check_Results.Enabled = true;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Binds the differing accounts. An empty list returns early; the click handler has already
        /// set the DataSource to null, so the grid stays empty.
        /// </summary>
        private void KonfiguriereDifferenzGrid(System.Collections.Generic.List<CheckVDiffData> list)
        {
            if (list == null || list.Count == 0) return;

            // Numeric ordering: "1200" comes before "10000", whereas a string sort would put
            // "10000" first. A non-numeric account throws FormatException.
            list = list.OrderBy(k => Convert.ToInt64(k.Konto)).ToList();

            // *************************************************************

            dgv_Check_Differences.DataSource = list;

            dgv_Check_Differences.ReadOnly = true;

            dgv_Check_Differences.AllowUserToAddRows = false;
            dgv_Check_Differences.AllowUserToDeleteRows = false;

            dgv_Check_Differences.ClearSelection();

            dgv_Check_Differences.RowHeadersVisible = false;

            dgv_Check_Differences.AllowUserToResizeRows = false;
            dgv_Check_Differences.AllowUserToResizeColumns = false;

            // *************************************************************

            dgv_Check_Differences.RowsDefaultCellStyle.BackColor = Color1;
            dgv_Check_Differences.AlternatingRowsDefaultCellStyle.BackColor = Color2;

            // Widths for the first six columns; the loop below formats columns 6 to 8, so
            // CheckVDiffData must yield at least nine columns.
            var dgvWidths = new[] { 150, 140, 60, 80, 90, 230 };
            for (var i = 0; i < dgvWidths.Length; i++)
            {
                dgv_Check_Differences.Columns[i].Width = dgvWidths[i];
            }

            // Columns 6 to 8 hold the amounts in the property order of CheckVDiffData; each is
            // right-aligned with two decimals and 120 pixels wide.
            for (var i = 6; i <= 8; i++)
            {
                dgv_Check_Differences.Columns[i].DefaultCellStyle.Format = "##,##0.00";
                dgv_Check_Differences.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                dgv_Check_Differences.Columns[i].Width = 120;
            }
        }

        #endregion
        #region Check_LogikPruefung

        /// <summary>
        /// Runs the sign check for the selected site. For each client and fiscal year it sums the
        /// balance list for eight account types. It counts rows whose fixed-asset, cash or expense
        /// sum is negative, or whose income sum is positive. Then it binds the rows and shows the
        /// four counters.
        /// </summary>
        private void Check_LogikPruefung()
        {
            if (String.IsNullOrEmpty(OrgIdName))
            {
                MessageBox.Show("Bitte wählen Sie eine Datenbank / Standort aus");
                New_Logikpruefung();
                return;
            }

            try
            {
                        // Each counter counts client/year rows, not accounts. For example, one
                        // client with two years that both have a negative cash sum adds 2 to
                        // fehlerAnzahlKassen.
                        long fehlerAnzahlAnlag = 0;
                        long fehlerAnzahlAufwand = 0;
                        long fehlerAnzahlErtrag = 0;
                        long fehlerAnzahlKassen = 0;

                var list = new System.Collections.Generic.List<CheckVIndicatorData>();

                        using (var conn = Sql_Helper.ErstelleVerbindung_Datenbank(Server, Database, User, Password, out bool fehler))
                        {
                            // Returns without a message when the helper's flag is false; the
                            // button and site group disabled by ts_Btn_Indizes_Action_Click then
                            // stay disabled until New_Logikpruefung.
                            if (!fehler) return;

                var ds = new DataTable();
                using (var cmd = new SqlCommand("Mandanten_HasFibu_OrgIdName", conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@OrgIdName", OrgIdName);
                    using (var reader = cmd.ExecuteReader()) { ds.Load(reader); }
                }
                // Sorted copy of the client rows, as in Check_Data; the same column positions are
                // read below.
                ds.DefaultView.Sort = "MandantId";
                ds = ds.DefaultView.ToTable();

                foreach (DataRow row in ds.Rows)
                {
                    var orgIdName = row.ItemArray[1].ToString();
                    if (orgIdName != OrgIdName) continue;

                    var mandant = row.ItemArray[4].ToString();
                    var name1   = row.ItemArray[9].ToString();
                    // The client id is built here from site and client number, for example "X" and
                    // "12" give "X_12", whereas Check_Data reads it from column 3.
                    var mandantId = orgIdName + "_" + mandant;

                    if (String.IsNullOrEmpty(name1))
                        name1 = row.ItemArray[6].ToString();

                    Status_Lbl1_OrgId.Text = orgIdName;
                    Status_Lbl2_Mandant.Text = mandant;
                    Status_Lbl3_Mandant_Name.Text = name1;
                    UiHelper.Aktualisieren();

                    var ds2 = new DataTable();
                    using (var cmd = new SqlCommand("WjAnfang_KontenblattSachkonten_MandantId", conn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@MandantId", mandantId);

                        // Opens the connection first if the helper handed it back in another
                        // state, because ExecuteReader needs an open connection.
                        if (conn.State != ConnectionState.Open)
                            conn.Open();

                        using (var reader = cmd.ExecuteReader()) { ds2.Load(reader); }
                    }
                    ds2.DefaultView.Sort = "WirtschaftsjahrAnfang DESC";
                    ds2 = ds2.DefaultView.ToTable();

                    foreach (DataRow r in ds2.Rows)
                    {
                                // Same raw-text handling as Check_Data: unparseable dates throw
                                // into the outer catch and end the run.
                                JahrBeginn = r.ItemArray[0].ToString();

                        var item = new CheckVIndicatorData
                        {
                            OrgIdName = orgIdName,
                            Mandant = mandant,
                            Name1 = name1,
                            Wj_Beginn = Convert.ToDateTime(JahrBeginn).ToShortDateString()
                        };

                        // Account-type name passed to the sum query. These queries filter on the
                        // Mandant column by client number, not by the composed client id.
                        string kArt;

                        Status_Lbl4_Jahr.Text = item.Wj_Beginn;

                        kArt = "Bilanzeröffnungskonto";
                        Status_Lbl5_Bereich.Text = "Bilanzeröffnungskonto";
                        UiHelper.Aktualisieren();
                        // The opening-balance, financial, receivables and payables sums are stored
                        // for display only; no counter depends on them.
                        item.Bilanzeroeffnungskonto = _wkMsSql.Summe_Kontenarten_OrgId(conn, item.Mandant, "SaldenSachkonten", "Mandant", "WirtschaftsjahrAnfang", JahrBeginn, kArt, orgIdName);

                        kArt = "Anlagenkonto";
                        Status_Lbl5_Bereich.Text = "Anlagenkonto";
                        UiHelper.Aktualisieren();
                        item.Anlagenkonto = _wkMsSql.Summe_Kontenarten_OrgId(conn, item.Mandant, "SaldenSachkonten", "Mandant", "WirtschaftsjahrAnfang", JahrBeginn, kArt, orgIdName);
                        // Fixed-asset, cash and expense totals count as errors when negative; the
                        // income total further down counts when positive.
                        if(item.Anlagenkonto < 0)
                            fehlerAnzahlAnlag++;

                        kArt = "Kassenkonto";
                        Status_Lbl5_Bereich.Text = "Kassenkonto";
                        UiHelper.Aktualisieren();
                        item.Kassenkonto = _wkMsSql.Summe_Kontenarten_OrgId(conn, item.Mandant, "SaldenSachkonten", "Mandant", "WirtschaftsjahrAnfang", JahrBeginn, kArt, orgIdName);
                        if (item.Kassenkonto < 0)
                            fehlerAnzahlKassen++;
                        
                        kArt = "Finanzkonto";
                        Status_Lbl5_Bereich.Text = "Finanzkonto";
                        UiHelper.Aktualisieren();
                        item.Finanzkonto = _wkMsSql.Summe_Kontenarten_OrgId(conn, item.Mandant, "SaldenSachkonten", "Mandant", "WirtschaftsjahrAnfang", JahrBeginn, kArt, orgIdName);

                        kArt = "Forderungskonto";
                        Status_Lbl5_Bereich.Text = "Forderungskonto";
                        UiHelper.Aktualisieren();
                        item.Forderungskonto = _wkMsSql.Summe_Kontenarten_OrgId(conn, item.Mandant, "SaldenSachkonten", "Mandant", "WirtschaftsjahrAnfang", JahrBeginn, kArt, orgIdName);

                        kArt = "Verbindlichkeitskonto";
                        Status_Lbl5_Bereich.Text = "Verbindlichkeitskonto";
                        UiHelper.Aktualisieren();
                        item.Verbindlichkeitskonto = _wkMsSql.Summe_Kontenarten_OrgId(conn, item.Mandant, "SaldenSachkonten", "Mandant", "WirtschaftsjahrAnfang", JahrBeginn, kArt, orgIdName);

                        kArt = "Aufwandskonto";
                        Status_Lbl5_Bereich.Text = "Aufwandskonto";
                        UiHelper.Aktualisieren();
                        item.Aufwandskonto = _wkMsSql.Summe_Kontenarten_OrgId(conn, item.Mandant, "SaldenSachkonten", "Mandant", "WirtschaftsjahrAnfang", JahrBeginn, kArt, orgIdName);
                        if (item.Aufwandskonto < 0)
                            fehlerAnzahlAufwand++;

                        kArt = "Ertragskonto";
                        Status_Lbl5_Bereich.Text = "Ertragskonto";
                        UiHelper.Aktualisieren();
                        item.Ertragskonto = _wkMsSql.Summe_Kontenarten_OrgId(conn, item.Mandant, "SaldenSachkonten", "Mandant", "WirtschaftsjahrAnfang", JahrBeginn, kArt, orgIdName);
                        // Income sums are checked with the opposite sign from the other three
                        // counted types.
                        if (item.Ertragskonto > 0)
                            fehlerAnzahlErtrag++;

                        list.Add(item);
                    }
                }
                }                

                // Wait cursor while the result grid is configured; it is reset to Default below.
                Cursor.Current = Cursors.WaitCursor;

                        // An empty list leaves the grid and the four counter labels unchanged.
                        KonfiguriereLogikPruefungGrid(list, fehlerAnzahlAnlag, fehlerAnzahlAufwand, fehlerAnzahlErtrag, fehlerAnzahlKassen);

                Status_Lbl1_OrgId.Text = string.Empty;

                Status_Lbl5_Bereich.Text = string.Empty;
                Status_Lbl4_Jahr.Text = string.Empty;
                Status_Lbl2_Mandant.Text = string.Empty;
                Status_Lbl3_Mandant_Name.Text = string.Empty;

                // Clears the selection so the next logic check needs a new site click; the action
                // button stays disabled until New_Logikpruefung.
                OrgIdName = string.Empty;

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                ErrorLogger.Log("Fehler: ", ex);

                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Binds the logic-check rows sorted by site and numeric client number, formats columns 4
        /// to 11 as amounts, and colours the four counter label pairs. The grid needs at least
        /// twelve columns, because the width array and the format loop both index up to 11.
        /// </summary>
        private void KonfiguriereLogikPruefungGrid(System.Collections.Generic.List<CheckVIndicatorData> list, long fehlerAnlag, long fehlerAufwand, long fehlerErtrag, long fehlerKassen)
        {
            if (list == null || list.Count == 0) return;

            list = list
                .OrderBy(x => x.OrgIdName)
                .ThenBy(y => Convert.ToInt64(y.Mandant)).ToList();

            // *************************************************************

            dgv_Logik_Results.DataSource = list;

            dgv_Logik_Results.ReadOnly = true;

            dgv_Logik_Results.AllowUserToAddRows = false;
            dgv_Logik_Results.AllowUserToDeleteRows = false;

            dgv_Logik_Results.ClearSelection();

            dgv_Logik_Results.RowHeadersVisible = false;

            dgv_Logik_Results.AllowUserToResizeRows = false;
            dgv_Logik_Results.AllowUserToResizeColumns = false;

            // *************************************************************

            dgv_Logik_Results.RowsDefaultCellStyle.BackColor = Color1;
            dgv_Logik_Results.AlternatingRowsDefaultCellStyle.BackColor = Color2;

            var widths = new[] { 150, 60, 80, 70, 120, 80, 80, 90, 90, 110, 90, 90 };

            for (var i = 0; i < widths.Length; i++)
            {
                dgv_Logik_Results.Columns[i].Width = widths[i];
            }

            // Columns 4 to 11 are the amount columns in the property order of CheckVIndicatorData;
            // dgv_Indizes_Results_CellFormatting colours some of them by sign.
            for (var i = 4; i <= 11; i++)
            {
                dgv_Logik_Results.Columns[i].DefaultCellStyle.Format = "##,##0.00";
                dgv_Logik_Results.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;                
            }

            // -------------------------------------------------------------

            ZeigeFehlerLogikPruefung(Lbl_Indizes_Header_Anlag, Lbl_Indizes_Anlag, fehlerAnlag);
            // Each counter has its own header and value label pair, coloured independently, so one
            // red pair can sit next to three green ones.
            ZeigeFehlerLogikPruefung(Lbl_Indizes_Header_Aufwand, Lbl_Indizes_Aufwand, fehlerAufwand);
            ZeigeFehlerLogikPruefung(Lbl_Indizes_Header_Ertrag, Lbl_Indizes_Ertrag, fehlerErtrag);
            ZeigeFehlerLogikPruefung(Lbl_Indizes_Header_Kassen, Lbl_Indizes_Kassen, fehlerKassen);
        }

        /// <summary>
        /// Shows one counter in thousands format, red when nonzero and green when zero, with a new
        /// bold copy of the form font shared by both labels.
        /// </summary>
        private void ZeigeFehlerLogikPruefung(Label headerLabel, Label valueLabel, long fehlerWert)
        {
            valueLabel.Text = fehlerWert.ToString("#,##0");

            var color = (fehlerWert != 0) ? Color.Red : Color.ForestGreen;              
            var font = new Font(Font, FontStyle.Bold);

            headerLabel.ForeColor = color;
            valueLabel.ForeColor = color;

            headerLabel.Font = font;
            valueLabel.Font = font;
        }

        #endregion


        #region Load_OrgId

        /// <summary>
        /// Loads the site list once through the GetWkDatenbank procedure and binds it to all four
        /// site grids. Then it applies the common grid layout. A false helper flag returns without
        /// a message and leaves the grids empty.
        /// </summary>
        private void Load_OrgId()
        {
                using (var conn = Sql_Helper.ErstelleVerbindung_Datenbank(Server, Database, User, Password, out bool fehler))
            {
                if (!fehler) return;

            try
            {
                        using (var cmd = new SqlCommand("GetWkDatenbank", conn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        using (var reader = cmd.ExecuteReader())
                {
                    var dt = new DataTable();
                    dt.Load(reader);

                    // A DataTable binds through its DefaultView, so this sort makes every grid
                    // show the newest export date first.
                    dt.DefaultView.Sort = "Exportdatum DESC";

                    SetDataSources(dt);
                }
            }

            OrgId_Grid_Steuerung();
                }
                catch (Exception ex)
                {
            // Any load or binding error is only reported; grids bound before the failure keep
            // their data.
            MessageBox.Show("Fehler beim Laden der OrgId-Daten: " + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// All four grids bind the same table and therefore the same DefaultView, so a sort applied
        /// through one grid applies to the others too.
        /// </summary>
        private void SetDataSources(DataTable dt)
        {
            // ein einziger Load, vier Views teilen sich dieselbe Tabelle
            dgv_Check_OrgId.DataSource = dt;
            dgv_Logik_OrgId.DataSource = dt;
            dgv_Mandantenstamm_OrgId.DataSource = dt;
            dgv_Wirtschaftsjahre_OrgId.DataSource = dt;
        }

        /// <summary>
        /// Reapplies the common layout to all four site grids; called after loading and on every
        /// tab change.
        /// </summary>
        private void OrgId_Grid_Steuerung()
        {
            // OrgId
            KonfiguriereGrid(dgv_Check_OrgId);
            KonfiguriereGrid(dgv_Logik_OrgId);
            KonfiguriereGrid(dgv_Mandantenstamm_OrgId);
            KonfiguriereGrid(dgv_Wirtschaftsjahre_OrgId);

            UiHelper.Aktualisieren();
        }

        /// <summary>
        /// Leaves only column 1 visible at width 290. The click handlers read Cells[1] as the site
        /// name, so the procedure must return the site name in its second column. The count checks
        /// let a result with fewer columns pass without errors.
        /// </summary>
        private void KonfiguriereGrid(DataGridView dgv)
        {
            // Common setup
            dgv.ReadOnly = true;
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.MultiSelect = false;
            dgv.RowHeadersVisible = false;
            dgv.AllowUserToResizeRows = false;
            dgv.RowsDefaultCellStyle.BackColor = Color1;
            dgv.AlternatingRowsDefaultCellStyle.BackColor = Color2;

            // Standard Spaltensichtbarkeit und Breite
            if (dgv.Columns.Count > 0)
            dgv.Columns[0].Visible = false;
            if (dgv.Columns.Count > 1)
            dgv.Columns[1].Width = 290; // OrgIdName

            for (var i = 2; i < dgv.Columns.Count; i++)
            {
                dgv.Columns[i].Visible = false;
            }
        }

        #endregion
        

        #region Stammdaten

        /// <summary>
        /// Loads the client master rows of the selected site into dgv_Mandantenstamm. It is
        /// triggered directly by a click in the matching site grid.
        /// </summary>
        private void Get_Mandanten_OrgIds()
        {
            if (String.IsNullOrEmpty(OrgIdName))
            {
                MessageBox.Show("Bitte zuvor einen Standort auswählen.", 
                    "Statistik_Mandanten_OrgIds", 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Information);
                return;
            }

            // The grid is cleared before querying, so a failure or an early return leaves it empty
            // instead of showing the previous site.
            dgv_Mandantenstamm.DataSource = null;

                using (var conn = Sql_Helper.ErstelleVerbindung_Datenbank(Server, Database, User, Password, out bool fehler))
            {
                // Returns silently when the helper's flag is false.
                if (!fehler) return;

                try
                    {
                        using (var cmd = new SqlDataAdapter("SELECT * FROM StammMandant WHERE OrgIdName = @OrgIdName", conn))
                    {
                        // The site is passed as a parameter, not concatenated into the SQL text.
                        cmd.SelectCommand.Parameters.AddWithValue("@OrgIdName", OrgIdName);

                        using (var builder = new SqlCommandBuilder(cmd))
                        {
                            var ds = new DataSet();
                            cmd.Fill(ds);

                            if (ds.Tables.Count <= 0)
                                return;

                            var dt = ds.Tables[0];

                            // Grid basic config
                            dgv_Mandantenstamm.ReadOnly = true;
                            dgv_Mandantenstamm.DataSource = dt;
                            dgv_Mandantenstamm.AllowUserToAddRows = false;
                            dgv_Mandantenstamm.AllowUserToDeleteRows = false;
                            dgv_Mandantenstamm.RowsDefaultCellStyle.BackColor = Color1;
                            dgv_Mandantenstamm.AlternatingRowsDefaultCellStyle.BackColor = Color2;

                            // Widths are set only when at least two columns came back, so a
                            // narrower table doesn't throw on index 1.
                            if (dt.Columns.Count > 1)
                            {
                                dgv_Mandantenstamm.Columns[0].Width = 120;
                                dgv_Mandantenstamm.Columns[1].Width = 100;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(
                        ex.Message,
                        "Statistik_Mandanten_OrgIds",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
            }
        }
        
        #endregion
        #region Wirtschaftsjahre

        /// <summary>
        /// Loads the fiscal-year rows of the selected site into dgv_Wirtschaftsjahre; it is
        /// triggered directly by a click in the matching site grid.
        /// </summary>
        private void Get_Wirtschaftsjahre_OrgIds()
        {
            if (String.IsNullOrEmpty(OrgIdName))
            {
                MessageBox.Show("Bitte zuvor einen Standort auswählen.",
                    "Hinweis",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            dgv_Mandantenstamm.DataSource = null;

                using (var conn = Sql_Helper.ErstelleVerbindung_Datenbank(Server, Database, User, Password, out bool fehler))
            {
                // Returns silently when the helper's flag is false.
                if (!fehler) return;

            try
            {
                        using (var cmd = new SqlDataAdapter("SELECT * FROM Wirtschaftsjahre WHERE OrgIdName = @OrgIdName", conn))
                    {
                        cmd.SelectCommand.Parameters.AddWithValue("@OrgIdName", OrgIdName);

                        using (var builder = new SqlCommandBuilder(cmd))
                        {
                            var ds = new DataSet();
                            cmd.Fill(ds);

                            if (ds.Tables.Count <= 0)
                                return;

                            var dt = ds.Tables[0];

                            // Grid basic config
                            dgv_Wirtschaftsjahre.ReadOnly = true;
                            dgv_Wirtschaftsjahre.DataSource = dt;
                            dgv_Wirtschaftsjahre.AllowUserToAddRows = false;
                            dgv_Wirtschaftsjahre.AllowUserToDeleteRows = false;
                            dgv_Wirtschaftsjahre.RowsDefaultCellStyle.BackColor = Color1;
                            dgv_Wirtschaftsjahre.AlternatingRowsDefaultCellStyle.BackColor = Color2;

                            var widths = new[] { 120, 100, 120, 120, 220, 60, 120, 140, 140 };
                            // The loop stops at the shorter of the width array and the actual
                            // column count, so up to nine columns are sized and any extras keep
                            // their default width.
                            for (var i = 0; i < widths.Length && i < dgv_Wirtschaftsjahre.Columns.Count; i++)
                            {
                                dgv_Wirtschaftsjahre.Columns[i].Width = widths[i];
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Get_Wirtschaftsjahre_OrgIds",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // On any error the fiscal-year tab is removed for the rest of the form's
                    // lifetime; the Contains check makes a second failure harmless.
                    if (Tc_Viewer.TabPages.Contains(Tp_Wirtschaftsjahre))
                        Tc_Viewer.TabPages.Remove(Tp_Wirtschaftsjahre);
                }
            }
        }

        #endregion


        #region Vorbereitung / Aufräumen

        /// <summary>
        /// Resets the sum-check tab: it clears the status, the error labels and both result grids,
        /// re-enables the controls disabled by ts_Check_Action_Click and forgets the selection.
        /// </summary>
        private void New_Check()
        {
            Cursor.Current = Cursors.WaitCursor;

            Status_Lbl5_Bereich.Text = string.Empty;
            Status_Lbl4_Jahr.Text = string.Empty;
            Status_Lbl2_Mandant.Text = string.Empty;
            Status_Lbl3_Mandant_Name.Text = string.Empty;

            // Color.Empty and a null font make the labels take their parent's colour and font
            // again, undoing the red/green bold styling.
            Lbl_Check_Fehler_Sachkonten.ForeColor = new Color();
            Lbl_Check_Fehler_Sachkonten.Font = null;

            Lbl_HeaderError_Sachkonten.Visible = false;
            Lbl_HeaderError_Sachkonten.ForeColor = new Color();
            Lbl_HeaderError_Sachkonten.Font = null;
            Lbl_Check_Fehler_Sachkonten.Text = string.Empty;

            // Re-enables the controls turned off when the check was started; this is the only
            // place on this tab that turns them back on.
            ts_Btn_Check_Action.Enabled = true;
            grp_Check_OrgId.Enabled = true;

            dgv_Check_OrgId.ClearSelection();
            dgv_Check_Results.DataSource = null;
            dgv_Check_Differences.DataSource = null;

            OrgIdName = string.Empty;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Resets the logic-check tab the same way: it clears the counter labels and their styling,
        /// the status, the result grid and the selection, and re-enables the start controls.
        /// </summary>
        private void New_Logikpruefung()
        {
            Cursor.Current = Cursors.WaitCursor;

            Lbl_Indizes_Anlag.Text = string.Empty;
            Lbl_Indizes_Aufwand.Text = string.Empty;
            Lbl_Indizes_Ertrag.Text = string.Empty;
            Lbl_Indizes_Kassen.Text = string.Empty;

            Lbl_Indizes_Aufwand.ForeColor = new Color();
            Lbl_Indizes_Aufwand.Font = null;
            Lbl_Indizes_Anlag.ForeColor = new Color();
            Lbl_Indizes_Anlag.Font = null;
            Lbl_Indizes_Ertrag.ForeColor = new Color();
            Lbl_Indizes_Ertrag.Font = null;
            Lbl_Indizes_Kassen.ForeColor = new Color();
            Lbl_Indizes_Kassen.Font = null;

            Lbl_Indizes_Header_Aufwand.ForeColor = new Color();
            Lbl_Indizes_Header_Aufwand.Font = null;
            Lbl_Indizes_Header_Anlag.ForeColor = new Color();
            Lbl_Indizes_Header_Anlag.Font = null;
            Lbl_Indizes_Header_Ertrag.ForeColor = new Color();
            Lbl_Indizes_Header_Ertrag.Font = null;
            Lbl_Indizes_Header_Kassen.ForeColor = new Color();
            Lbl_Indizes_Header_Kassen.Font = null;

            Status_Lbl5_Bereich.Text = string.Empty;
            Status_Lbl4_Jahr.Text = string.Empty;
            Status_Lbl2_Mandant.Text = string.Empty;
            Status_Lbl3_Mandant_Name.Text = string.Empty;            

            ts_Btn_Logik_Action.Enabled = true;
            grp_Indizes_OrgId.Enabled = true;

            dgv_Logik_Results.DataSource = null;
            dgv_Logik_OrgId.ClearSelection();
            
            // Forgets the selection so the next run needs a new click in the site grid.
            OrgIdName = string.Empty;

            UiHelper.Aktualisieren();
            Cursor.Current = Cursors.Default;
        }

        #endregion

        #endregion


        #region Events

        #region Events Check

        /// <summary>
        /// Header clicks have RowIndex -1 and are ignored. Only column 1 is visible, so the clicked
        /// cell is the site name itself; a DBNull there gives an empty OrgIdName.
        /// </summary>
        private void dgv_Check_OrgId_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                if (dgv_Check_OrgId.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                {
                    OrgIdName = dgv_Check_OrgId.Rows[e.RowIndex].Cells[1].Value.ToString();
                }
            }
        }

        /// <summary>
        /// Highlights amounts by column index: 5 and 8 when nonzero, 6 and 7 red when positive and
        /// blue when negative. Columns 7 and 8 are styled only if the bound type exposes that many
        /// properties.
        /// </summary>
        private void dgv_Check_Results_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {            
            if (e.ColumnIndex == 5 && e.Value != null) // Sachkonten
            {
                if (Convert.ToDouble(e.Value) != 0)
                {
                    e.CellStyle.BackColor = Color.CornflowerBlue;
                    e.CellStyle.ForeColor = Color.White;
                }
            }

            if (e.ColumnIndex == 6 && e.Value != null)
            {
                var diff = Convert.ToDouble(e.Value);
                if (diff != 0)
                {
                    if (diff > 0)
                    {
                        e.CellStyle.BackColor = Color.Red;
                        e.CellStyle.ForeColor = Color.White;
                        // Returning here skips the blue branch below; each call handles only one
                        // column, so no other check is lost.
                        return;
                    }

                    e.CellStyle.BackColor = Color.Blue;
                    e.CellStyle.ForeColor = Color.White;
                }
            }

            if (e.ColumnIndex == 7 && e.Value != null)
            {
                var diff = Convert.ToDouble(e.Value);
                if (diff != 0)
                {
                    if (diff > 0)
                    {
                        e.CellStyle.BackColor = Color.Red;
                        e.CellStyle.ForeColor = Color.White;
                        return;
                    }

                    e.CellStyle.BackColor = Color.Blue;
                    e.CellStyle.ForeColor = Color.White;
                }
            }

            if (e.ColumnIndex == 8 && e.Value != null)
            {
                if (Convert.ToDouble(e.Value) != 0)
                {
                    e.CellStyle.BackColor = Color.CornflowerBlue;
                    e.CellStyle.ForeColor = Color.White;
                }
            }
        }

        /// <summary>
        /// A click on any non-empty cell of a row whose column 5 sum is nonzero starts the
        /// drill-down for that row; a zero sum just clears the differences grid.
        /// </summary>
        private void dgv_Check_Results_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                if (dgv_Check_Results.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                {
                    if (Convert.ToDouble(dgv_Check_Results.Rows[e.RowIndex].Cells[5].Value) != 0)
                    {
                        dgv_Check_Differences.DataSource = null;

                        OrgIdName = dgv_Check_Results.Rows[e.RowIndex].Cells[0].Value.ToString();
                        var CheckMandantId = dgv_Check_Results.Rows[e.RowIndex].Cells[1].Value.ToString();
                        var CheckMandant = dgv_Check_Results.Rows[e.RowIndex].Cells[2].Value.ToString();
                        // Column 4 is the short-date text built in Check_Data; it goes to SQL as a
                        // string, so the server must be able to convert it to a date.
                        var WjAnfang = dgv_Check_Results.Rows[e.RowIndex].Cells[4].Value.ToString();

                        // Column 0 has already replaced OrgIdName, which Check_Data cleared at its
                        // end; Check_Data_Differences uses it for every account query.
                        Check_Data_Differences(CheckMandantId, CheckMandant, WjAnfang);
                    }
                    else
                        dgv_Check_Differences.DataSource = null;    // alles gut => keine Differenzen
                }
            }
        }

        #endregion
        #region Events Logik

        /// <summary>
        /// Same selection rule as the check tab: only the visible column 1 can be clicked, and its
        /// text becomes OrgIdName.
        /// </summary>
        private void dgv_Indizes_OrgId_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                if (dgv_Logik_OrgId.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                {
                    OrgIdName = dgv_Logik_OrgId.Rows[e.RowIndex].Cells[1].Value.ToString();
                }
            }
        }

        /// <summary>
        /// Colours the logic-check amounts by sign: columns 5, 6 and 10 red when negative, 11 red
        /// when positive, 8 light steel blue when negative and 9 when positive. The red rules on 10
        /// and 11 match the expense and income counters in Check_LogikPruefung.
        /// </summary>
        private void dgv_Indizes_Results_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == 5 && e.Value != null)
            {
                if (Convert.ToDouble(e.Value) < 0)
                {
                    e.CellStyle.BackColor = Color.Red;
                    e.CellStyle.ForeColor = Color.White;
                }
            }

            if (e.ColumnIndex == 6 && e.Value != null)
            {
                if (Convert.ToDouble(e.Value) < 0)
                {
                    e.CellStyle.BackColor = Color.Red;
                    e.CellStyle.ForeColor = Color.White;
                }
            }

            if (e.ColumnIndex == 8 && e.Value != null)
            {
                if (Convert.ToDouble(e.Value) < 0)
                {
                    e.CellStyle.BackColor = Color.LightSteelBlue;
                    e.CellStyle.ForeColor = Color.White;
                }
            }

            if (e.ColumnIndex == 9 && e.Value != null)
            {
                if (Convert.ToDouble(e.Value) > 0)
                {
                    e.CellStyle.BackColor = Color.LightSteelBlue;
                    e.CellStyle.ForeColor = Color.White;
                }
            }

            if (e.ColumnIndex == 10 && e.Value != null) // Aufwandskonten
            {
                if (Convert.ToDouble(e.Value) < 0)
                {
                    e.CellStyle.BackColor = Color.Red;
                    e.CellStyle.ForeColor = Color.White;
                }
            }

            if (e.ColumnIndex == 11 && e.Value != null) // Ertragskonten
            {
                if (Convert.ToDouble(e.Value) > 0)
                {
                    e.CellStyle.BackColor = Color.Red;
                    e.CellStyle.ForeColor = Color.White;
                }
            }
        }

        #endregion
        #region Events Stammdaten / Jahre

        /// <summary>
        /// Unlike the check tabs, a click here loads data at once; OrgIdName stays set afterwards.
        /// </summary>
        private void dgv_Mandantenstamm_OrgId_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                if (dgv_Mandantenstamm_OrgId.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                {
                    OrgIdName = dgv_Mandantenstamm_OrgId.Rows[e.RowIndex].Cells[1].Value.ToString();

                    UiHelper.Aktualisieren();
                    Get_Mandanten_OrgIds();
                }
            }
        }

        /// <summary>
        /// A click loads the fiscal years immediately for the clicked site.
        /// </summary>
        private void dgv_Wirtschaftsjahre_OrgId_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                if (dgv_Wirtschaftsjahre_OrgId.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                {
                    OrgIdName = dgv_Wirtschaftsjahre_OrgId.Rows[e.RowIndex].Cells[1].Value.ToString();
                    UiHelper.Aktualisieren();

                    Get_Wirtschaftsjahre_OrgIds();
                }
            }
        }

        #endregion


        #region allgemeine Events

        /// <summary>
        /// A tab change clears every selection and OrgIdName, so a site chosen on one tab never
        /// carries over to another. Result grids and counter labels keep their contents.
        /// </summary>
        private void Tc_Viewer_SelectedIndexChanged(object sender, EventArgs e)
        {
            dgv_Check_OrgId.ClearSelection();
            dgv_Logik_OrgId.ClearSelection();
            dgv_Mandantenstamm.ClearSelection();
            dgv_Mandantenstamm_OrgId.ClearSelection();
            dgv_Wirtschaftsjahre.ClearSelection();
            dgv_Wirtschaftsjahre_OrgId.ClearSelection();

            OrgIdName = string.Empty;

            OrgId_Grid_Steuerung();
        }

        private void ts_Check_New_Click(object sender, EventArgs e)
        {
            New_Check();
        }

        /// <summary>
        /// Disables the start button and site grid before the synchronous run, so the selection
        /// can't change mid-run; New_Check re-enables them.
        /// </summary>
        private void ts_Check_Action_Click(object sender, EventArgs e)
        {
            ts_Btn_Check_Action.Enabled = false;
            grp_Check_OrgId.Enabled = false;

            Check_Data();
        }

        /// <summary>
        /// Same pattern for the logic check; New_Logikpruefung re-enables the controls.
        /// </summary>
        private void ts_Btn_Indizes_Action_Click(object sender, EventArgs e)
        {
            ts_Btn_Logik_Action.Enabled = false;
            grp_Indizes_OrgId.Enabled = false;

            Check_LogikPruefung();
        }

        private void ts_Indizes_New_Click(object sender, EventArgs e)
        {
            New_Logikpruefung();
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so Escape closes the form even while a grid
        /// has focus.
        /// </summary>
        private void FormCheckViewer_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        #endregion

        #endregion


        #region Designer

        private IContainer components;

        /// <summary>
        /// Controls created in InitializeComponent; the methods above refer to grids, labels and
        /// buttons by these field names.
        /// </summary>
        private TabControl Tc_Viewer;
        private TabPage Tp_Data_Check;
        private GroupBox grp_Check_Differences;
        private DataGridView dgv_Check_Differences;
        private GroupBox grp_Check_Statistik;
        private Label Lbl_Check_Fehler_Sachkonten;
        private Label Lbl_HeaderError_Sachkonten;
        private GroupBox grp_Check_Results;
        private DataGridView dgv_Check_Results;
        private ToolStrip toolStrip2;
        private ToolStripButton ts_Check_New;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton ts_Btn_Check_Action;
        private TabPage Tp_Indicator;
        private GroupBox groupBox1;
        private Label Lbl_Indizes_Anlag;
        private Label Lbl_Indizes_Header_Anlag;
        private Label Lbl_Indizes_Ertrag;
        private Label Lbl_Indizes_Header_Ertrag;
        private Label Lbl_Indizes_Aufwand;
        private Label Lbl_Indizes_Kassen;
        private Label Lbl_Indizes_Header_Aufwand;
        private Label Lbl_Indizes_Header_Kassen;
        private GroupBox grp_Indizes_Results;
        private DataGridView dgv_Logik_Results;
        private ToolStrip toolStrip3;
        private ToolStripButton ts_Logik_New;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton ts_Btn_Logik_Action;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel Status_Lbl2_Mandant;
        private ToolStripStatusLabel Status_Lbl3_Mandant_Name;
        private ToolStripStatusLabel Status_Lbl4_Jahr;
        private ToolStripStatusLabel Status_Lbl5_Bereich;
        private GroupBox grp_Check_OrgId;
        private DataGridView dgv_Check_OrgId;
        private ToolStripStatusLabel Status_Lbl1_OrgId;
        private GroupBox grp_Indizes_OrgId;
        private DataGridView dgv_Logik_OrgId;
        private TabPage Tp_Mandanten;
        private GroupBox groupBox25;
        private DataGridView dgv_Mandantenstamm_OrgId;
        private TabPage Tp_Wirtschaftsjahre;
        private GroupBox groupBox26;
        private DataGridView dgv_Wirtschaftsjahre_OrgId;
        private DataGridView dgv_Mandantenstamm;
        private DataGridView dgv_Wirtschaftsjahre;

        /// <summary>
        /// Disposes the components container when disposing is true, then lets the base Form
        /// dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree, applies sizes, positions and texts from the form's resources by
        /// control name, and wires every event handler used above. Layout is suspended and the
        /// grids are held in BeginInit until all children are added, then resumed once at the end.
        /// The tabs are added in this order: master data, fiscal years, sum check, logic check.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(FormCheckViewer));
            Tc_Viewer = new TabControl();
            Tp_Mandanten = new TabPage();
            dgv_Mandantenstamm = new DataGridView();
            groupBox25 = new GroupBox();
            dgv_Mandantenstamm_OrgId = new DataGridView();
            Tp_Wirtschaftsjahre = new TabPage();
            dgv_Wirtschaftsjahre = new DataGridView();
            groupBox26 = new GroupBox();
            dgv_Wirtschaftsjahre_OrgId = new DataGridView();
            Tp_Data_Check = new TabPage();
            grp_Check_OrgId = new GroupBox();
            dgv_Check_OrgId = new DataGridView();
            grp_Check_Differences = new GroupBox();
            dgv_Check_Differences = new DataGridView();
            grp_Check_Statistik = new GroupBox();
            Lbl_Check_Fehler_Sachkonten = new Label();
            Lbl_HeaderError_Sachkonten = new Label();
            grp_Check_Results = new GroupBox();
            dgv_Check_Results = new DataGridView();
            toolStrip2 = new ToolStrip();
            ts_Check_New = new ToolStripButton();
            toolStripSeparator2 = new ToolStripSeparator();
            ts_Btn_Check_Action = new ToolStripButton();
            Tp_Indicator = new TabPage();
            grp_Indizes_OrgId = new GroupBox();
            dgv_Logik_OrgId = new DataGridView();
            groupBox1 = new GroupBox();
            Lbl_Indizes_Anlag = new Label();
            Lbl_Indizes_Header_Anlag = new Label();
            Lbl_Indizes_Ertrag = new Label();
            Lbl_Indizes_Header_Ertrag = new Label();
            Lbl_Indizes_Aufwand = new Label();
            Lbl_Indizes_Kassen = new Label();
            Lbl_Indizes_Header_Aufwand = new Label();
            Lbl_Indizes_Header_Kassen = new Label();
            grp_Indizes_Results = new GroupBox();
            dgv_Logik_Results = new DataGridView();
            toolStrip3 = new ToolStrip();
            ts_Logik_New = new ToolStripButton();
            toolStripSeparator5 = new ToolStripSeparator();
            ts_Btn_Logik_Action = new ToolStripButton();
            statusStrip1 = new StatusStrip();
            Status_Lbl1_OrgId = new ToolStripStatusLabel();
            Status_Lbl2_Mandant = new ToolStripStatusLabel();
            Status_Lbl3_Mandant_Name = new ToolStripStatusLabel();
            Status_Lbl4_Jahr = new ToolStripStatusLabel();
            Status_Lbl5_Bereich = new ToolStripStatusLabel();
            Tc_Viewer.SuspendLayout();
            Tp_Mandanten.SuspendLayout();
            ((ISupportInitialize)dgv_Mandantenstamm).BeginInit();
            groupBox25.SuspendLayout();
            ((ISupportInitialize)dgv_Mandantenstamm_OrgId).BeginInit();
            Tp_Wirtschaftsjahre.SuspendLayout();
            ((ISupportInitialize)dgv_Wirtschaftsjahre).BeginInit();
            groupBox26.SuspendLayout();
            ((ISupportInitialize)dgv_Wirtschaftsjahre_OrgId).BeginInit();
            Tp_Data_Check.SuspendLayout();
            grp_Check_OrgId.SuspendLayout();
            ((ISupportInitialize)dgv_Check_OrgId).BeginInit();
            grp_Check_Differences.SuspendLayout();
            ((ISupportInitialize)dgv_Check_Differences).BeginInit();
            grp_Check_Statistik.SuspendLayout();
            grp_Check_Results.SuspendLayout();
            ((ISupportInitialize)dgv_Check_Results).BeginInit();
            toolStrip2.SuspendLayout();
            Tp_Indicator.SuspendLayout();
            grp_Indizes_OrgId.SuspendLayout();
            ((ISupportInitialize)dgv_Logik_OrgId).BeginInit();
            groupBox1.SuspendLayout();
            grp_Indizes_Results.SuspendLayout();
            ((ISupportInitialize)dgv_Logik_Results).BeginInit();
            toolStrip3.SuspendLayout();
            statusStrip1.SuspendLayout();
            SuspendLayout();

            // Tc_Viewer
            Tc_Viewer.Controls.Add(Tp_Mandanten);
            Tc_Viewer.Controls.Add(Tp_Wirtschaftsjahre);
            Tc_Viewer.Controls.Add(Tp_Data_Check);
            Tc_Viewer.Controls.Add(Tp_Indicator);
            resources.ApplyResources(Tc_Viewer, "Tc_Viewer");
            Tc_Viewer.Name = "Tc_Viewer";
            Tc_Viewer.SelectedIndex = 0;
            Tc_Viewer.SelectedIndexChanged += Tc_Viewer_SelectedIndexChanged;

            // Tp_Mandanten
            Tp_Mandanten.BackColor = SystemColors.ButtonFace;
            Tp_Mandanten.Controls.Add(dgv_Mandantenstamm);
            Tp_Mandanten.Controls.Add(groupBox25);
            resources.ApplyResources(Tp_Mandanten, "Tp_Mandanten");
            Tp_Mandanten.Name = "Tp_Mandanten";

            // dgv_Mandantenstamm
            dgv_Mandantenstamm.BackgroundColor = SystemColors.ButtonFace;
            dgv_Mandantenstamm.BorderStyle = BorderStyle.None;
            dgv_Mandantenstamm.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(dgv_Mandantenstamm, "dgv_Mandantenstamm");
            dgv_Mandantenstamm.Name = "dgv_Mandantenstamm";

            // groupBox25
            groupBox25.Controls.Add(dgv_Mandantenstamm_OrgId);
            resources.ApplyResources(groupBox25, "groupBox25");
            groupBox25.Name = "groupBox25";
            groupBox25.TabStop = false;

            // dgv_Mandantenstamm_OrgId
            dgv_Mandantenstamm_OrgId.BackgroundColor = SystemColors.ButtonFace;
            dgv_Mandantenstamm_OrgId.BorderStyle = BorderStyle.None;
            dgv_Mandantenstamm_OrgId.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(dgv_Mandantenstamm_OrgId, "dgv_Mandantenstamm_OrgId");
            dgv_Mandantenstamm_OrgId.Name = "dgv_Mandantenstamm_OrgId";
            dgv_Mandantenstamm_OrgId.CellClick += dgv_Mandantenstamm_OrgId_CellClick;

            // Tp_Wirtschaftsjahre
            Tp_Wirtschaftsjahre.BackColor = SystemColors.ButtonFace;
            Tp_Wirtschaftsjahre.Controls.Add(dgv_Wirtschaftsjahre);
            Tp_Wirtschaftsjahre.Controls.Add(groupBox26);
            resources.ApplyResources(Tp_Wirtschaftsjahre, "Tp_Wirtschaftsjahre");
            Tp_Wirtschaftsjahre.Name = "Tp_Wirtschaftsjahre";

            // dgv_Wirtschaftsjahre
            dgv_Wirtschaftsjahre.BackgroundColor = SystemColors.ButtonFace;
            dgv_Wirtschaftsjahre.BorderStyle = BorderStyle.None;
            dgv_Wirtschaftsjahre.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(dgv_Wirtschaftsjahre, "dgv_Wirtschaftsjahre");
            dgv_Wirtschaftsjahre.Name = "dgv_Wirtschaftsjahre";

            // groupBox26
            groupBox26.Controls.Add(dgv_Wirtschaftsjahre_OrgId);
            resources.ApplyResources(groupBox26, "groupBox26");
            groupBox26.Name = "groupBox26";
            groupBox26.TabStop = false;

            // dgv_Wirtschaftsjahre_OrgId
            dgv_Wirtschaftsjahre_OrgId.BackgroundColor = SystemColors.ButtonFace;
            dgv_Wirtschaftsjahre_OrgId.BorderStyle = BorderStyle.None;
            dgv_Wirtschaftsjahre_OrgId.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(dgv_Wirtschaftsjahre_OrgId, "dgv_Wirtschaftsjahre_OrgId");
            dgv_Wirtschaftsjahre_OrgId.Name = "dgv_Wirtschaftsjahre_OrgId";
            dgv_Wirtschaftsjahre_OrgId.CellClick += dgv_Wirtschaftsjahre_OrgId_CellClick;

            // Tp_Data_Check
            Tp_Data_Check.BackColor = SystemColors.ButtonFace;
            Tp_Data_Check.Controls.Add(grp_Check_OrgId);
            Tp_Data_Check.Controls.Add(grp_Check_Differences);
            Tp_Data_Check.Controls.Add(grp_Check_Statistik);
            Tp_Data_Check.Controls.Add(grp_Check_Results);
            Tp_Data_Check.Controls.Add(toolStrip2);
            resources.ApplyResources(Tp_Data_Check, "Tp_Data_Check");
            Tp_Data_Check.Name = "Tp_Data_Check";

            // grp_Check_OrgId
            grp_Check_OrgId.Controls.Add(dgv_Check_OrgId);
            resources.ApplyResources(grp_Check_OrgId, "grp_Check_OrgId");
            grp_Check_OrgId.Name = "grp_Check_OrgId";
            grp_Check_OrgId.TabStop = false;

            // dgv_Check_OrgId
            dgv_Check_OrgId.BackgroundColor = SystemColors.ButtonFace;
            dgv_Check_OrgId.BorderStyle = BorderStyle.None;
            dgv_Check_OrgId.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(dgv_Check_OrgId, "dgv_Check_OrgId");
            dgv_Check_OrgId.Name = "dgv_Check_OrgId";
            dgv_Check_OrgId.CellClick += dgv_Check_OrgId_CellClick;

            // grp_Check_Differences
            grp_Check_Differences.Controls.Add(dgv_Check_Differences);
            resources.ApplyResources(grp_Check_Differences, "grp_Check_Differences");
            grp_Check_Differences.Name = "grp_Check_Differences";
            grp_Check_Differences.TabStop = false;

            // dgv_Check_Differences
            dgv_Check_Differences.BackgroundColor = SystemColors.ButtonFace;
            dgv_Check_Differences.BorderStyle = BorderStyle.None;
            dgv_Check_Differences.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(dgv_Check_Differences, "dgv_Check_Differences");
            dgv_Check_Differences.Name = "dgv_Check_Differences";

            // grp_Check_Statistik
            grp_Check_Statistik.Controls.Add(Lbl_Check_Fehler_Sachkonten);
            grp_Check_Statistik.Controls.Add(Lbl_HeaderError_Sachkonten);
            resources.ApplyResources(grp_Check_Statistik, "grp_Check_Statistik");
            grp_Check_Statistik.Name = "grp_Check_Statistik";
            grp_Check_Statistik.TabStop = false;

            // Lbl_Check_Fehler_Sachkonten
            resources.ApplyResources(Lbl_Check_Fehler_Sachkonten, "Lbl_Check_Fehler_Sachkonten");
            Lbl_Check_Fehler_Sachkonten.Name = "Lbl_Check_Fehler_Sachkonten";

            // Lbl_HeaderError_Sachkonten
            resources.ApplyResources(Lbl_HeaderError_Sachkonten, "Lbl_HeaderError_Sachkonten");
            Lbl_HeaderError_Sachkonten.Name = "Lbl_HeaderError_Sachkonten";

            // grp_Check_Results
            grp_Check_Results.Controls.Add(dgv_Check_Results);
            resources.ApplyResources(grp_Check_Results, "grp_Check_Results");
            grp_Check_Results.Name = "grp_Check_Results";
            grp_Check_Results.TabStop = false;

            // dgv_Check_Results
            dgv_Check_Results.BackgroundColor = SystemColors.ButtonFace;
            dgv_Check_Results.BorderStyle = BorderStyle.None;
            dgv_Check_Results.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(dgv_Check_Results, "dgv_Check_Results");
            dgv_Check_Results.Name = "dgv_Check_Results";
            dgv_Check_Results.CellClick += dgv_Check_Results_CellClick;
            dgv_Check_Results.CellFormatting += dgv_Check_Results_CellFormatting;

            // toolStrip2
            toolStrip2.Items.AddRange(new ToolStripItem[] { ts_Check_New, toolStripSeparator2, ts_Btn_Check_Action });
            resources.ApplyResources(toolStrip2, "toolStrip2");
            toolStrip2.Name = "toolStrip2";

            // ts_Check_New
            resources.ApplyResources(ts_Check_New, "ts_Check_New");
            ts_Check_New.Name = "ts_Check_New";
            ts_Check_New.Click += ts_Check_New_Click;

            // toolStripSeparator2
            toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(toolStripSeparator2, "toolStripSeparator2");

            // ts_Btn_Check_Action
            resources.ApplyResources(ts_Btn_Check_Action, "ts_Btn_Check_Action");
            ts_Btn_Check_Action.Name = "ts_Btn_Check_Action";
            ts_Btn_Check_Action.Click += ts_Check_Action_Click;

            // Tp_Indicator
            Tp_Indicator.BackColor = SystemColors.ButtonFace;
            Tp_Indicator.Controls.Add(grp_Indizes_OrgId);
            Tp_Indicator.Controls.Add(groupBox1);
            Tp_Indicator.Controls.Add(grp_Indizes_Results);
            Tp_Indicator.Controls.Add(toolStrip3);
            resources.ApplyResources(Tp_Indicator, "Tp_Indicator");
            Tp_Indicator.Name = "Tp_Indicator";

            // grp_Indizes_OrgId
            grp_Indizes_OrgId.Controls.Add(dgv_Logik_OrgId);
            resources.ApplyResources(grp_Indizes_OrgId, "grp_Indizes_OrgId");
            grp_Indizes_OrgId.Name = "grp_Indizes_OrgId";
            grp_Indizes_OrgId.TabStop = false;

            // dgv_Logik_OrgId
            dgv_Logik_OrgId.BackgroundColor = SystemColors.ButtonFace;
            dgv_Logik_OrgId.BorderStyle = BorderStyle.None;
            dgv_Logik_OrgId.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(dgv_Logik_OrgId, "dgv_Logik_OrgId");
            dgv_Logik_OrgId.Name = "dgv_Logik_OrgId";
            dgv_Logik_OrgId.CellClick += dgv_Indizes_OrgId_CellClick;

            // groupBox1
            groupBox1.Controls.Add(Lbl_Indizes_Anlag);
            groupBox1.Controls.Add(Lbl_Indizes_Header_Anlag);
            groupBox1.Controls.Add(Lbl_Indizes_Ertrag);
            groupBox1.Controls.Add(Lbl_Indizes_Header_Ertrag);
            groupBox1.Controls.Add(Lbl_Indizes_Aufwand);
            groupBox1.Controls.Add(Lbl_Indizes_Kassen);
            groupBox1.Controls.Add(Lbl_Indizes_Header_Aufwand);
            groupBox1.Controls.Add(Lbl_Indizes_Header_Kassen);
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;

            // Lbl_Indizes_Anlag
            resources.ApplyResources(Lbl_Indizes_Anlag, "Lbl_Indizes_Anlag");
            Lbl_Indizes_Anlag.Name = "Lbl_Indizes_Anlag";

            // Lbl_Indizes_Header_Anlag
            resources.ApplyResources(Lbl_Indizes_Header_Anlag, "Lbl_Indizes_Header_Anlag");
            Lbl_Indizes_Header_Anlag.Name = "Lbl_Indizes_Header_Anlag";

            // Lbl_Indizes_Ertrag
            resources.ApplyResources(Lbl_Indizes_Ertrag, "Lbl_Indizes_Ertrag");
            Lbl_Indizes_Ertrag.Name = "Lbl_Indizes_Ertrag";

            // Lbl_Indizes_Header_Ertrag
            resources.ApplyResources(Lbl_Indizes_Header_Ertrag, "Lbl_Indizes_Header_Ertrag");
            Lbl_Indizes_Header_Ertrag.Name = "Lbl_Indizes_Header_Ertrag";

            // Lbl_Indizes_Aufwand
            resources.ApplyResources(Lbl_Indizes_Aufwand, "Lbl_Indizes_Aufwand");
            Lbl_Indizes_Aufwand.Name = "Lbl_Indizes_Aufwand";

            // Lbl_Indizes_Kassen
            resources.ApplyResources(Lbl_Indizes_Kassen, "Lbl_Indizes_Kassen");
            Lbl_Indizes_Kassen.Name = "Lbl_Indizes_Kassen";

            // Lbl_Indizes_Header_Aufwand
            resources.ApplyResources(Lbl_Indizes_Header_Aufwand, "Lbl_Indizes_Header_Aufwand");
            Lbl_Indizes_Header_Aufwand.Name = "Lbl_Indizes_Header_Aufwand";

            // Lbl_Indizes_Header_Kassen
            resources.ApplyResources(Lbl_Indizes_Header_Kassen, "Lbl_Indizes_Header_Kassen");
            Lbl_Indizes_Header_Kassen.Name = "Lbl_Indizes_Header_Kassen";

            // grp_Indizes_Results
            grp_Indizes_Results.Controls.Add(dgv_Logik_Results);
            resources.ApplyResources(grp_Indizes_Results, "grp_Indizes_Results");
            grp_Indizes_Results.Name = "grp_Indizes_Results";
            grp_Indizes_Results.TabStop = false;

            // dgv_Logik_Results
            dgv_Logik_Results.BackgroundColor = SystemColors.ButtonFace;
            dgv_Logik_Results.BorderStyle = BorderStyle.None;
            dgv_Logik_Results.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(dgv_Logik_Results, "dgv_Logik_Results");
            dgv_Logik_Results.Name = "dgv_Logik_Results";
            dgv_Logik_Results.CellFormatting += dgv_Indizes_Results_CellFormatting;

            // toolStrip3
            toolStrip3.Items.AddRange(new ToolStripItem[] { ts_Logik_New, toolStripSeparator5, ts_Btn_Logik_Action });
            resources.ApplyResources(toolStrip3, "toolStrip3");
            toolStrip3.Name = "toolStrip3";

            // ts_Logik_New
            resources.ApplyResources(ts_Logik_New, "ts_Logik_New");
            ts_Logik_New.Name = "ts_Logik_New";
            ts_Logik_New.Click += ts_Indizes_New_Click;

            // toolStripSeparator5
            toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(toolStripSeparator5, "toolStripSeparator5");

            // ts_Btn_Logik_Action
            resources.ApplyResources(ts_Btn_Logik_Action, "ts_Btn_Logik_Action");
            ts_Btn_Logik_Action.Name = "ts_Btn_Logik_Action";
            ts_Btn_Logik_Action.Click += ts_Btn_Indizes_Action_Click;

            // statusStrip1
            statusStrip1.Items.AddRange(new ToolStripItem[] { Status_Lbl1_OrgId, Status_Lbl2_Mandant, Status_Lbl3_Mandant_Name, Status_Lbl4_Jahr, Status_Lbl5_Bereich });
            resources.ApplyResources(statusStrip1, "statusStrip1");
            statusStrip1.Name = "statusStrip1";

            // Status_Lbl1_OrgId
            resources.ApplyResources(Status_Lbl1_OrgId, "Status_Lbl1_OrgId");
            Status_Lbl1_OrgId.Name = "Status_Lbl1_OrgId";

            // Status_Lbl2_Mandant
            resources.ApplyResources(Status_Lbl2_Mandant, "Status_Lbl2_Mandant");
            Status_Lbl2_Mandant.Name = "Status_Lbl2_Mandant";

            // Status_Lbl3_Mandant_Name
            resources.ApplyResources(Status_Lbl3_Mandant_Name, "Status_Lbl3_Mandant_Name");
            Status_Lbl3_Mandant_Name.Margin = new Padding(50, 3, 0, 2);
            Status_Lbl3_Mandant_Name.Name = "Status_Lbl3_Mandant_Name";

            // Status_Lbl4_Jahr
            resources.ApplyResources(Status_Lbl4_Jahr, "Status_Lbl4_Jahr");
            Status_Lbl4_Jahr.Name = "Status_Lbl4_Jahr";

            // Status_Lbl5_Bereich
            Status_Lbl5_Bereich.Margin = new Padding(100, 3, 0, 2);
            Status_Lbl5_Bereich.Name = "Status_Lbl5_Bereich";
            resources.ApplyResources(Status_Lbl5_Bereich, "Status_Lbl5_Bereich");

            // FormCheckViewer
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(statusStrip1);
            Controls.Add(Tc_Viewer);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormCheckViewer";
            ShowIcon = false;
            KeyDown += FormCheckViewer_KeyDown;

            Tc_Viewer.ResumeLayout(false);
            Tp_Mandanten.ResumeLayout(false);
            ((ISupportInitialize)dgv_Mandantenstamm).EndInit();
            groupBox25.ResumeLayout(false);
            ((ISupportInitialize)dgv_Mandantenstamm_OrgId).EndInit();
            Tp_Wirtschaftsjahre.ResumeLayout(false);
            ((ISupportInitialize)dgv_Wirtschaftsjahre).EndInit();
            groupBox26.ResumeLayout(false);
            ((ISupportInitialize)dgv_Wirtschaftsjahre_OrgId).EndInit();
            Tp_Data_Check.ResumeLayout(false);
            Tp_Data_Check.PerformLayout();
            grp_Check_OrgId.ResumeLayout(false);
            ((ISupportInitialize)dgv_Check_OrgId).EndInit();
            grp_Check_Differences.ResumeLayout(false);
            ((ISupportInitialize)dgv_Check_Differences).EndInit();
            grp_Check_Statistik.ResumeLayout(false);
            grp_Check_Statistik.PerformLayout();
            grp_Check_Results.ResumeLayout(false);
            ((ISupportInitialize)dgv_Check_Results).EndInit();
            toolStrip2.ResumeLayout(false);
            toolStrip2.PerformLayout();
            Tp_Indicator.ResumeLayout(false);
            Tp_Indicator.PerformLayout();
            grp_Indizes_OrgId.ResumeLayout(false);
            ((ISupportInitialize)dgv_Logik_OrgId).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            grp_Indizes_Results.ResumeLayout(false);
            ((ISupportInitialize)dgv_Logik_Results).EndInit();
            toolStrip3.ResumeLayout(false);
            toolStrip3.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
