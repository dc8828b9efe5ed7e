/*
 * Shows a dialog that lists SQL Server instances returned by SqlDataSourceEnumerator after
 * checking the local "SQLBrowser" Windows service, and hands back the server the user picks. The
 * constructor builds the controls and then calls Server_Search. Server_Search branches on the
 * service status: Running enumerates at once, Stopped reports and closes, Paused calls Continue
 * and then enumerates, and any other state calls Start unless the service is already StartPending.
 * An empty result or an exception shows a message and goes through CloseDialog, which waits for
 * OnShown (via closeOnShown) while the form has no window handle yet. Grid clicks and cell entry
 * copy columns 0 and 1 into Server and Instance, and the OK button joins them into ServerName.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TelroVo.DataCube
{
    public class FormSqlServerSearch : Form
    {
        private IContainer components;

        /// <summary>
        /// Verwendete Schaltfläche mit Namen "Btn_Abbrechen"
        /// </summary>
        private Button Btn_Abbrechen;

        /// <summary>
        /// Verwendete Schaltfläche mit Namen "Btn_OK"
        /// </summary>
        private Button Btn_OK;

        /// <summary>
        /// Verwendete GroupBox mit Namen "grp_Server"
        /// </summary>
        private GroupBox grp_Server;

        /// <summary>
        /// Verwendete DataGridView mit Namen "dgv_Server"
        /// </summary>
        private DataGridView dgv_Server;

        /// <summary>
        /// Nimmt den gesuchten Servernamen entgegen.
        /// </summary>
        public String Server { get; set; }

        /// <summary>
        /// Nimmt die gesuchte Instanz entgegen.
        /// </summary>
        public String Instance { get; set; }

        /// <summary>
        /// Nimmt den zusammengesetzten Suchbegriff Server+Instanz entgegen.
        /// </summary>
        public String ServerName { get; set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public FormSqlServerSearch()
        {
            // InitializeComponent assigns its own title right after this, and Server_Search later
            // replaces the title with the service status line.
            Text = "SQL - Server suchen";

            InitializeComponent();
            // Makes Enter run Btn_OK_Click, which closes only after a grid row has filled Server.
            AcceptButton = Btn_OK;
            UiHelper.Aktualisieren();

            // Server_Search handles errors inside its own try block. Anything thrown outside it,
            // including from its catch block, lands here, and this path leaves the dialog open.
            try
            {
                // The search runs inside the constructor, before the dialog is shown. Enumeration
                // blocks the UI thread, and every error path closes the dialog through CloseDialog.
                Server_Search();
                AcceptButton = Btn_OK;
                UiHelper.Aktualisieren();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Durchsucht den Localhost nach vorhandenen SQL Servern und Instanzen
        /// </summary>
        private void Server_Search()
        {
            // This resets the form's own Cursor property. The wait cursor below is set through the
            // static Cursor.Current, which is a separate setting.
            Cursor = Cursors.Default;

            // Every comparison below reads Status from this controller. If the service cannot be
            // queried, the read throws and the catch at the end shows the diagnostics.
            System.ServiceProcess.ServiceController serviceController = new System.ServiceProcess.ServiceController("SQLBrowser", System.Environment.MachineName);
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The checks run in this order: Running, Stopped, Paused, then all remaining
                // states (StartPending, StopPending, ContinuePending, PausePending) in the final
                // else.
                if (serviceController.Status == System.ServiceProcess.ServiceControllerStatus.Running)
                {
                    // Status: Running
                    Text = "SQL Server-Browser - Status: " + serviceController.Status + " auf " + System.Environment.MachineName + " StartType: " + serviceController.StartType;

                    Cursor.Current = Cursors.WaitCursor;
                    UiHelper.Aktualisieren();

                    // GetDataSources blocks while it collects answers from the network. Its table
                    // has the columns ServerName, InstanceName, IsClustered and Version, so
                    // columns 0 and 1 are what the cell handlers read.
                    System.Data.DataTable SQL_ServerInstance = System.Data.Sql.SqlDataSourceEnumerator.Instance.GetDataSources();
                    // Zero rows counts as a failure: the user gets a message and the dialog is
                    // closed through CloseDialog.
                    if (SQL_ServerInstance.Rows.Count > 0)
                    {
                        dgv_Server.DataSource = SQL_ServerInstance;

                        // These width settings need the two leading columns, ServerName and
                        // InstanceName, that GetDataSources provides.
                        dgv_Server.Columns[0].Width = 160;
                        dgv_Server.Columns[1].Width = 150;
                        dgv_Server.ReadOnly = true;
                        dgv_Server.MultiSelect = false;

                        // Leaves no row highlighted, so nothing looks chosen. Server and Instance
                        // are filled only by CellClick or CellEnter.
                        dgv_Server.ClearSelection();
                        // Removes the blank new-row line at the bottom of the grid.
                        dgv_Server.AllowUserToAddRows = false;

                        Btn_OK.Focus();
                        Cursor.Current = Cursors.Default;
                    }
                    else
                    {
                        MessageBox.Show("Obwohl der Dienst läuft, konnte kein Servername identifiziert werden.", "SQL Server-Browser", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Cursor.Current = Cursors.Default;
                        CloseDialog();
                    }
                }
                else if (serviceController.Status == System.ServiceProcess.ServiceControllerStatus.Stopped)
                {
                    // Status: Stopped
                    Text = "SQL Server-Browser - Status: " + serviceController.Status + " auf " + System.Environment.MachineName + " StartType: " + serviceController.StartType;

                    UiHelper.Aktualisieren();

                    // In the Stopped state no start is attempted. The message lists the service
                    // values and asks the user to start the service or enter the name by hand.
                    MessageBox.Show("ServiceController.Status: " + serviceController.Status +
                                    "\r\nServiceController.MachineName: " + serviceController.MachineName +
                                    "\r\nEnvironment.MachineName: " + System.Environment.MachineName +
                                    "\r\nServiceController.StartType: " + serviceController.StartType +
                                    "\r\n\r\nBitte aktivieren und starten Sie den Dienst SQL Server-Browser in der Diensteverwaltung oder tragen den Namen des Servers manuell ein.", "SQL Server-Browser", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    Cursor.Current = Cursors.Default;
                    // When this runs during the constructor, CloseDialog only sets closeOnShown,
                    // and the form closes once it has been shown.
                    CloseDialog();
                }
                else if (serviceController.Status == System.ServiceProcess.ServiceControllerStatus.Paused)
                {
                    Text = "SQL Server-Browser - Status: " + serviceController.Status + " auf " + System.Environment.MachineName + " StartType: " + serviceController.StartType;
                    Cursor.Current = Cursors.WaitCursor;
                    UiHelper.Aktualisieren();
                    MessageBox.Show("ServiceController.Status: " + serviceController.Status +
                                    "\r\nServiceController.MachineName: " + serviceController.MachineName +
                                    "\r\nEnvironment.MachineName: " + System.Environment.MachineName +
                                    "\r\nServiceController.StartType: " + serviceController.StartType +
                                    "\r\n\r\nEs wird versucht den Dienst zu starten.", "SQL Server-Browser", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Continue sends the resume request and does not wait for the service to reach
                    // Running. Enumeration follows straight away.
                    serviceController.Continue();
                    System.Data.DataTable SQL_ServerInstance = System.Data.Sql.SqlDataSourceEnumerator.Instance.GetDataSources();
                    if (SQL_ServerInstance.Rows.Count > 0)
                    {
                        // The title here contains the literal word Running; Status is not read
                        // again at this point.
                        Text = "SQL Server-Browser - Status: Running" + " auf " + System.Environment.MachineName + " StartType: " + serviceController.StartType;
                        Cursor.Current = Cursors.WaitCursor;
                        UiHelper.Aktualisieren();

                        dgv_Server.DataSource = SQL_ServerInstance;
                        dgv_Server.Columns[0].Width = 160;
                        dgv_Server.Columns[1].Width = 150;
                        dgv_Server.ReadOnly = true;
                        dgv_Server.ClearSelection();
                        dgv_Server.AllowUserToAddRows = false;
                        Cursor.Current = Cursors.Default;
                    }
                    else
                    {
                        MessageBox.Show("Es wurde versucht, den Dienst zu starten, aber es konnte kein Servername identifiziert werden.", "SQL Server-Browser", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Cursor.Current = Cursors.Default;
                        CloseDialog();
                    }
                }
                else
                {
                    // alle anderen Zustände
                    Text = "SQL Server-Browser - Status: " + serviceController.Status + " auf " + System.Environment.MachineName + " StartType: " + serviceController.StartType;
                    Cursor.Current = Cursors.WaitCursor;
                    UiHelper.Aktualisieren();
                    // Inside this else the status is already none of Running, Stopped or Paused.
                    // So this test only tells StartPending apart from the other pending states.
                    if (serviceController.Status != System.ServiceProcess.ServiceControllerStatus.Running && serviceController.Status != System.ServiceProcess.ServiceControllerStatus.StartPending)
                    {
                        // Start only requests the start. If Start throws, the exception goes to
                        // the catch below, which shows diagnostics and closes the dialog.
                        serviceController.Start();
                        Text = "SQL Server-Browser - Status: " + serviceController.Status + " auf " + System.Environment.MachineName + " StartType: " + serviceController.StartType;
                        Cursor.Current = Cursors.WaitCursor;
                        UiHelper.Aktualisieren();

                        System.Data.DataTable SQL_ServerInstance = System.Data.Sql.SqlDataSourceEnumerator.Instance.GetDataSources();
                        if (SQL_ServerInstance.Rows.Count > 0)
                        {
                            dgv_Server.DataSource = SQL_ServerInstance;

                            dgv_Server.Columns[0].Width = 160;
                            dgv_Server.Columns[1].Width = 150;
                            dgv_Server.ReadOnly = true;

                            dgv_Server.ClearSelection();
                            dgv_Server.AllowUserToAddRows = false;
                            Cursor.Current = Cursors.Default;
                        }
                        else
                        {
                            MessageBox.Show("Es wurde versucht, den Dienst zu starten, aber es konnte kein Servername identifiziert werden.", "SQL Server-Browser", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Cursor.Current = Cursors.Default;
                            CloseDialog();
                        }
                    }
                    else
                    {
                        // StartPending: the service is already starting, so the code enumerates
                        // without calling Start.
                        Text = "SQL Server-Browser - Status: " + serviceController.Status + " auf " + System.Environment.MachineName + " StartType: " + serviceController.StartType;
                        Cursor.Current = Cursors.WaitCursor;
                        UiHelper.Aktualisieren();

                        System.Data.DataTable SQL_ServerInstance = System.Data.Sql.SqlDataSourceEnumerator.Instance.GetDataSources();
                        if (SQL_ServerInstance.Rows.Count > 0)
                        {
                            dgv_Server.DataSource = SQL_ServerInstance;

                            dgv_Server.Columns[0].Width = 160;
                            dgv_Server.Columns[1].Width = 150;
                            dgv_Server.ReadOnly = true;

                            dgv_Server.ClearSelection();
                            dgv_Server.AllowUserToAddRows = false;
                            Cursor.Current = Cursors.Default;
                        }
                        else
                        {
                            MessageBox.Show("Obwohl der Dienst läuft, konnte kein Servername identifiziert werden.", "SQL Server-Browser", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Cursor.Current = Cursors.Default;
                            CloseDialog();
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The error text combines the exception message with the service status, both
                // machine names and the start type.
                MessageBox.Show(ex.Message + "\r\n\r\nServiceController.Status: " + serviceController.Status + "\r\nServiceController.MachineName: " + serviceController.MachineName +
                                "\r\nEnvironment.MachineName: " + System.Environment.MachineName + "\r\nServiceController.StartType: " + serviceController.StartType +
                                "\r\n\r\nBitte aktivieren und starten Sie den Dienst SQL Server-Browser in der Diensteverwaltung oder tragen den Namen des Servers manuell ein.", "SQL Server-Browser", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Cursor.Current = Cursors.Default;
                CloseDialog();
            }
            // Runs after every branch, including the catch, so the wait cursor does not outlast
            // the search.
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Set only by CloseDialog when no handle exists yet, and read once in OnShown.
        /// </summary>
        private bool closeOnShown;

        /// <summary>
        /// Closes the form at once if it is already on screen, otherwise as soon as it is shown:
        /// Close before the window exists would dispose it, and the caller's ShowDialog would fail.
        /// </summary>
        private void CloseDialog()
        {
            // During the constructor, before the caller's ShowDialog, the form has no handle yet,
            // so the deferred branch applies.
            if (IsHandleCreated)
                Close();
            else
                closeOnShown = true;
        }

        /// <summary>
        /// Shown is raised once, after the form is first displayed. base.OnShown runs first so that
        /// Shown subscribers still get the event before the close.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (closeOnShown)
                Close();
        }

        /// <summary>
        /// Example: Server "HOST" with Instance "SQLEXPRESS" gives "HOST\SQLEXPRESS", and with an
        /// empty Instance it gives "HOST". No DialogResult is set, so ShowDialog returns Cancel
        /// here as well, and the choice is carried only by ServerName.
        /// </summary>
        private void Btn_OK_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Server))
            {
                if (string.IsNullOrEmpty(Instance))
                {
                    ServerName = Server;
                }
                else
                {
                    // The verbatim string @"\" is a single backslash, which separates the server
                    // from the instance.
                    ServerName = Server + @"\" + Instance;
                }

                Close();
            }
            else
            {
                // Reached when no row has been clicked or entered yet, so Server is still null or
                // empty.
                MessageBox.Show("Es wurde kein gültiger Server ausgewählt.");
            }
        }

        private void Btn_Abbrechen_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void dgv_Server_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells have index -1, so clicks on column or row headers are skipped. The
            // single & evaluates both tests, which for bools gives the same result as &&.
            if (e.RowIndex >= 0 & e.ColumnIndex >= 0)
            {
                // Only the clicked cell is checked for null, but both column 0 and column 1 are
                // read. A default instance has DBNull in InstanceName, and its ToString gives an
                // empty string, so Btn_OK_Click then uses the bare server name.
                if (dgv_Server.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                {
                    Server = dgv_Server.Rows[e.RowIndex].Cells[0].Value.ToString();
                    Instance = dgv_Server.Rows[e.RowIndex].Cells[1].Value.ToString();
                    Btn_OK.Focus();
                }
            }
        }

        /// <summary>
        /// Mirrors CellClick for changes of the current cell, so moving through the grid with the
        /// keyboard also updates Server and Instance.
        /// </summary>
        private void dgv_Server_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 & e.ColumnIndex >= 0)
            {
                if (dgv_Server.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                {
                    Server = dgv_Server.Rows[e.RowIndex].Cells[0].Value.ToString();
                    Instance = dgv_Server.Rows[e.RowIndex].Cells[1].Value.ToString();
                    Btn_OK.Focus();
                }
            }
        }

        /// <summary>
        /// KeyPreview, set in InitializeComponent, lets the form see keys before the focused
        /// control. Escape closes the dialog without touching ServerName.
        /// </summary>
        private void FormSqlServerSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// Releases components only on an explicit dispose, then lets the base Form release the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls, and wires the button clicks, CellClick, CellEnter and
        /// the form's KeyDown handler. Layout is suspended until every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            Btn_Abbrechen = new System.Windows.Forms.Button();
            Btn_OK = new System.Windows.Forms.Button();
            grp_Server = new System.Windows.Forms.GroupBox();
            dgv_Server = new System.Windows.Forms.DataGridView();
            grp_Server.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgv_Server).BeginInit();
            SuspendLayout();
            // 
            // Btn_Abbrechen
            // 
            Btn_Abbrechen.Location = new System.Drawing.Point(593, 48);
            Btn_Abbrechen.Name = "Btn_Abbrechen";
            Btn_Abbrechen.Size = new System.Drawing.Size(129, 23);
            Btn_Abbrechen.TabIndex = 5;
            Btn_Abbrechen.Text = "Abbrechen";
            Btn_Abbrechen.UseVisualStyleBackColor = true;
            Btn_Abbrechen.Click += Btn_Abbrechen_Click;
            // 
            // Btn_OK
            // 
            Btn_OK.Location = new System.Drawing.Point(593, 19);
            Btn_OK.Name = "Btn_OK";
            Btn_OK.Size = new System.Drawing.Size(129, 23);
            Btn_OK.TabIndex = 4;
            Btn_OK.Text = "Auswahl übernehmen";
            Btn_OK.UseVisualStyleBackColor = true;
            Btn_OK.Click += Btn_OK_Click;
            // 
            // grp_Server
            // 
            grp_Server.Controls.Add(dgv_Server);
            grp_Server.Location = new System.Drawing.Point(12, 12);
            grp_Server.Name = "grp_Server";
            grp_Server.Size = new System.Drawing.Size(571, 336);
            grp_Server.TabIndex = 3;
            grp_Server.TabStop = false;
            grp_Server.Text = "Server";
            // 
            // dgv_Server
            // 
            dgv_Server.BackgroundColor = System.Drawing.Color.White;
            dgv_Server.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgv_Server.Dock = System.Windows.Forms.DockStyle.Fill;
            dgv_Server.Location = new System.Drawing.Point(3, 16);
            dgv_Server.Name = "dgv_Server";
            dgv_Server.Size = new System.Drawing.Size(565, 317);
            dgv_Server.TabIndex = 0;
            dgv_Server.CellClick += dgv_Server_CellClick;
            dgv_Server.CellEnter += dgv_Server_CellEnter;
            // 
            // FormSqlServerSearch
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(728, 354);
            Controls.Add(Btn_Abbrechen);
            Controls.Add(Btn_OK);
            Controls.Add(grp_Server);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormSqlServerSearch";
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "SQL-Server suchen";
            KeyDown += FormSqlServerSearch_KeyDown;
            grp_Server.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgv_Server).EndInit();
            ResumeLayout(false);
        }
    }
}
