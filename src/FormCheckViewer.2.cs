/*
 * Windows Forms viewer that runs read-only checks and statistics against a SQL Server database for
 * one location (OrgIdName) at a time, spread over five tabs. Each tab has a location grid, and all
 * of them are filled once from the same GetWkDatenbank result. A cell click stores column 1 of the
 * clicked row in the shared OrgIdName property, and a toolbar button (or, on two tabs, the click
 * itself) starts that tab's run. Every run opens its own connection through Sql_Helper, walks
 * clients and fiscal years, gathers typed rows from WkMsSQL sums and counts, and binds them to a
 * grid styled by column position. The check, logic and statistics runs clear OrgIdName when they
 * complete, so a location must be picked again before the next run; progress goes to the status
 * strip, repainted with Application.DoEvents because all work runs on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TelroVo.DataCube.Parameter;

namespace TelroVo.DataCube
{
    /// <summary>
    /// The form that hosts the viewer. Its state lives in the control fields, the connection
    /// properties and OrgIdName, and every database operation runs synchronously on the UI thread.
    /// </summary>
    public class FormCheckViewer : Form
    {
        /// <summary>
        /// Container for designer-created components, released in Dispose only when it is not null.
        /// </summary>
        private IContainer components;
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
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton ts_Check_Excel;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton ts_Check_Info;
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
        private TabPage Tp_AlleDaten;
        private DataGridView dgv_Stat_AlleDaten;
        private GroupBox grp_Check_OrgId;
        private DataGridView dgv_Check_OrgId;
        private ToolStripStatusLabel Status_Lbl1_OrgId;
        private GroupBox groupBox5;
        private GroupBox groupBox4;
        private DataGridView dgv_AlleDaten_OrgId;
        private GroupBox grp_Indizes_OrgId;
        private DataGridView dgv_Logik_OrgId;
        private ToolStrip toolStrip4;
        private ToolStripButton Ts_Btn_AlleDaten_New;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton Ts_Btn_AlleDaten_Auswertung;
        private TabPage Tp_Mandanten;
        private GroupBox groupBox25;
        private DataGridView dgv_Mandantenstamm_OrgId;
        private TabPage Tp_Wirtschaftsjahre;
        private GroupBox groupBox26;
        private DataGridView dgv_Wirtschaftsjahre_OrgId;
        private DataGridView dgv_Mandantenstamm;
        private DataGridView dgv_Wirtschaftsjahre;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton ts_Btn_Logik_Excel;

        /// <summary>
        /// Connection settings that every query method hands to
        /// Sql_Helper.ErstelleVerbindung_Datenbank together with the out flag; they are assigned in
        /// the constructor.
        /// </summary>
        private string Database { get; set; }


        private string Password { get; set; }


        private string Server { get; set; }


        private string User { get; set; }


        /// <summary>
        /// The currently selected location, shared between the click handlers and the run methods.
        /// Click handlers set it from column 1 of a location grid, or from column 0 of a results
        /// row. The run methods refuse to start while it is null or empty and pass it as a filter
        /// to their queries. Runs, the New_* resets and tab switches set it back to empty.
        /// </summary>
        private string OrgIdName { get; set; }


        /// <summary>
        /// Year-start value of the fiscal year being processed. It is overwritten for each year row
        /// in Check_Data and Check_LogikPruefung and passed as raw text to the WkMsSQL sums. After
        /// a run it holds the last year visited, which is the oldest because years are sorted
        /// descending.
        /// </summary>
        private string JahrBeginn { get; set; }


        /// <summary>
        /// Background colours for normal and alternating rows. Every grid this form configures uses
        /// them, so all lists show the same white/beige banding.
        /// </summary>
        private Color Color1 = Color.White;


        private Color Color2 = Color.Beige;

        /// <summary>
        /// Stores the connection settings, blanks the counter and status labels, and disables both
        /// export buttons until there are results to export. Load_OrgId then runs the location
        /// query synchronously, so the constructor does not return until that query has finished or
        /// failed.
        /// </summary>
        public FormCheckViewer(string database, string server, string user, string password)
        {
            InitializeComponent();

            Database = database;
            Server = server;
            User = user;
            Password = password;

            statusStrip1.SizingGrip = false;

            // The error header stays hidden until KonfiguriereErgebnisGrid has a count to show
            // beside it.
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

            ts_Check_Excel.Enabled = false;
            ts_Btn_Logik_Excel.Enabled = false;

            // Fills all five location grids from one query. On a failed connection it returns
            // without binding anything, and the grids stay empty.
            Load_OrgId();

            try
            {
                // The continuation runs on a thread-pool thread after 50 ms, so the selection
                // clearing is marshalled back to the UI thread with Invoke. Bound grids show a
                // highlighted first row, which would look like a chosen location although
                // OrgIdName is still empty.
                System.Threading.Tasks.Task.Delay(50).ContinueWith(_ =>
                {
                    this.Invoke(new Action(() =>
                    {
                        dgv_Check_OrgId.ClearSelection();
                        dgv_Logik_OrgId.ClearSelection();
                        dgv_AlleDaten_OrgId.ClearSelection();
                        dgv_Mandantenstamm.ClearSelection();
                        dgv_Mandantenstamm_OrgId.ClearSelection();
                        dgv_Wirtschaftsjahre.ClearSelection();
                        dgv_Wirtschaftsjahre_OrgId.ClearSelection();
                    }));
                });
            }
            catch { }

            // Lets pending paint and layout messages run before the constructor returns.
            Application.DoEvents();
        }

        #region Check
        /// <summary>
        /// Balance check for the selected location. For each of the location's clients and each of
        /// that client's fiscal years, it asks WkMsSQL for the booking total of
        /// KontenblattSachkonten and the balance-list total of SaldenSachkonten, and adds one
        /// CheckVCheckData row per year. It also counts the years whose booking total is not zero.
        /// All queries share the one connection opened here, which is closed when the using block
        /// ends.
        /// </summary>
        private void Check_Data()
        {
            // Without a selected location it resets the tab with New_Check. That reset also
            // re-enables the start button and location grid that ts_Check_Action_Click disabled.
            if (string.IsNullOrEmpty(OrgIdName))
            {
                MessageBox.Show("Bitte wählen Sie eine Datenbank / Standort aus");
                New_Check();
                return;
            }

            try
            {
                // Counts fiscal-year rows, not clients: a client with three years whose booking
                // totals are all non-zero adds 3. Only Sum_Sachkonten is tested; the balance-list
                // total never changes the count.
                long errorCount = 0;

                using (SqlConnection cn = Sql_Helper.ErstelleVerbindung_Datenbank(Server, Database, User, Password, out bool conn))
                {
                    // A failed connection ends the run without a message from this method. The
                    // start button and location grid stay disabled until New_Check runs.
                    if (!conn) return;
                    Cursor.Current = Cursors.WaitCursor;
                    
                    var list = new List<CheckVCheckData>();
                    DataTable dt_Sachkonten = new DataTable();
                    using (SqlCommand cmd = new SqlCommand("Mandanten_HasFibu_OrgIdName", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@OrgIdName", OrgIdName);
                        using (SqlDataReader dr = cmd.ExecuteReader())
                        {
                            dt_Sachkonten.Load(dr);
                        }
                    }
                    // Sorting the DefaultView and copying it back with ToTable gives a table in
                    // MandantId order. Clients are therefore visited, and shown in the status bar,
                    // in that order.
                    dt_Sachkonten.DefaultView.Sort = "MandantId";
                    dt_Sachkonten = dt_Sachkonten.DefaultView.ToTable();
                    
                    foreach (DataRow r in dt_Sachkonten.Rows)
                    {
                        // Columns are read by position, so the procedure's column order must stay
                        // as assumed. Index 1 is compared with the selected location and 3 is the
                        // client id passed to the procedures. Index 4 is the client number and 9
                        // the display name, with 6 used when 9 is empty.
                        string org = r.ItemArray[1].ToString();

                        // The == comparison is ordinal and case-sensitive. Only rows whose column
                        // 1 equals OrgIdName exactly are checked; rows of other locations are
                        // skipped.
                        if (org == OrgIdName)
                        {
                            string man = r.ItemArray[3].ToString();
                            string mn = r.ItemArray[4].ToString();
                            string name = r.ItemArray[9].ToString();
                            
                            if (string.IsNullOrEmpty(name)) name = r.ItemArray[6].ToString();
                            
                            Status_Lbl1_OrgId.Text = org;
                            Status_Lbl2_Mandant.Text = man;
                            Status_Lbl3_Mandant_Name.Text = name;

                            // Repaints the status bar. The loop holds the UI thread, so without
                            // this the labels would show only the last client once the run ends.
                            Application.DoEvents();

                            DataTable JahresdatenList = new DataTable();
                            using (SqlCommand cmd = new SqlCommand("WjAnfang_KontenblattSachkonten_MandantId", cn))
                            {
                                cmd.CommandType = CommandType.StoredProcedure;
                                cmd.Parameters.AddWithValue("@MandantId", man);
                                using (SqlDataReader dr = cmd.ExecuteReader())
                                {
                                    JahresdatenList.Load(dr);
                                }
                            }
                            // Newest fiscal year first. LINQ OrderBy in KonfiguriereErgebnisGrid
                            // is stable, so within one client the grid keeps this newest-first
                            // order.
                            JahresdatenList.DefaultView.Sort = "WirtschaftsjahrAnfang DESC";
                            JahresdatenList = JahresdatenList.DefaultView.ToTable();
                            
                            foreach (DataRow rs in JahresdatenList.Rows)
                            {
                                // Column 0 of the procedure's result is the year start. It goes as
                                // text to the WkMsSQL sums, and is parsed with Convert.ToDateTime
                                // into a culture-formatted short date for Wj_Beginn. A value that
                                // does not parse as a date throws, and the whole run ends in the
                                // outer catch.
                                JahrBeginn = rs.ItemArray[0].ToString();

                                var result = new CheckVCheckData() { OrgIdName = org, Mandant = mn, MandantId = man, Name1 = name, Wj_Beginn = Convert.ToDateTime(JahrBeginn).ToShortDateString() };

                                Status_Lbl1_OrgId.Text = result.OrgIdName;
                                Status_Lbl4_Jahr.Text = result.Wj_Beginn;

                                Status_Lbl5_Bereich.Text = "Sachkonten";
                                Application.DoEvents();
                                // Each sum call gets the open connection plus the table,
                                // key-column and year-column names. A non-zero result counts as an
                                // error for this year.
                                result.Sum_Sachkonten = new WkMsSQL().Summe_Kontenblatt_OrgId(cn, result.MandantId, "KontenblattSachkonten", "MandantId", "WirtschaftsjahrAnfang", JahrBeginn, org);
                                if (result.Sum_Sachkonten != 0)
                                {
                                    errorCount++;
                                }

                                Status_Lbl5_Bereich.Text = "Salden Sachkonten";
                                Application.DoEvents();
                                result.Sum_Susa_Sach = new WkMsSQL().Summe_Saldenliste_OrgId(cn, result.MandantId, "SaldenSachkonten", "MandantId", "WirtschaftsjahrAnfang", JahrBeginn, org);
                                
                                list.Add(result);
                            }
                        }
                    }
                    
                    // An empty list makes the callee return at once, which leaves the previous
                    // results grid and the hidden error header as they were.
                    KonfiguriereErgebnisGrid(list, (int)errorCount);

                    Status_Lbl1_OrgId.Text = string.Empty;
                    Status_Lbl2_Mandant.Text = string.Empty;
                    Status_Lbl3_Mandant_Name.Text = string.Empty;
                    Status_Lbl4_Jahr.Text = string.Empty;
                    Status_Lbl5_Bereich.Text = string.Empty;
                    // Clearing OrgIdName forces a new location click before another run. A click
                    // on a results row sets it again for the differences view.
                    OrgIdName = string.Empty;

                    Cursor.Current = Cursors.Default;
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                // Shows and logs any exception, such as a procedure or date-parse failure, and
                // resets the cursor. The status labels and OrgIdName keep their current values on
                // this path.
                MessageBox.Show(ex.Message);
                ErrorLogger.Log("Fehler: ", ex);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Binds the year rows to the results grid and shows the error count. The list is re-sorted
        /// by location and then by client number parsed as Int64, so client 9 comes before 10
        /// instead of after it as text would. A client number that is not numeric throws
        /// FormatException into Check_Data's catch.
        /// </summary>
        private void KonfiguriereErgebnisGrid(List<CheckVCheckData> list, int fehlerAnzahl)
        {
            if (list == null || list.Count == 0) return;
            
            list = list.OrderBy(x => x.OrgIdName).ThenBy(y => Convert.ToInt64(y.Mandant)).ToList();

            dgv_Check_Results.DataSource = list;
            dgv_Check_Results.ReadOnly = true;
            dgv_Check_Results.AllowUserToAddRows = false;
            dgv_Check_Results.AllowUserToDeleteRows = false;
            dgv_Check_Results.ClearSelection();
            dgv_Check_Results.RowHeadersVisible = false;
            dgv_Check_Results.AllowUserToResizeRows = false;
            dgv_Check_Results.AllowUserToResizeColumns = false;
            dgv_Check_Results.RowsDefaultCellStyle.BackColor = Color1;
            dgv_Check_Results.AlternatingRowsDefaultCellStyle.BackColor = Color2;

            // Widths are set by column position, in the order the grid generates columns from
            // CheckVCheckData's properties. The array assumes at least seven columns.
            int[] widths = new[] { 200, 200, 100, 290, 80, 120, 120 };
            for (int i = 0; i < widths.Length; i++) dgv_Check_Results.Columns[i].Width = widths[i];

            // The amount columns 5 and 6 get group separators and two decimals, right-aligned. For
            // example, 1234.5 shows as 1,234.50 under an English culture.
            dgv_Check_Results.Columns[5].DefaultCellStyle.Format = "##,##0.00";
            dgv_Check_Results.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgv_Check_Results.Columns[6].DefaultCellStyle.Format = "##,##0.00";
            dgv_Check_Results.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            Lbl_HeaderError_Sachkonten.Visible = true;
            // Uses group separators and no decimals, so 1234 shows as 1,234 under an English
            // culture. The header and the count turn green and bold for zero errors, red and bold
            // otherwise.
            Lbl_Check_Fehler_Sachkonten.Text = fehlerAnzahl.ToString("#,##0");

            Color errorColor = fehlerAnzahl == 0 ? Color.ForestGreen : Color.Red;
            Lbl_HeaderError_Sachkonten.ForeColor = errorColor;
            Lbl_Check_Fehler_Sachkonten.ForeColor = errorColor;
            var bold = new Font(this.Font, FontStyle.Bold);
            Lbl_HeaderError_Sachkonten.Font = bold;
            Lbl_Check_Fehler_Sachkonten.Font = bold;
        }

        /// <summary>
        /// Per-account breakdown for one client and fiscal year, started by a click on a results
        /// row. Check_Differences_Mandant_Jahr returns the accounts, and for each one the booking
        /// total and the balance-list total are fetched and compared. Only accounts with a non-zero
        /// rounded difference become CheckVDiffData rows, each with its description read from
        /// SaldenSachkonten. OrgIdName must already hold the row's location, which the click
        /// handler sets.
        /// </summary>
        private void Check_Data_Differences(string CheckMandantId, string CheckMandant, string WjAnfang)
        {
            // Disabling the results group blocks further row clicks while Application.DoEvents
            // pumps messages inside the loop. Otherwise a second click could start a nested run on
            // the same grids.
            grp_Check_Results.Enabled = false;

            // A failing procedure or an account number that is not numeric is reported, and the
            // results grid is enabled again below.
            try
            {
                using (SqlConnection cn = Sql_Helper.ErstelleVerbindung_Datenbank(Server, Database, User, Password, out bool conn))
                {
                    // This early return has to re-enable the group itself because it skips the
                    // cleanup after the try block.
                    if (!conn) { grp_Check_Results.Enabled = true; return; }
                    Cursor.Current = Cursors.WaitCursor;
                    var list = new List<CheckVDiffData>();

                    var konten = new DataTable();
                    using (SqlCommand cmd = new SqlCommand("Check_Differences_Mandant_Jahr", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@MandantId", CheckMandantId);
                        cmd.Parameters.AddWithValue("@WirtschaftsjahrAnfang", WjAnfang);
                        using (SqlDataReader dr = cmd.ExecuteReader())
                        {
                            konten.Load(dr);
                        }
                    }

                    // Sorted as text here, so '100' precedes '20'. KonfiguriereDifferenzGrid
                    // re-sorts numerically before display.
                    konten.DefaultView.Sort = "KONTO ASC";
                    konten = konten.DefaultView.ToTable();

                    Status_Lbl2_Mandant.Text = CheckMandant;
                    Status_Lbl4_Jahr.Text = WjAnfang;

                    foreach (DataRow r in konten.Rows)
                    {
                        // Per-account try: a failure on one account is shown and logged, then the
                        // loop goes on with the next. The failing account does not appear in the
                        // list.
                        try
                        {
                            var result = new CheckVDiffData
                            {
                                OrgIdName = OrgIdName,
                                MandantId = CheckMandantId,
                                Mandant = CheckMandant,
                                Wj_Beginn = WjAnfang,
                                Konto = r.ItemArray[0].ToString()
                            };

                            Status_Lbl5_Bereich.Text = result.Konto;
                            Application.DoEvents();

                            // Application.DoEvents just before can let Windows restore the normal
                            // cursor, so the wait cursor is set again for each account.
                            Cursor.Current = Cursors.WaitCursor;
                            result.Sum_Buchung = new WkMsSQL().Summe_Konto_Kontenblatt(cn, "KontenblattSachkonten", CheckMandantId, WjAnfang, result.Konto, OrgIdName);
                            result.Sum_Susa_Sach = new WkMsSQL().Summe_Konto_Saldenliste(cn, "SaldenSachkonten", CheckMandantId, WjAnfang, result.Konto, OrgIdName);
                            // Difference is the balance-list total minus the booking total,
                            // rounded to two decimals so tiny remainders vanish. A difference of
                            // 0.004 rounds to 0.00 and the account is not listed; 150.25 minus
                            // 100.00 gives 50.25, which is kept with a positive sign.
                            result.Sum_Diff = Math.Round(result.Sum_Susa_Sach - result.Sum_Buchung, 2);

                            if (result.Sum_Diff != 0)
                            {
                                // The description is looked up only for accounts that will be
                                // listed, with all four keys passed as parameters. Null arguments
                                // become empty strings, because SqlClient treats a parameter with
                                // a null Value as not supplied.
                                using (SqlDataAdapter custAdap = new SqlDataAdapter("SELECT BEZEICHNUNG FROM SaldenSachkonten WHERE MandantId = @MandantId AND WirtschaftsjahrAnfang = @WirtschaftsjahrAnfang AND KONTO = @Konto AND OrgIdName = @OrgIdName", cn))
                                {
                                    custAdap.SelectCommand.Parameters.AddWithValue("@MandantId", (object)CheckMandantId ?? string.Empty);
                                    custAdap.SelectCommand.Parameters.AddWithValue("@WirtschaftsjahrAnfang", (object)WjAnfang ?? string.Empty);
                                    custAdap.SelectCommand.Parameters.AddWithValue("@Konto", (object)result.Konto ?? string.Empty);
                                    custAdap.SelectCommand.Parameters.AddWithValue("@OrgIdName", (object)OrgIdName ?? string.Empty);
                                    DataSet dS = new DataSet();
                                    custAdap.Fill(dS);
                                    // Takes the first column of the first row. When no
                                    // SaldenSachkonten row matches, Rows[0] throws and the inner
                                    // catch drops this account.
                                    result.Bezeichnung = dS.Tables[0].Rows[0].ItemArray[0].ToString();
                                }

                                list.Add(result);
                            }
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show(e.Message, "Hinweis");
                            ErrorLogger.Log("Fehler: ", e);
                            Cursor.Current = Cursors.Default;
                            Application.DoEvents();
                        }
                    }
                    // Called even for an empty list. The callee then returns at once, and the grid
                    // keeps the empty state the click handler left.
                    KonfiguriereDifferenzGrid(list);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Hinweis");
                ErrorLogger.Log("Fehler: ", ex);
            }

            // Runs after both success and failure. It clears the status labels this method wrote,
            // re-enables the results group and resets the cursor, while OrgIdName keeps the row's
            // location.
            Status_Lbl2_Mandant.Text = string.Empty;
            Status_Lbl3_Mandant_Name.Text = string.Empty;
            Status_Lbl4_Jahr.Text = string.Empty;
            Status_Lbl5_Bereich.Text = string.Empty;
            grp_Check_Results.Enabled = true;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Binds the differing accounts to the differences grid and formats them by position.
        /// </summary>
        private void KonfiguriereDifferenzGrid(List<CheckVDiffData> list)
        {
            if (list == null || list.Count == 0) return;

            // Numeric ordering puts account 800 before 1200, which the text sort in the caller had
            // reversed.
            list = list.OrderBy(k => Convert.ToInt64(k.Konto)).ToList();

            dgv_Check_Differences.DataSource = list;
            dgv_Check_Differences.ReadOnly = true;
            dgv_Check_Differences.AllowUserToAddRows = false;
            dgv_Check_Differences.AllowUserToDeleteRows = false;
            dgv_Check_Differences.ClearSelection();
            dgv_Check_Differences.RowHeadersVisible = false;
            dgv_Check_Differences.AllowUserToResizeRows = false;
            dgv_Check_Differences.AllowUserToResizeColumns = false;
            dgv_Check_Differences.RowsDefaultCellStyle.BackColor = Color1;
            dgv_Check_Differences.AlternatingRowsDefaultCellStyle.BackColor = Color2;

            // The six leading columns get fixed widths. Columns 6 to 8 are the amounts that
            // ts_Check_Excel_Click exports as difference, booking sum and balance-list sum; they
            // get the amount format, right alignment and width 120.
            int[] widths = new[] { 150, 140, 60, 80, 90, 230 };
            for (int i = 0; i < widths.Length; i++) dgv_Check_Differences.Columns[i].Width = widths[i];

            for (int i = 6; i <= 8; i++)
            {
                dgv_Check_Differences.Columns[i].DefaultCellStyle.Format = "##,##0.00";
                dgv_Check_Differences.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgv_Check_Differences.Columns[i].Width = 120;
            }
        }
        #endregion

        #region Logik
        /// <summary>
        /// Plausibility check of account-type balances for the selected location. For each client
        /// and fiscal year it asks WkMsSQL.Summe_Kontenarten_OrgId for the SaldenSachkonten sum of
        /// eight account types, and stores them in one CheckVIndicatorData row. Four sign rules are
        /// counted per year row: negative Anlagenkonto, Kassenkonto and Aufwandskonto sums, and a
        /// positive Ertragskonto sum. The other four types are only shown. Rows and counters go to
        /// KonfiguriereLogikPruefungGrid.
        /// </summary>
        private void Check_LogikPruefung()
        {
            // As in Check_Data, an empty selection resets the tab with New_Logikpruefung. That
            // reset re-enables the controls the start click disabled.
            if (string.IsNullOrEmpty(OrgIdName))
            {
                MessageBox.Show("Bitte wählen Sie eine Datenbank / Standort aus");
                New_Logikpruefung();
                return;
            }

            try
            {
                long errorCountAnlag = 0;
                long errorCountAufwand = 0;
                long errorCountErtrag = 0;
                long errorCountKassen = 0;

                var list = new List<CheckVIndicatorData>();
                using (SqlConnection cn = Sql_Helper.ErstelleVerbindung_Datenbank(Server, Database, User, Password, out bool conn))
                {
                    // A failed connection returns without clearing the status bar or re-enabling
                    // the start controls.
                    if (!conn) return;
                    
                    DataTable dt_Sachkonten = new DataTable();
                    using (SqlCommand cmd = new SqlCommand("Mandanten_HasFibu_OrgIdName", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@OrgIdName", OrgIdName);
                        using (SqlDataReader dr = cmd.ExecuteReader())
                        {
                            dt_Sachkonten.Load(dr);
                        }
                    }
                    dt_Sachkonten.DefaultView.Sort = "MandantId";
                    dt_Sachkonten = dt_Sachkonten.DefaultView.ToTable();

                    foreach (DataRow sk in dt_Sachkonten.Rows)
                    {
                        string orgIdName = sk.ItemArray[1].ToString();

                        if (orgIdName == OrgIdName)
                        {
                            string mn = sk.ItemArray[4].ToString();
                            string name = sk.ItemArray[9].ToString();
                            // The id passed to the year procedure is built from the location and
                            // the client number joined by an underscore. For example, location 'A'
                            // and number '12' give 'A_12'.
                            string mandantId = orgIdName + "_" + mn;

                            if (string.IsNullOrEmpty(name)) name = sk.ItemArray[6].ToString();

                            Status_Lbl1_OrgId.Text = orgIdName;
                            Status_Lbl2_Mandant.Text = mn;
                            Status_Lbl3_Mandant_Name.Text = name;

                            Application.DoEvents();

                            DataTable JahresdatenList = new DataTable();
                            using (SqlCommand cmd = new SqlCommand("WjAnfang_KontenblattSachkonten_MandantId", cn))
                            {
                                cmd.CommandType = CommandType.StoredProcedure;
                                cmd.Parameters.AddWithValue("@MandantId", mandantId);
                                // ExecuteReader needs an open connection, so the connection is
                                // opened here if it is not open yet.
                                if (cn.State != ConnectionState.Open) cn.Open();
                                using (SqlDataReader dr = cmd.ExecuteReader())
                                {
                                    JahresdatenList.Load(dr);
                                }
                            }
                            JahresdatenList.DefaultView.Sort = "WirtschaftsjahrAnfang DESC";
                            JahresdatenList = JahresdatenList.DefaultView.ToTable();

                            foreach (DataRow rs in JahresdatenList.Rows)
                            {
                                JahrBeginn = rs.ItemArray[0].ToString();

                                var result = new CheckVIndicatorData { OrgIdName = orgIdName, Mandant = mn, Name1 = name, Wj_Beginn = Convert.ToDateTime(JahrBeginn).ToShortDateString() };

                                // One variable carries each account-type name in turn, both to the
                                // status bar and as the type filter. The sums are keyed by the
                                // client number in column Mandant, not by the client id.
                                string batVon = "Bilanzeröffnungskonto";
                                Status_Lbl4_Jahr.Text = result.Wj_Beginn;

                                Status_Lbl5_Bereich.Text = batVon;
                                Application.DoEvents();
                                result.Bilanzeroeffnungskonto = new WkMsSQL().Summe_Kontenarten_OrgId(cn, result.Mandant, "SaldenSachkonten", "Mandant", "WirtschaftsjahrAnfang", JahrBeginn, batVon, orgIdName);

                                batVon = "Anlagenkonto";
                                Status_Lbl5_Bereich.Text = batVon;
                                Application.DoEvents();
                                result.Anlagenkonto = new WkMsSQL().Summe_Kontenarten_OrgId(cn, result.Mandant, "SaldenSachkonten", "Mandant", "WirtschaftsjahrAnfang", JahrBeginn, batVon, orgIdName);
                                // A year counts once for each rule it breaks. A year with a
                                // negative Anlagenkonto sum and a positive Ertragskonto sum raises
                                // both counters by one.
                                if (result.Anlagenkonto < 0) errorCountAnlag++;

                                batVon = "Kassenkonto";
                                Status_Lbl5_Bereich.Text = batVon;
                                Application.DoEvents();
                                result.Kassenkonto = new WkMsSQL().Summe_Kontenarten_OrgId(cn, result.Mandant, "SaldenSachkonten", "Mandant", "WirtschaftsjahrAnfang", JahrBeginn, batVon, orgIdName);
                                if (result.Kassenkonto < 0) errorCountKassen++;

                                batVon = "Finanzkonto";
                                Status_Lbl5_Bereich.Text = batVon;
                                Application.DoEvents();
                                result.Finanzkonto = new WkMsSQL().Summe_Kontenarten_OrgId(cn, result.Mandant, "SaldenSachkonten", "Mandant", "WirtschaftsjahrAnfang", JahrBeginn, batVon, orgIdName);

                                batVon = "Forderungskonto";
                                Status_Lbl5_Bereich.Text = batVon;
                                Application.DoEvents();
                                result.Forderungskonto = new WkMsSQL().Summe_Kontenarten_OrgId(cn, result.Mandant, "SaldenSachkonten", "Mandant", "WirtschaftsjahrAnfang", JahrBeginn, batVon, orgIdName);

                                batVon = "Verbindlichkeitskonto";
                                Status_Lbl5_Bereich.Text = batVon;
                                Application.DoEvents();
                                result.Verbindlichkeitskonto = new WkMsSQL().Summe_Kontenarten_OrgId(cn, result.Mandant, "SaldenSachkonten", "Mandant", "WirtschaftsjahrAnfang", JahrBeginn, batVon, orgIdName);

                                batVon = "Aufwandskonto";
                                Status_Lbl5_Bereich.Text = batVon;
                                Application.DoEvents();
                                result.Aufwandskonto = new WkMsSQL().Summe_Kontenarten_OrgId(cn, result.Mandant, "SaldenSachkonten", "Mandant", "WirtschaftsjahrAnfang", JahrBeginn, batVon, orgIdName);
                                if (result.Aufwandskonto < 0) errorCountAufwand++;

                                batVon = "Ertragskonto";
                                Status_Lbl5_Bereich.Text = batVon;
                                Application.DoEvents();
                                result.Ertragskonto = new WkMsSQL().Summe_Kontenarten_OrgId(cn, result.Mandant, "SaldenSachkonten", "Mandant", "WirtschaftsjahrAnfang", JahrBeginn, batVon, orgIdName);
                                // Income follows the opposite sign rule: any value above zero
                                // counts.
                                if (result.Ertragskonto > 0) errorCountErtrag++;

                                list.Add(result);
                            }
                        }
                    }
                }

                Cursor.Current = Cursors.WaitCursor;
                
                // The connection is already closed at this point; the grid needs only the
                // collected list and counters.
                KonfiguriereLogikPruefungGrid(list, errorCountAnlag, errorCountAufwand, errorCountErtrag, errorCountKassen);

                Status_Lbl1_OrgId.Text = string.Empty;
                Status_Lbl5_Bereich.Text = string.Empty;
                Status_Lbl4_Jahr.Text = string.Empty;
                Status_Lbl2_Mandant.Text = string.Empty;
                Status_Lbl3_Mandant_Name.Text = string.Empty;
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
        /// Binds the indicator rows, sorted by location and then by numeric client number; the sort
        /// is stable, so each client's years stay newest first. Columns 4 to 11, the eight
        /// account-type sums, get the amount format. Each counter goes to its label pair, and the
        /// export button is enabled.
        /// </summary>
        private void KonfiguriereLogikPruefungGrid(List<CheckVIndicatorData> list, long fehlerAnlag, long fehlerAufwand, long fehlerErtrag, long fehlerKassen)
        {
            if (list == null || list.Count == 0) return;
            
            list = list.OrderBy(x => x.OrgIdName).ThenBy(y => Convert.ToInt64(y.Mandant)).ToList();

            dgv_Logik_Results.DataSource = list;
            dgv_Logik_Results.ReadOnly = true;
            dgv_Logik_Results.AllowUserToAddRows = false;
            dgv_Logik_Results.AllowUserToDeleteRows = false;
            dgv_Logik_Results.ClearSelection();
            dgv_Logik_Results.RowHeadersVisible = false;
            dgv_Logik_Results.AllowUserToResizeRows = false;
            dgv_Logik_Results.AllowUserToResizeColumns = false;
            dgv_Logik_Results.RowsDefaultCellStyle.BackColor = Color1;
            dgv_Logik_Results.AlternatingRowsDefaultCellStyle.BackColor = Color2;
            
            // Twelve widths for columns 0 to 11, so the bound type must produce at least twelve
            // columns.
            int[] widths = new[] { 150, 60, 80, 70, 120, 80, 80, 90, 90, 110, 90, 90 };
            for (int i = 0; i < widths.Length; i++) dgv_Logik_Results.Columns[i].Width = widths[i];
            
            for (int i = 4; i <= 11; i++)
            {
                dgv_Logik_Results.Columns[i].DefaultCellStyle.Format = "##,##0.00";
                dgv_Logik_Results.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }

            ZeigeFehlerLogikPruefung(Lbl_Indizes_Header_Anlag, Lbl_Indizes_Anlag, fehlerAnlag);
            ZeigeFehlerLogikPruefung(Lbl_Indizes_Header_Aufwand, Lbl_Indizes_Aufwand, fehlerAufwand);
            ZeigeFehlerLogikPruefung(Lbl_Indizes_Header_Ertrag, Lbl_Indizes_Ertrag, fehlerErtrag);
            ZeigeFehlerLogikPruefung(Lbl_Indizes_Header_Kassen, Lbl_Indizes_Kassen, fehlerKassen);

            ts_Btn_Logik_Excel.Enabled = true;
        }

        /// <summary>
        /// Writes one counter into its value label and styles both labels in bold, green for zero
        /// and red for any other value. For example, a count of 3 shows as '3' in red.
        /// </summary>
        private void ZeigeFehlerLogikPruefung(Label headerLabel, Label valueLabel, long fehlerWert)
        {
            valueLabel.Text = fehlerWert.ToString("#,##0");
            Color anzeigeFarbe = fehlerWert == 0 ? Color.ForestGreen : Color.Red;
            var bold = new Font(this.Font, FontStyle.Bold);
            headerLabel.ForeColor = anzeigeFarbe;
            valueLabel.ForeColor = anzeigeFarbe;
            headerLabel.Font = bold;
            valueLabel.Font = bold;
        }
        #endregion

        #region OrgId
        /// <summary>
        /// Loads the location list with procedure GetWkDatenbank, newest Exportdatum first. It
        /// binds the same table to all five location grids and then configures them. Errors after
        /// the connection is made are shown in a message box.
        /// </summary>
        private void Load_OrgId()
        {
            using (SqlConnection cn = Sql_Helper.ErstelleVerbindung_Datenbank(Server, Database, User, Password, out bool conn))
            {
                if (!conn) return;
                
                try
                {
                    using (SqlCommand cmd = new SqlCommand("GetWkDatenbank", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        using (SqlDataReader dr = cmd.ExecuteReader())
                        {
                            var dt = new DataTable();
                            dt.Load(dr);
                            // The sort goes on the DefaultView rather than a copy. A grid bound to
                            // a DataTable displays the table's DefaultView, so every location grid
                            // shows this order.
                            dt.DefaultView.Sort = "Exportdatum DESC";
                            SetDataSources(dt);
                        }
                    }
                    OrgId_Grid_Steuerung();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Fehler beim Laden der OrgId-Daten: " + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// All five grids share one DataTable instance and so list the same locations.
        /// </summary>
        private void SetDataSources(DataTable dt)
        {
            dgv_Check_OrgId.DataSource = dt;
            dgv_Logik_OrgId.DataSource = dt;
            dgv_Mandantenstamm_OrgId.DataSource = dt;
            dgv_Wirtschaftsjahre_OrgId.DataSource = dt;
            dgv_AlleDaten_OrgId.DataSource = dt;
        }

        /// <summary>
        /// Reapplies the column setup to all location grids. It is called after loading and on
        /// every tab change.
        /// </summary>
        private void OrgId_Grid_Steuerung()
        {
            KonfiguriereGrid(dgv_Check_OrgId);
            KonfiguriereGrid(dgv_Logik_OrgId);
            KonfiguriereGrid(dgv_Mandantenstamm_OrgId);
            KonfiguriereGrid(dgv_Wirtschaftsjahre_OrgId);
            KonfiguriereGrid(dgv_AlleDaten_OrgId);
            Application.DoEvents();
        }

        /// <summary>
        /// Reduces a location grid to one visible, read-only, single-select column. Column 0 and
        /// every column from index 2 on are hidden. Column 1, the one each click handler copies
        /// into OrgIdName, is widened to 290. With fewer than two columns only the existing ones
        /// are touched.
        /// </summary>
        private void KonfiguriereGrid(DataGridView dgv)
        {
            dgv.ReadOnly = true;
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.MultiSelect = false;
            dgv.RowHeadersVisible = false;
            dgv.AllowUserToResizeRows = false;
            dgv.RowsDefaultCellStyle.BackColor = Color1;
            dgv.AlternatingRowsDefaultCellStyle.BackColor = Color2;

            if (dgv.Columns.Count > 0) dgv.Columns[0].Visible = false;
            if (dgv.Columns.Count > 1) dgv.Columns[1].Width = 290;
            for (int i = 2; i < dgv.Columns.Count; i++) dgv.Columns[i].Visible = false;
        }
        #endregion

        /// <summary>
        /// Shows all StammMandant rows of the selected location in the client-master grid, and is
        /// called straight from a click in that tab's location grid. The old data source is cleared
        /// first, so on a failed connection or query the grid stays empty.
        /// </summary>
        private void Get_Mandanten_OrgIds()
        {
            if (string.IsNullOrEmpty(OrgIdName))
            {
                MessageBox.Show("Bitte zuvor einen Standort auswählen.", "Statistik_Mandanten_OrgIds", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            dgv_Mandantenstamm.DataSource = null;

            using (SqlConnection cn = Sql_Helper.ErstelleVerbindung_Datenbank(Server, Database, User, Password, out bool conn))
            {
                if (!conn) return;
                try
                {
                    using (SqlDataAdapter cmd = new SqlDataAdapter("SELECT * FROM StammMandant WHERE OrgIdName = @OrgIdName", cn))
                    {
                        cmd.SelectCommand.Parameters.AddWithValue("@OrgIdName", OrgIdName);
                        using (new SqlCommandBuilder(cmd))
                        {
                            DataSet ds = new DataSet();
                            cmd.Fill(ds);
                            if (ds.Tables.Count > 0)
                            {
                                var dataTable = ds.Tables[0];
                                dgv_Mandantenstamm.ReadOnly = true;
                                dgv_Mandantenstamm.DataSource = dataTable;
                                dgv_Mandantenstamm.AllowUserToAddRows = false;
                                dgv_Mandantenstamm.AllowUserToDeleteRows = false;
                                dgv_Mandantenstamm.RowsDefaultCellStyle.BackColor = Color1;
                                dgv_Mandantenstamm.AlternatingRowsDefaultCellStyle.BackColor = Color2;

                                // Fixed widths apply only when at least two columns came back; any
                                // further columns keep their automatic width.
                                if (dataTable.Columns.Count > 1)
                                {
                                    dgv_Mandantenstamm.Columns[0].Width = 120;
                                    dgv_Mandantenstamm.Columns[1].Width = 100;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Statistik_Mandanten_OrgIds", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Same pattern for the Wirtschaftsjahre table: the selected location's rows are loaded
        /// into the fiscal-year grid, whose first columns (up to nine) get fixed widths.
        /// </summary>
        private void Get_Wirtschaftsjahre_OrgIds()
        {
            if (string.IsNullOrEmpty(OrgIdName))
            {
                MessageBox.Show("Bitte zuvor einen Standort auswählen.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            dgv_Wirtschaftsjahre.DataSource = null;

            using (SqlConnection cn = Sql_Helper.ErstelleVerbindung_Datenbank(Server, Database, User, Password, out bool conn))
            {
                if (!conn) return;
                try
                {
                    using (SqlDataAdapter cmd = new SqlDataAdapter("SELECT * FROM Wirtschaftsjahre WHERE OrgIdName = @OrgIdName", cn))
                    {
                        cmd.SelectCommand.Parameters.AddWithValue("@OrgIdName", OrgIdName);
                        using (new SqlCommandBuilder(cmd))
                        {
                            DataSet ds = new DataSet();
                            cmd.Fill(ds);
                            if (ds.Tables.Count > 0)
                            {
                                var dataTable = ds.Tables[0];
                                dgv_Wirtschaftsjahre.ReadOnly = true;
                                dgv_Wirtschaftsjahre.DataSource = dataTable;
                                dgv_Wirtschaftsjahre.AllowUserToAddRows = false;
                                dgv_Wirtschaftsjahre.AllowUserToDeleteRows = false;
                                dgv_Wirtschaftsjahre.RowsDefaultCellStyle.BackColor = Color1;
                                dgv_Wirtschaftsjahre.AlternatingRowsDefaultCellStyle.BackColor = Color2;

                                int[] widths = new[] { 120, 100, 120, 120, 220, 60, 120, 140, 140 };
                                // The loop stops at the shorter of the width list and the column
                                // count, so a result with fewer columns does not throw.
                                for (int i = 0; i < widths.Length && i < dgv_Wirtschaftsjahre.Columns.Count; i++)
                                {
                                    dgv_Wirtschaftsjahre.Columns[i].Width = widths[i];
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Get_Wirtschaftsjahre_OrgIds", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // After the error message, the fiscal-year tab page is removed from the tab
                    // control if it is still there, so the tab disappears.
                    if (Tc_Viewer.TabPages.Contains(Tp_Wirtschaftsjahre))
                    {
                        Tc_Viewer.TabPages.Remove(Tp_Wirtschaftsjahre);
                    }
                }
            }
        }

        /// <summary>
        /// Row-count statistics for the selected location. For each client returned by
        /// Mandanten_HasFibu_OrgIdName, it counts the rows of seventeen master, posting, balance
        /// and open-item tables for that client id through
        /// WkMsSQL.Count_Mandant_ValuesPerRows_Orgid. The counts are then summed into Gesamt.
        /// Unlike the two checks, it does not compare column 1 with OrgIdName, so every returned
        /// row is counted.
        /// </summary>
        private void Get_AlleDaten()
        {
            if (string.IsNullOrEmpty(OrgIdName))
            {
                MessageBox.Show("Bitte zuvor einen Standort auswählen.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            var list = new List<AllMandantAllYears>();

            // A failing query or a client number that is not numeric is reported, and the cursor is
            // set back below; the rows counted so far are not shown.
            try
            {
                using (SqlConnection cn = Sql_Helper.ErstelleVerbindung_Datenbank(Server, Database, User, Password, out bool conn))
                {
                    if (!conn) return;
                    // Sets the form's own Cursor property, which holds until the reset after the
                    // try block. The other runs use Cursor.Current instead.
                    Cursor = Cursors.WaitCursor;

                    DataTable Alle_Sachkonten = new DataTable();
                    using (SqlCommand cmd = new SqlCommand("Mandanten_HasFibu_OrgIdName", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@OrgIdName", OrgIdName);
                        using (SqlDataReader dr = cmd.ExecuteReader())
                        {
                            Alle_Sachkonten.Load(dr);
                        }
                        Alle_Sachkonten.DefaultView.Sort = "MandantId";
                        Alle_Sachkonten = Alle_Sachkonten.DefaultView.ToTable();
                    }

                    // Columns are read by position: 1 is the location and 3 the client id used for
                    // every count. Column 4, the client number, is converted to Int64, so a DBNull
                    // or non-numeric value throws.
                    foreach (DataRow r in Alle_Sachkonten.Rows)
                    {
                        var result = new AllMandantAllYears
                        {
                            OrgIdName = r[1].ToString(),
                            MandantId = r[3].ToString(),
                            Mandant = Convert.ToInt64(r[4])
                        };

                        // The year label is reused for the location and the area label for the
                        // client id, because this statistic has no year.
                        Status_Lbl4_Jahr.Text = OrgIdName;
                        Status_Lbl5_Bereich.Text = result.MandantId;

                        Application.DoEvents();

                        string source;

                        source = "StammDebitoren";
                        // Each count is a separate call with a new WkMsSQL instance on the same
                        // open connection; only the table name changes between calls.
                        result.Debitoren = new WkMsSQL().Count_Mandant_ValuesPerRows_Orgid(cn, result.MandantId, source);

                        source = "StammKreditoren";
                        result.Kreditoren = new WkMsSQL().Count_Mandant_ValuesPerRows_Orgid(cn, result.MandantId, source);

                        source = "StammSachkonten";
                        result.Sachkonten = new WkMsSQL().Count_Mandant_ValuesPerRows_Orgid(cn, result.MandantId, source);

                        source = "StammUnterkonten";
                        result.Uktos = new WkMsSQL().Count_Mandant_ValuesPerRows_Orgid(cn, result.MandantId, source);

                        source = "StammKost1";
                        result.Kost1 = new WkMsSQL().Count_Mandant_ValuesPerRows_Orgid(cn, result.MandantId, source);

                        source = "StammKost2";
                        result.Kost2 = new WkMsSQL().Count_Mandant_ValuesPerRows_Orgid(cn, result.MandantId, source);

                        source = "StammPersonal";
                        result.AN = new WkMsSQL().Count_Mandant_ValuesPerRows_Orgid(cn, result.MandantId, source);

                        source = "KontenblattSachkonten";
                        result.BuSach = new WkMsSQL().Count_Mandant_ValuesPerRows_Orgid(cn, result.MandantId, source);

                        source = "KontenblattDebitoren";
                        result.BuDeb = new WkMsSQL().Count_Mandant_ValuesPerRows_Orgid(cn, result.MandantId, source);

                        source = "KontenblattKreditoren";
                        result.BuKred = new WkMsSQL().Count_Mandant_ValuesPerRows_Orgid(cn, result.MandantId, source);

                        source = "SaldenDebitoren";
                        result.SusaDeb = new WkMsSQL().Count_Mandant_ValuesPerRows_Orgid(cn, result.MandantId, source);

                        source = "SaldenKreditoren";
                        result.SusaKred = new WkMsSQL().Count_Mandant_ValuesPerRows_Orgid(cn, result.MandantId, source);

                        source = "SaldenSachkonten";
                        result.SusaSach = new WkMsSQL().Count_Mandant_ValuesPerRows_Orgid(cn, result.MandantId, source);

                        source = "OffenePostenDebitoren";
                        result.OpDeb = new WkMsSQL().Count_Mandant_ValuesPerRows_Orgid(cn, result.MandantId, source);

                        source = "OffenePostenKreditoren";
                        result.OpKred = new WkMsSQL().Count_Mandant_ValuesPerRows_Orgid(cn, result.MandantId, source);

                        source = "AusgeziffertePostenDebitoren";
                        result.AusgDeb = new WkMsSQL().Count_Mandant_ValuesPerRows_Orgid(cn, result.MandantId, source);

                        source = "AusgeziffertePostenKreditoren";
                        result.AusgKred = new WkMsSQL().Count_Mandant_ValuesPerRows_Orgid(cn, result.MandantId, source);

                        // Total of all seventeen counts. For example, 120 debtors, 80 creditors
                        // and 300 general accounts with every other count zero give 500.
                        result.Gesamt = result.Debitoren + result.Kreditoren + result.Sachkonten + result.Uktos +
                                        result.BuDeb + result.BuKred + result.BuSach +
                                        result.SusaDeb + result.SusaKred + result.SusaSach +
                                        result.OpDeb + result.OpKred + result.AusgDeb + result.AusgKred +
                                        result.Kost1 + result.Kost2 + result.AN;

                        list.Add(result);
                    }
                }

                KonfiguriereStatistikGrid(list);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                ErrorLogger.Log("Fehler: ", ex);
            }

            // Runs after success and failure. It clears OrgIdName, the status labels and the
            // cursor, but does not re-enable Ts_Btn_AlleDaten_Auswertung, which New_AlleDaten
            // does.
            Status_Lbl4_Jahr.Text = string.Empty;
            Status_Lbl5_Bereich.Text = string.Empty;
            OrgIdName = string.Empty;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Binds the statistic rows, ordered by client number, and formats them by position.
        /// Columns 3 to 20 are counts with group separators at widths 80, 70 and 55. The indexes
        /// reach 20, so the bound type must yield at least 21 columns.
        /// </summary>
        private void KonfiguriereStatistikGrid(List<AllMandantAllYears> list)
        {
            if (list == null || list.Count == 0) return;
            
            list = list.OrderBy(x => Convert.ToInt64(x.Mandant)).ToList();

            dgv_Stat_AlleDaten.DataSource = list;
            dgv_Stat_AlleDaten.ReadOnly = true;
            dgv_Stat_AlleDaten.AllowUserToAddRows = false;
            dgv_Stat_AlleDaten.RowsDefaultCellStyle.BackColor = Color1;
            dgv_Stat_AlleDaten.AlternatingRowsDefaultCellStyle.BackColor = Color2;
            dgv_Stat_AlleDaten.Columns[0].Width = 120;
            dgv_Stat_AlleDaten.Columns[1].Width = 120;
            dgv_Stat_AlleDaten.Columns[2].Width = 60;
            // A frozen column keeps itself and every column to its left in view while the grid
            // scrolls sideways, so columns 0 to 2 stay visible.
            dgv_Stat_AlleDaten.Columns[2].Frozen = true;

            for (int i = 3; i <= 13; i++)
            {
                dgv_Stat_AlleDaten.Columns[i].DefaultCellStyle.Format = "#,##0";
                dgv_Stat_AlleDaten.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgv_Stat_AlleDaten.Columns[i].Width = 80;
            }

            for (int i = 14; i <= 17; i++)
            {
                dgv_Stat_AlleDaten.Columns[i].DefaultCellStyle.Format = "#,##0";
                dgv_Stat_AlleDaten.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgv_Stat_AlleDaten.Columns[i].Width = 70;
            }

            for (int i = 18; i <= 20; i++)
            {
                dgv_Stat_AlleDaten.Columns[i].DefaultCellStyle.Format = "#,##0";
                dgv_Stat_AlleDaten.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgv_Stat_AlleDaten.Columns[i].Width = 55;
            }
        }

        #region Reset
        /// <summary>
        /// Resets the check tab to its start state. It clears the status labels, the error counter,
        /// both result grids and OrgIdName, re-enables the start button and location grid, and
        /// disables export.
        /// </summary>
        private void New_Check()
        {
            Cursor.Current = Cursors.WaitCursor;
            Status_Lbl5_Bereich.Text = string.Empty;
            Status_Lbl4_Jahr.Text = string.Empty;
            Status_Lbl2_Mandant.Text = string.Empty;
            Status_Lbl3_Mandant_Name.Text = string.Empty;
            
            // Assigning default to ForeColor and null to Font returns the labels to the ambient
            // colour and font of their parent, undoing the bold green or red styling.
            Lbl_Check_Fehler_Sachkonten.ForeColor = default;
            Lbl_Check_Fehler_Sachkonten.Font = null;
            Lbl_HeaderError_Sachkonten.Visible = false;
            Lbl_HeaderError_Sachkonten.ForeColor = default;
            Lbl_HeaderError_Sachkonten.Font = null;
            Lbl_Check_Fehler_Sachkonten.Text = string.Empty;

            ts_Btn_Check_Action.Enabled = true;
            ts_Check_Excel.Enabled = false;
            grp_Check_OrgId.Enabled = true;

            dgv_Check_OrgId.ClearSelection();
            dgv_Check_Results.DataSource = null;
            dgv_Check_Differences.DataSource = null;
            OrgIdName = string.Empty;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Same reset for the logic tab. The eight counter labels lose their text, colour and bold
        /// font, the results grid is unbound, and the start controls are re-enabled with export
        /// disabled.
        /// </summary>
        private void New_Logikpruefung()
        {
            Cursor.Current = Cursors.WaitCursor;

            Lbl_Indizes_Anlag.Text = string.Empty;
            Lbl_Indizes_Aufwand.Text = string.Empty;
            Lbl_Indizes_Ertrag.Text = string.Empty;
            Lbl_Indizes_Kassen.Text = string.Empty;

            Lbl_Indizes_Aufwand.ForeColor = default; Lbl_Indizes_Aufwand.Font = null;
            Lbl_Indizes_Anlag.ForeColor = default; Lbl_Indizes_Anlag.Font = null;
            Lbl_Indizes_Ertrag.ForeColor = default; Lbl_Indizes_Ertrag.Font = null;
            Lbl_Indizes_Kassen.ForeColor = default; Lbl_Indizes_Kassen.Font = null;
            Lbl_Indizes_Header_Aufwand.ForeColor = default; Lbl_Indizes_Header_Aufwand.Font = null;
            Lbl_Indizes_Header_Anlag.ForeColor = default; Lbl_Indizes_Header_Anlag.Font = null;
            Lbl_Indizes_Header_Ertrag.ForeColor = default; Lbl_Indizes_Header_Ertrag.Font = null;
            Lbl_Indizes_Header_Kassen.ForeColor = default; Lbl_Indizes_Header_Kassen.Font = null;

            Status_Lbl5_Bereich.Text = string.Empty;
            Status_Lbl4_Jahr.Text = string.Empty;
            Status_Lbl2_Mandant.Text = string.Empty;
            Status_Lbl3_Mandant_Name.Text = string.Empty;

            ts_Btn_Logik_Action.Enabled = true;
            ts_Btn_Logik_Excel.Enabled = false;
            grp_Indizes_OrgId.Enabled = true;

            dgv_Logik_Results.DataSource = null;
            dgv_Logik_OrgId.ClearSelection();
            OrgIdName = string.Empty;
            Application.DoEvents();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Reset for the statistics tab. It re-enables the evaluation button that
        /// Ts_Btn_AlleDaten_Auswertung_Click disabled.
        /// </summary>
        private void New_AlleDaten()
        {
            dgv_Stat_AlleDaten.DataSource = null;
            dgv_AlleDaten_OrgId.ClearSelection();
            Ts_Btn_AlleDaten_Auswertung.Enabled = true;
            OrgIdName = string.Empty;
            Application.DoEvents();
        }
        #endregion

        #region Events
        /// <summary>
        /// Any cell of a data row selects the location, but the value taken is always from column
        /// 1, the only visible column. Header clicks have a row or column index of -1 and are
        /// ignored.
        /// </summary>
        private void dgv_Check_OrgId_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && dgv_Check_OrgId.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
            {
                OrgIdName = dgv_Check_OrgId.Rows[e.RowIndex].Cells[1].Value.ToString();
            }
        }

        private void dgv_Check_Results_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == 5 && e.Value != null && Convert.ToDouble(e.Value) != 0)
            {
                e.CellStyle.BackColor = Color.CornflowerBlue;
                e.CellStyle.ForeColor = Color.White;
            }

            if (e.ColumnIndex == 6 && e.Value != null)
            {
                double value = Convert.ToDouble(e.Value);
                if (value != 0)
                {
                    if (value > 0) { e.CellStyle.BackColor = Color.Red; e.CellStyle.ForeColor = Color.White; }
                    else { e.CellStyle.BackColor = Color.Blue; e.CellStyle.ForeColor = Color.White; }
                }
            }

            if (e.ColumnIndex == 7 && e.Value != null)
            {
                double value = Convert.ToDouble(e.Value);
                if (value != 0)
                {
                    if (value > 0) { e.CellStyle.BackColor = Color.Red; e.CellStyle.ForeColor = Color.White; }
                    else { e.CellStyle.BackColor = Color.Blue; e.CellStyle.ForeColor = Color.White; }
                }
            }

            if (e.ColumnIndex == 8 && e.Value != null && Convert.ToDouble(e.Value) != 0)
            {
                e.CellStyle.BackColor = Color.CornflowerBlue;
                e.CellStyle.ForeColor = Color.White;
            }
        }

        /// <summary>
        /// A click on a row whose column 5 is not zero opens that row's account differences. It
        /// enables export, clears the old differences, and restores OrgIdName from column 0;
        /// Check_Data cleared it, but Check_Data_Differences needs it for its queries. Columns 1, 2
        /// and 4 supply the client id, client number and year start. A row with zero in column 5
        /// just clears the differences and disables export.
        /// </summary>
        private void dgv_Check_Results_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && dgv_Check_Results.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
            {
                if (Convert.ToDouble(dgv_Check_Results.Rows[e.RowIndex].Cells[5].Value.ToString()) != 0)
                {
                    ts_Check_Excel.Enabled = true;
                    dgv_Check_Differences.DataSource = null;
                    OrgIdName = dgv_Check_Results.Rows[e.RowIndex].Cells[0].Value.ToString();
                    string MandantId = dgv_Check_Results.Rows[e.RowIndex].Cells[1].Value.ToString();
                    string Mandant = dgv_Check_Results.Rows[e.RowIndex].Cells[2].Value.ToString();
                    string Jahr = dgv_Check_Results.Rows[e.RowIndex].Cells[4].Value.ToString();
                    Check_Data_Differences(MandantId, Mandant, Jahr);
                }
                else
                {
                    ts_Check_Excel.Enabled = false;
                    dgv_Check_Differences.DataSource = null;
                }
            }
        }

        /// <summary>
        /// Same selection rule as on the check tab, applied to the logic tab's location grid.
        /// </summary>
        private void dgv_Indizes_OrgId_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && dgv_Logik_OrgId.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
            {
                OrgIdName = dgv_Logik_OrgId.Rows[e.RowIndex].Cells[1].Value.ToString();
            }
        }

        /// <summary>
        /// Following the export header's order, columns 5, 6, 10 and 11 are Anlagenkonto,
        /// Kassenkonto, Aufwandskonto and Ertragskonto. Red marks the same signs that
        /// Check_LogikPruefung counts. Columns 8 and 9 (Forderungskonto when negative,
        /// Verbindlichkeitskonto when positive) get a lighter steel blue and are not counted.
        /// </summary>
        private void dgv_Indizes_Results_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == 5 && e.Value != null && Convert.ToDouble(e.Value) < 0)
            {
                e.CellStyle.BackColor = Color.Red; e.CellStyle.ForeColor = Color.White;
            }

            if (e.ColumnIndex == 6 && e.Value != null && Convert.ToDouble(e.Value) < 0)
            {
                e.CellStyle.BackColor = Color.Red; e.CellStyle.ForeColor = Color.White;
            }

            if (e.ColumnIndex == 8 && e.Value != null && Convert.ToDouble(e.Value) < 0)
            {
                e.CellStyle.BackColor = Color.LightSteelBlue; e.CellStyle.ForeColor = Color.White;
            }

            if (e.ColumnIndex == 9 && e.Value != null && Convert.ToDouble(e.Value) > 0)
            {
                e.CellStyle.BackColor = Color.LightSteelBlue; e.CellStyle.ForeColor = Color.White;
            }

            if (e.ColumnIndex == 10 && e.Value != null && Convert.ToDouble(e.Value) < 0)
            {
                e.CellStyle.BackColor = Color.Red; e.CellStyle.ForeColor = Color.White;
            }

            if (e.ColumnIndex == 11 && e.Value != null && Convert.ToDouble(e.Value) > 0)
            {
                e.CellStyle.BackColor = Color.Red; e.CellStyle.ForeColor = Color.White;
            }
        }

        /// <summary>
        /// Selecting a location here also clears the previous statistic, so the grid never shows
        /// another location's numbers next to the new selection.
        /// </summary>
        private void dgv_AlleDaten_OrgId_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && dgv_AlleDaten_OrgId.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
            {
                OrgIdName = dgv_AlleDaten_OrgId.Rows[e.RowIndex].Cells[1].Value.ToString();
                dgv_Stat_AlleDaten.DataSource = null;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// On this tab the click itself runs the query; no toolbar button is involved.
        /// </summary>
        private void dgv_Mandantenstamm_OrgId_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && dgv_Mandantenstamm_OrgId.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
            {
                OrgIdName = dgv_Mandantenstamm_OrgId.Rows[e.RowIndex].Cells[1].Value.ToString();
                Application.DoEvents();
                Get_Mandanten_OrgIds();
            }
        }

        /// <summary>
        /// As on the client-master tab, the click loads the fiscal years of the chosen location at
        /// once.
        /// </summary>
        private void dgv_Wirtschaftsjahre_OrgId_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && dgv_Wirtschaftsjahre_OrgId.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
            {
                OrgIdName = dgv_Wirtschaftsjahre_OrgId.Rows[e.RowIndex].Cells[1].Value.ToString();
                Application.DoEvents();
                Get_Wirtschaftsjahre_OrgIds();
            }
        }

        /// <summary>
        /// Every tab change drops all selections and OrgIdName, so a location picked on one tab
        /// never carries over into a run on another. It then reapplies the column layout to the
        /// location grids.
        /// </summary>
        private void Tc_Viewer_SelectedIndexChanged(object sender, EventArgs e)
        {
            dgv_Check_OrgId.ClearSelection();
            dgv_Logik_OrgId.ClearSelection();
            dgv_AlleDaten_OrgId.ClearSelection();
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
        /// Locks the start button and location grid before the run, so neither can be used while
        /// DoEvents pumps clicks. Both stay locked after the run until New_Check.
        /// </summary>
        private void ts_Check_Action_Click(object sender, EventArgs e)
        {
            ts_Btn_Check_Action.Enabled = false;
            grp_Check_OrgId.Enabled = false;
            Check_Data();
        }

        private void ts_Check_Info_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Es werden nur Mandanten geprüft, die Buchungen haben.\r\n\r\n" +
                            "Sum_Sachkonten = Summe aller Beträge aller Sachkonten\r\n\r\n" +
                            "Sum_Susa_Sach = Summe aller Endsalden der Saldenliste Sachkonten",
                "Hinweise zur Prüfung", MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        /// <summary>
        /// Writes the differences grid to a semicolon-separated file under
        /// Documents\Datacube\Differenzen (SpecialFolder.Personal). The file is named after the
        /// client id in cell 1 and the year start in cell 3 of the first row. The header names the
        /// seven exported cells 2 to 8 in order. Values go through ToString, so amounts are
        /// unformatted and use the current culture's decimal separator.
        /// </summary>
        private void ts_Check_Excel_Click(object sender, EventArgs e)
        {
            var lines = new List<string>();
            string mandantId = dgv_Check_Differences.Rows[0].Cells[1].Value.ToString();
            string wjAnfang = dgv_Check_Differences.Rows[0].Cells[3].Value.ToString();
            string fileName = "Differenzen_" + mandantId + "_" + wjAnfang + ".csv";
            string basePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Datacube", "Differenzen");

            // CreateDirectory builds every missing level of the folder chain.
            if (!Directory.Exists(basePath)) Directory.CreateDirectory(basePath);

            try
            {
                lines.Add("Mandant;Wj_Beginn;Konto;Bezeichnung;Differenz;Summe_Buchungen;Summe_Saldenliste");

                for (int i = 0; i < dgv_Check_Differences.RowCount; i++)
                {
                    lines.Add(dgv_Check_Differences.Rows[i].Cells[2].Value.ToString() + ";" +
                              dgv_Check_Differences.Rows[i].Cells[3].Value.ToString() + ";" +
                              dgv_Check_Differences.Rows[i].Cells[4].Value.ToString() + ";" +
                              dgv_Check_Differences.Rows[i].Cells[5].Value.ToString() + ";" +
                              dgv_Check_Differences.Rows[i].Cells[6].Value.ToString() + ";" +
                              dgv_Check_Differences.Rows[i].Cells[7].Value.ToString() + ";" +
                              dgv_Check_Differences.Rows[i].Cells[8].Value.ToString());
                }
                // Encoding.Default is the system ANSI code page on .NET Framework and UTF-8 on
                // .NET Core and later. An existing file with the same name is overwritten.
                File.WriteAllLines(Path.Combine(basePath, fileName), lines.ToArray(), Encoding.Default);
                MessageBox.Show("Datei gespeichert unter\r\n\r\n" + Path.Combine(basePath, fileName), "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Speichern Differenzen", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Locks the logic tab's start button and location grid for the run; New_Logikpruefung
        /// unlocks them.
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
        /// Exports the logic results to the same folder as the differences export, in a file named
        /// after the location in cell 0 of the first row. Cells 1 to 11 are written under the
        /// header. Cell 0 is left out because all rows of a run share one location.
        /// </summary>
        private void ts_Btn_Logik_Excel_Click(object sender, EventArgs e)
        {
            var lines = new List<string>();
            string fileOrgIdName = dgv_Logik_Results.Rows[0].Cells[0].Value.ToString();
            string fileName = "LogikPruefung_" + fileOrgIdName + ".csv";
            string basePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Datacube", "Differenzen");

            if (!Directory.Exists(basePath)) Directory.CreateDirectory(basePath);

            try
            {
                lines.Add("Mandant;Name1;WjBeginn;Bilanzeroeffnungskonto;Anlagenkonto;Kassenkonto;Finanzkonto;Forderungskonto;Verbindlichkeitskonto;Aufwandskonto;Ertragskonto");

                for (int i = 0; i < dgv_Logik_Results.RowCount; i++)
                {
                    lines.Add(dgv_Logik_Results.Rows[i].Cells[1].Value.ToString() + ";" +
                              dgv_Logik_Results.Rows[i].Cells[2].Value.ToString() + ";" +
                              dgv_Logik_Results.Rows[i].Cells[3].Value.ToString() + ";" +
                              dgv_Logik_Results.Rows[i].Cells[4].Value.ToString() + ";" +
                              dgv_Logik_Results.Rows[i].Cells[5].Value.ToString() + ";" +
                              dgv_Logik_Results.Rows[i].Cells[6].Value.ToString() + ";" +
                              dgv_Logik_Results.Rows[i].Cells[7].Value.ToString() + ";" +
                              dgv_Logik_Results.Rows[i].Cells[8].Value.ToString() + ";" +
                              dgv_Logik_Results.Rows[i].Cells[9].Value.ToString() + ";" +
                              dgv_Logik_Results.Rows[i].Cells[10].Value.ToString() + ";" +
                              dgv_Logik_Results.Rows[i].Cells[11].Value.ToString());
                }
                File.WriteAllLines(Path.Combine(basePath, fileName), lines.ToArray(), Encoding.Default);
                MessageBox.Show("Datei gespeichert unter\r\n\r\n" + Path.Combine(basePath, fileName), "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Speichern Differenzen", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void Ts_Btn_AlleDaten_New_Click(object sender, EventArgs e)
        {
            New_AlleDaten();
        }

        /// <summary>
        /// The selection is checked before the button is disabled, so a missing location leaves the
        /// button enabled.
        /// </summary>
        private void Ts_Btn_AlleDaten_Auswertung_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(OrgIdName))
            {
                Ts_Btn_AlleDaten_Auswertung.Enabled = false;
                Get_AlleDaten();
            }
            else
            {
                MessageBox.Show("Bitte wählen Sie eine Datenbank / Standort aus");
            }
        }

        /// <summary>
        /// KeyPreview lets the form see key presses before the focused control, so Escape closes
        /// the form from anywhere.
        /// </summary>
        private void FormCheckViewer_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
        #endregion

        /// <summary>
        /// Standard dispose: releases the component container when disposing, then the form's own
        /// resources.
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
        /// Designer layout. It creates the tab control with the pages Mandanten, Wirtschaftsjahre,
        /// Data_Check, Indicator and AlleDaten in that order, and the status strip with its five
        /// labels. It also wires every click, formatting, tab-change and key handler used above.
        /// Positions, sizes and texts come from the form's resource file through ApplyResources,
        /// with layout suspended while controls are added. The window has a fixed border, no
        /// maximize or minimize box, and KeyPreview on.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormCheckViewer));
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
            toolStripSeparator4 = new ToolStripSeparator();
            ts_Check_Excel = new ToolStripButton();
            toolStripSeparator6 = new ToolStripSeparator();
            ts_Check_Info = new ToolStripButton();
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
            Tp_AlleDaten = new TabPage();
            toolStrip4 = new ToolStrip();
            Ts_Btn_AlleDaten_New = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            Ts_Btn_AlleDaten_Auswertung = new ToolStripButton();
            groupBox5 = new GroupBox();
            dgv_Stat_AlleDaten = new DataGridView();
            groupBox4 = new GroupBox();
            dgv_AlleDaten_OrgId = new DataGridView();
            statusStrip1 = new StatusStrip();
            Status_Lbl1_OrgId = new ToolStripStatusLabel();
            Status_Lbl2_Mandant = new ToolStripStatusLabel();
            Status_Lbl3_Mandant_Name = new ToolStripStatusLabel();
            Status_Lbl4_Jahr = new ToolStripStatusLabel();
            Status_Lbl5_Bereich = new ToolStripStatusLabel();
            toolStripSeparator3 = new ToolStripSeparator();
            ts_Btn_Logik_Excel = new ToolStripButton();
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
            Tp_AlleDaten.SuspendLayout();
            toolStrip4.SuspendLayout();
            groupBox5.SuspendLayout();
            ((ISupportInitialize)dgv_Stat_AlleDaten).BeginInit();
            groupBox4.SuspendLayout();
            ((ISupportInitialize)dgv_AlleDaten_OrgId).BeginInit();
            statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Tc_Viewer
            // 
            Tc_Viewer.Controls.Add(Tp_Mandanten);
            Tc_Viewer.Controls.Add(Tp_Wirtschaftsjahre);
            Tc_Viewer.Controls.Add(Tp_Data_Check);
            Tc_Viewer.Controls.Add(Tp_Indicator);
            Tc_Viewer.Controls.Add(Tp_AlleDaten);
            resources.ApplyResources(Tc_Viewer, "Tc_Viewer");
            Tc_Viewer.Name = "Tc_Viewer";
            Tc_Viewer.SelectedIndex = 0;
            Tc_Viewer.SelectedIndexChanged += new EventHandler(Tc_Viewer_SelectedIndexChanged);
            // 
            // Tp_Mandanten
            // 
            Tp_Mandanten.BackColor = SystemColors.ButtonFace;
            Tp_Mandanten.Controls.Add(dgv_Mandantenstamm);
            Tp_Mandanten.Controls.Add(groupBox25);
            resources.ApplyResources(Tp_Mandanten, "Tp_Mandanten");
            Tp_Mandanten.Name = "Tp_Mandanten";
            // 
            // dgv_Mandantenstamm
            // 
            dgv_Mandantenstamm.BackgroundColor = SystemColors.ButtonFace;
            dgv_Mandantenstamm.BorderStyle = BorderStyle.None;
            dgv_Mandantenstamm.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(dgv_Mandantenstamm, "dgv_Mandantenstamm");
            dgv_Mandantenstamm.Name = "dgv_Mandantenstamm";
            // 
            // groupBox25
            // 
            groupBox25.Controls.Add(dgv_Mandantenstamm_OrgId);
            resources.ApplyResources(groupBox25, "groupBox25");
            groupBox25.Name = "groupBox25";
            groupBox25.TabStop = false;
            // 
            // dgv_Mandantenstamm_OrgId
            // 
            dgv_Mandantenstamm_OrgId.BackgroundColor = SystemColors.ButtonFace;
            dgv_Mandantenstamm_OrgId.BorderStyle = BorderStyle.None;
            dgv_Mandantenstamm_OrgId.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(dgv_Mandantenstamm_OrgId, "dgv_Mandantenstamm_OrgId");
            dgv_Mandantenstamm_OrgId.Name = "dgv_Mandantenstamm_OrgId";
            dgv_Mandantenstamm_OrgId.CellClick += new DataGridViewCellEventHandler(dgv_Mandantenstamm_OrgId_CellClick);
            // 
            // Tp_Wirtschaftsjahre
            // 
            Tp_Wirtschaftsjahre.BackColor = SystemColors.ButtonFace;
            Tp_Wirtschaftsjahre.Controls.Add(dgv_Wirtschaftsjahre);
            Tp_Wirtschaftsjahre.Controls.Add(groupBox26);
            resources.ApplyResources(Tp_Wirtschaftsjahre, "Tp_Wirtschaftsjahre");
            Tp_Wirtschaftsjahre.Name = "Tp_Wirtschaftsjahre";
            // 
            // dgv_Wirtschaftsjahre
            // 
            dgv_Wirtschaftsjahre.BackgroundColor = SystemColors.ButtonFace;
            dgv_Wirtschaftsjahre.BorderStyle = BorderStyle.None;
            dgv_Wirtschaftsjahre.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(dgv_Wirtschaftsjahre, "dgv_Wirtschaftsjahre");
            dgv_Wirtschaftsjahre.Name = "dgv_Wirtschaftsjahre";
            // 
            // groupBox26
            // 
            groupBox26.Controls.Add(dgv_Wirtschaftsjahre_OrgId);
            resources.ApplyResources(groupBox26, "groupBox26");
            groupBox26.Name = "groupBox26";
            groupBox26.TabStop = false;
            // 
            // dgv_Wirtschaftsjahre_OrgId
            // 
            dgv_Wirtschaftsjahre_OrgId.BackgroundColor = SystemColors.ButtonFace;
            dgv_Wirtschaftsjahre_OrgId.BorderStyle = BorderStyle.None;
            dgv_Wirtschaftsjahre_OrgId.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(dgv_Wirtschaftsjahre_OrgId, "dgv_Wirtschaftsjahre_OrgId");
            dgv_Wirtschaftsjahre_OrgId.Name = "dgv_Wirtschaftsjahre_OrgId";
            dgv_Wirtschaftsjahre_OrgId.CellClick += new DataGridViewCellEventHandler(dgv_Wirtschaftsjahre_OrgId_CellClick);
            // 
            // Tp_Data_Check
            // 
            Tp_Data_Check.BackColor = SystemColors.ButtonFace;
            Tp_Data_Check.Controls.Add(grp_Check_OrgId);
            Tp_Data_Check.Controls.Add(grp_Check_Differences);
            Tp_Data_Check.Controls.Add(grp_Check_Statistik);
            Tp_Data_Check.Controls.Add(grp_Check_Results);
            Tp_Data_Check.Controls.Add(toolStrip2);
            resources.ApplyResources(Tp_Data_Check, "Tp_Data_Check");
            Tp_Data_Check.Name = "Tp_Data_Check";
            // 
            // grp_Check_OrgId
            // 
            grp_Check_OrgId.Controls.Add(dgv_Check_OrgId);
            resources.ApplyResources(grp_Check_OrgId, "grp_Check_OrgId");
            grp_Check_OrgId.Name = "grp_Check_OrgId";
            grp_Check_OrgId.TabStop = false;
            // 
            // dgv_Check_OrgId
            // 
            dgv_Check_OrgId.BackgroundColor = SystemColors.ButtonFace;
            dgv_Check_OrgId.BorderStyle = BorderStyle.None;
            dgv_Check_OrgId.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(dgv_Check_OrgId, "dgv_Check_OrgId");
            dgv_Check_OrgId.Name = "dgv_Check_OrgId";
            dgv_Check_OrgId.CellClick += new DataGridViewCellEventHandler(dgv_Check_OrgId_CellClick);
            // 
            // grp_Check_Differences
            // 
            grp_Check_Differences.Controls.Add(dgv_Check_Differences);
            resources.ApplyResources(grp_Check_Differences, "grp_Check_Differences");
            grp_Check_Differences.Name = "grp_Check_Differences";
            grp_Check_Differences.TabStop = false;
            // 
            // dgv_Check_Differences
            // 
            dgv_Check_Differences.BackgroundColor = SystemColors.ButtonFace;
            dgv_Check_Differences.BorderStyle = BorderStyle.None;
            dgv_Check_Differences.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(dgv_Check_Differences, "dgv_Check_Differences");
            dgv_Check_Differences.Name = "dgv_Check_Differences";
            // 
            // grp_Check_Statistik
            // 
            grp_Check_Statistik.Controls.Add(Lbl_Check_Fehler_Sachkonten);
            grp_Check_Statistik.Controls.Add(Lbl_HeaderError_Sachkonten);
            resources.ApplyResources(grp_Check_Statistik, "grp_Check_Statistik");
            grp_Check_Statistik.Name = "grp_Check_Statistik";
            grp_Check_Statistik.TabStop = false;
            // 
            // Lbl_Check_Fehler_Sachkonten
            // 
            resources.ApplyResources(Lbl_Check_Fehler_Sachkonten, "Lbl_Check_Fehler_Sachkonten");
            Lbl_Check_Fehler_Sachkonten.Name = "Lbl_Check_Fehler_Sachkonten";
            // 
            // Lbl_HeaderError_Sachkonten
            // 
            resources.ApplyResources(Lbl_HeaderError_Sachkonten, "Lbl_HeaderError_Sachkonten");
            Lbl_HeaderError_Sachkonten.Name = "Lbl_HeaderError_Sachkonten";
            // 
            // grp_Check_Results
            // 
            grp_Check_Results.Controls.Add(dgv_Check_Results);
            resources.ApplyResources(grp_Check_Results, "grp_Check_Results");
            grp_Check_Results.Name = "grp_Check_Results";
            grp_Check_Results.TabStop = false;
            // 
            // dgv_Check_Results
            // 
            dgv_Check_Results.BackgroundColor = SystemColors.ButtonFace;
            dgv_Check_Results.BorderStyle = BorderStyle.None;
            dgv_Check_Results.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(dgv_Check_Results, "dgv_Check_Results");
            dgv_Check_Results.Name = "dgv_Check_Results";
            dgv_Check_Results.CellClick += new DataGridViewCellEventHandler(dgv_Check_Results_CellClick);
            dgv_Check_Results.CellFormatting += new DataGridViewCellFormattingEventHandler(dgv_Check_Results_CellFormatting);
            // 
            // toolStrip2
            // 
            toolStrip2.Items.AddRange(new ToolStripItem[] { ts_Check_New, toolStripSeparator2, ts_Btn_Check_Action, toolStripSeparator4, ts_Check_Excel, toolStripSeparator6, ts_Check_Info });
            resources.ApplyResources(toolStrip2, "toolStrip2");
            toolStrip2.Name = "toolStrip2";
            // 
            // ts_Check_New
            // 
            resources.ApplyResources(ts_Check_New, "ts_Check_New");
            ts_Check_New.Name = "ts_Check_New";
            ts_Check_New.Click += new EventHandler(ts_Check_New_Click);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(toolStripSeparator2, "toolStripSeparator2");
            // 
            // ts_Btn_Check_Action
            // 
            resources.ApplyResources(ts_Btn_Check_Action, "ts_Btn_Check_Action");
            ts_Btn_Check_Action.Name = "ts_Btn_Check_Action";
            ts_Btn_Check_Action.Click += new EventHandler(ts_Check_Action_Click);
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(toolStripSeparator4, "toolStripSeparator4");
            // 
            // ts_Check_Excel
            // 
            resources.ApplyResources(ts_Check_Excel, "ts_Check_Excel");
            ts_Check_Excel.Name = "ts_Check_Excel";
            ts_Check_Excel.Click += new EventHandler(ts_Check_Excel_Click);
            // 
            // toolStripSeparator6
            // 
            toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(toolStripSeparator6, "toolStripSeparator6");
            // 
            // ts_Check_Info
            // 
            resources.ApplyResources(ts_Check_Info, "ts_Check_Info");
            ts_Check_Info.Name = "ts_Check_Info";
            ts_Check_Info.Click += new EventHandler(ts_Check_Info_Click);
            // 
            // Tp_Indicator
            // 
            Tp_Indicator.BackColor = SystemColors.ButtonFace;
            Tp_Indicator.Controls.Add(grp_Indizes_OrgId);
            Tp_Indicator.Controls.Add(groupBox1);
            Tp_Indicator.Controls.Add(grp_Indizes_Results);
            Tp_Indicator.Controls.Add(toolStrip3);
            resources.ApplyResources(Tp_Indicator, "Tp_Indicator");
            Tp_Indicator.Name = "Tp_Indicator";
            // 
            // grp_Indizes_OrgId
            // 
            grp_Indizes_OrgId.Controls.Add(dgv_Logik_OrgId);
            resources.ApplyResources(grp_Indizes_OrgId, "grp_Indizes_OrgId");
            grp_Indizes_OrgId.Name = "grp_Indizes_OrgId";
            grp_Indizes_OrgId.TabStop = false;
            // 
            // dgv_Logik_OrgId
            // 
            dgv_Logik_OrgId.BackgroundColor = SystemColors.ButtonFace;
            dgv_Logik_OrgId.BorderStyle = BorderStyle.None;
            dgv_Logik_OrgId.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(dgv_Logik_OrgId, "dgv_Logik_OrgId");
            dgv_Logik_OrgId.Name = "dgv_Logik_OrgId";
            dgv_Logik_OrgId.CellClick += new DataGridViewCellEventHandler(dgv_Indizes_OrgId_CellClick);
            // 
            // groupBox1
            // 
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
            // 
            // Lbl_Indizes_Anlag
            // 
            resources.ApplyResources(Lbl_Indizes_Anlag, "Lbl_Indizes_Anlag");
            Lbl_Indizes_Anlag.Name = "Lbl_Indizes_Anlag";
            // 
            // Lbl_Indizes_Header_Anlag
            // 
            resources.ApplyResources(Lbl_Indizes_Header_Anlag, "Lbl_Indizes_Header_Anlag");
            Lbl_Indizes_Header_Anlag.Name = "Lbl_Indizes_Header_Anlag";
            // 
            // Lbl_Indizes_Ertrag
            // 
            resources.ApplyResources(Lbl_Indizes_Ertrag, "Lbl_Indizes_Ertrag");
            Lbl_Indizes_Ertrag.Name = "Lbl_Indizes_Ertrag";
            // 
            // Lbl_Indizes_Header_Ertrag
            // 
            resources.ApplyResources(Lbl_Indizes_Header_Ertrag, "Lbl_Indizes_Header_Ertrag");
            Lbl_Indizes_Header_Ertrag.Name = "Lbl_Indizes_Header_Ertrag";
            // 
            // Lbl_Indizes_Aufwand
            // 
            resources.ApplyResources(Lbl_Indizes_Aufwand, "Lbl_Indizes_Aufwand");
            Lbl_Indizes_Aufwand.Name = "Lbl_Indizes_Aufwand";
            // 
            // Lbl_Indizes_Kassen
            // 
            resources.ApplyResources(Lbl_Indizes_Kassen, "Lbl_Indizes_Kassen");
            Lbl_Indizes_Kassen.Name = "Lbl_Indizes_Kassen";
            // 
            // Lbl_Indizes_Header_Aufwand
            // 
            resources.ApplyResources(Lbl_Indizes_Header_Aufwand, "Lbl_Indizes_Header_Aufwand");
            Lbl_Indizes_Header_Aufwand.Name = "Lbl_Indizes_Header_Aufwand";
            // 
            // Lbl_Indizes_Header_Kassen
            // 
            resources.ApplyResources(Lbl_Indizes_Header_Kassen, "Lbl_Indizes_Header_Kassen");
            Lbl_Indizes_Header_Kassen.Name = "Lbl_Indizes_Header_Kassen";
            // 
            // grp_Indizes_Results
            // 
            grp_Indizes_Results.Controls.Add(dgv_Logik_Results);
            resources.ApplyResources(grp_Indizes_Results, "grp_Indizes_Results");
            grp_Indizes_Results.Name = "grp_Indizes_Results";
            grp_Indizes_Results.TabStop = false;
            // 
            // dgv_Logik_Results
            // 
            dgv_Logik_Results.BackgroundColor = SystemColors.ButtonFace;
            dgv_Logik_Results.BorderStyle = BorderStyle.None;
            dgv_Logik_Results.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(dgv_Logik_Results, "dgv_Logik_Results");
            dgv_Logik_Results.Name = "dgv_Logik_Results";
            dgv_Logik_Results.CellFormatting += new DataGridViewCellFormattingEventHandler(dgv_Indizes_Results_CellFormatting);
            // 
            // toolStrip3
            // 
            toolStrip3.Items.AddRange(new ToolStripItem[] { ts_Logik_New, toolStripSeparator5, ts_Btn_Logik_Action, toolStripSeparator3, ts_Btn_Logik_Excel });
            resources.ApplyResources(toolStrip3, "toolStrip3");
            toolStrip3.Name = "toolStrip3";
            // 
            // ts_Logik_New
            // 
            resources.ApplyResources(ts_Logik_New, "ts_Logik_New");
            ts_Logik_New.Name = "ts_Logik_New";
            ts_Logik_New.Click += new EventHandler(ts_Indizes_New_Click);
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(toolStripSeparator5, "toolStripSeparator5");
            // 
            // ts_Btn_Logik_Action
            // 
            resources.ApplyResources(ts_Btn_Logik_Action, "ts_Btn_Logik_Action");
            ts_Btn_Logik_Action.Name = "ts_Btn_Logik_Action";
            ts_Btn_Logik_Action.Click += new EventHandler(ts_Btn_Indizes_Action_Click);
            // 
            // Tp_AlleDaten
            // 
            Tp_AlleDaten.BackColor = SystemColors.ButtonFace;
            Tp_AlleDaten.Controls.Add(toolStrip4);
            Tp_AlleDaten.Controls.Add(groupBox5);
            Tp_AlleDaten.Controls.Add(groupBox4);
            resources.ApplyResources(Tp_AlleDaten, "Tp_AlleDaten");
            Tp_AlleDaten.Name = "Tp_AlleDaten";
            // 
            // toolStrip4
            // 
            toolStrip4.Items.AddRange(new ToolStripItem[] { Ts_Btn_AlleDaten_New, toolStripSeparator1, Ts_Btn_AlleDaten_Auswertung });
            resources.ApplyResources(toolStrip4, "toolStrip4");
            toolStrip4.Name = "toolStrip4";
            // 
            // Ts_Btn_AlleDaten_New
            // 
            resources.ApplyResources(Ts_Btn_AlleDaten_New, "Ts_Btn_AlleDaten_New");
            Ts_Btn_AlleDaten_New.Name = "Ts_Btn_AlleDaten_New";
            Ts_Btn_AlleDaten_New.Click += new EventHandler(Ts_Btn_AlleDaten_New_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
            // 
            // Ts_Btn_AlleDaten_Auswertung
            // 
            resources.ApplyResources(Ts_Btn_AlleDaten_Auswertung, "Ts_Btn_AlleDaten_Auswertung");
            Ts_Btn_AlleDaten_Auswertung.Name = "Ts_Btn_AlleDaten_Auswertung";
            Ts_Btn_AlleDaten_Auswertung.Click += new EventHandler(Ts_Btn_AlleDaten_Auswertung_Click);
            // 
            // groupBox5
            // 
            groupBox5.Controls.Add(dgv_Stat_AlleDaten);
            resources.ApplyResources(groupBox5, "groupBox5");
            groupBox5.Name = "groupBox5";
            groupBox5.TabStop = false;
            // 
            // dgv_Stat_AlleDaten
            // 
            dgv_Stat_AlleDaten.BackgroundColor = SystemColors.ButtonFace;
            dgv_Stat_AlleDaten.BorderStyle = BorderStyle.None;
            dgv_Stat_AlleDaten.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(dgv_Stat_AlleDaten, "dgv_Stat_AlleDaten");
            dgv_Stat_AlleDaten.Name = "dgv_Stat_AlleDaten";
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(dgv_AlleDaten_OrgId);
            resources.ApplyResources(groupBox4, "groupBox4");
            groupBox4.Name = "groupBox4";
            groupBox4.TabStop = false;
            // 
            // dgv_AlleDaten_OrgId
            // 
            dgv_AlleDaten_OrgId.BackgroundColor = SystemColors.ButtonFace;
            dgv_AlleDaten_OrgId.BorderStyle = BorderStyle.None;
            dgv_AlleDaten_OrgId.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(dgv_AlleDaten_OrgId, "dgv_AlleDaten_OrgId");
            dgv_AlleDaten_OrgId.Name = "dgv_AlleDaten_OrgId";
            dgv_AlleDaten_OrgId.CellClick += new DataGridViewCellEventHandler(dgv_AlleDaten_OrgId_CellClick);
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new ToolStripItem[] { Status_Lbl1_OrgId, Status_Lbl2_Mandant, Status_Lbl3_Mandant_Name, Status_Lbl4_Jahr, Status_Lbl5_Bereich });
            resources.ApplyResources(statusStrip1, "statusStrip1");
            statusStrip1.Name = "statusStrip1";
            // 
            // Status_Lbl1_OrgId
            // 
            resources.ApplyResources(Status_Lbl1_OrgId, "Status_Lbl1_OrgId");
            Status_Lbl1_OrgId.Name = "Status_Lbl1_OrgId";
            // 
            // Status_Lbl2_Mandant
            // 
            resources.ApplyResources(Status_Lbl2_Mandant, "Status_Lbl2_Mandant");
            Status_Lbl2_Mandant.Name = "Status_Lbl2_Mandant";
            // 
            // Status_Lbl3_Mandant_Name
            // 
            resources.ApplyResources(Status_Lbl3_Mandant_Name, "Status_Lbl3_Mandant_Name");
            Status_Lbl3_Mandant_Name.Margin = new Padding(50, 3, 0, 2);
            Status_Lbl3_Mandant_Name.Name = "Status_Lbl3_Mandant_Name";
            // 
            // Status_Lbl4_Jahr
            // 
            resources.ApplyResources(Status_Lbl4_Jahr, "Status_Lbl4_Jahr");
            Status_Lbl4_Jahr.Name = "Status_Lbl4_Jahr";
            // 
            // Status_Lbl5_Bereich
            // 
            Status_Lbl5_Bereich.Margin = new Padding(100, 3, 0, 2);
            Status_Lbl5_Bereich.Name = "Status_Lbl5_Bereich";
            resources.ApplyResources(Status_Lbl5_Bereich, "Status_Lbl5_Bereich");
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(toolStripSeparator3, "toolStripSeparator3");
            // 
            // ts_Btn_Logik_Excel
            // 
            resources.ApplyResources(ts_Btn_Logik_Excel, "ts_Btn_Logik_Excel");
            ts_Btn_Logik_Excel.Name = "ts_Btn_Logik_Excel";
            ts_Btn_Logik_Excel.Click += new EventHandler(ts_Btn_Logik_Excel_Click);
            // 
            // FormCheckViewer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(statusStrip1);
            this.Controls.Add(Tc_Viewer);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCheckViewer";
            this.ShowIcon = false;
            this.KeyDown += new KeyEventHandler(FormCheckViewer_KeyDown);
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
            Tp_AlleDaten.ResumeLayout(false);
            Tp_AlleDaten.PerformLayout();
            toolStrip4.ResumeLayout(false);
            toolStrip4.PerformLayout();
            groupBox5.ResumeLayout(false);
            ((ISupportInitialize)dgv_Stat_AlleDaten).EndInit();
            groupBox4.ResumeLayout(false);
            ((ISupportInitialize)dgv_AlleDaten_OrgId).EndInit();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
