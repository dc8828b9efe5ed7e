/*
 * Lets the user pick a SQL Server instance found through the SQL Server Browser service on the
 * local machine. The constructor runs the search at once. The service status decides whether the
 * service is used as is, resumed or started before SqlDataSourceEnumerator lists the servers into
 * the grid. Clicking or entering a grid cell stores that row's server and instance in Server and
 * Instance. The OK button joins them into ServerName, which the caller reads after the dialog
 * closes. When the search finds nothing or fails, CloseDialog ends the form, deferring the close
 * to OnShown if the window does not exist yet.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Net.Sockets;
using System.Data.Sql;

namespace TelroVo.DataCube
{
    public partial class FormSqlServerSearch : Form
    {     
        /// <summary>
        /// Runs the whole search inside the constructor. By the time the caller shows the form, the
        /// grid is either filled or the form is marked to close on showing.
        /// </summary>
        public FormSqlServerSearch()
        {
            this.Text = "SQL - Server suchen";

            InitializeComponent();

            this.AcceptButton = this.Btn_OK;

            Application.DoEvents();


            // Server_Search handles errors inside its own try. This catch covers anything thrown
            // before that, such as creating the ServiceController, and only shows the message
            // without closing the form.
            try
            {
              Server_Search();

                // AcceptButton (Enter-Taste) wird auf den Button "Auswahl übernehmen aktiviert"
                this.AcceptButton = this.Btn_OK;
                Application.DoEvents();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Checks the SQLBrowser service on this machine and fills dgv_Server from
        /// SqlDataSourceEnumerator. Every path that ends without rows, including the catch, shows a
        /// message and calls CloseDialog.
        /// </summary>
        private void Server_Search()
        {
            this.Cursor = Cursors.Default;
            // Created before the try because the catch block reads svc again to report its status.
            ServiceController svc = new ServiceController("SQLBrowser", Environment.MachineName);

            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // Four cases by status: Running enumerates directly, Stopped only explains and
                // closes, Paused is resumed with Continue, and the pending states go through the
                // last branch.
                if (svc.Status == ServiceControllerStatus.Running)
                {
                    this.Text = "SQL Server-Browser - Status: " + svc.Status.ToString() + " auf " + Environment.MachineName + " StartType: " + svc.StartType.ToString();
                    Cursor.Current = Cursors.WaitCursor;
                    Application.DoEvents();

                    // GetDataSources blocks until it returns a DataTable with the columns
                    // ServerName, InstanceName, IsClustered and Version. Columns 0 and 1 are
                    // therefore the server and instance that the cell handlers read.
                    DataTable dataSources = SqlDataSourceEnumerator.Instance.GetDataSources();
                    if (dataSources.Rows.Count > 0)
                    {
                        dgv_Server.DataSource = dataSources;

                        // Only the first two columns get fixed widths; the others keep their
                        // default width.
                        this.dgv_Server.Columns[0].Width = 160;
                        this.dgv_Server.Columns[1].Width = 150;

                        this.dgv_Server.ReadOnly = true;
                        this.dgv_Server.MultiSelect = false;
                        this.dgv_Server.ClearSelection();
                        this.dgv_Server.AllowUserToAddRows = false;
                        this.Btn_OK.Focus();
                        Cursor.Current = Cursors.Default;
                    }
                    else
                    {
                        MessageBox.Show("Obwohl der Dienst läuft, konnte kein Servername identifiziert werden.", "SQL Server-Browser",
                                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        Cursor.Current = Cursors.Default;
                        CloseDialog();
                    }
                }
                else if (svc.Status == ServiceControllerStatus.Stopped)
                {
                    this.Text = "SQL Server-Browser - Status: " + svc.Status.ToString() + " auf " + Environment.MachineName + " StartType: " + svc.StartType.ToString();
                    Application.DoEvents();
                    // A stopped service is not started here. The user is told to start it or type
                    // the server name, and the dialog closes.
                    MessageBox.Show("ServiceController.Status: " + svc.Status.ToString() + "\r\n" +
                                    "ServiceController.MachineName: " + svc.MachineName + "\r\n" +
                                    "Environment.MachineName: " + Environment.MachineName + "\r\n" +
                                    "ServiceController.StartType: " + svc.StartType.ToString() + "\r\n\r\n" +
                                    "Bitte aktivieren und starten Sie den Dienst SQL Server-Browser in der Diensteverwaltung oder tragen den Namen des Servers manuell ein."
                                    , "SQL Server-Browser", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    Cursor.Current = Cursors.Default;
                    CloseDialog();
                }
                else if (svc.Status == ServiceControllerStatus.Paused)
                {
                    this.Text = "SQL Server-Browser - Status: " + svc.Status.ToString() + " auf " + Environment.MachineName + " StartType: " + svc.StartType.ToString();
                    Cursor.Current = Cursors.WaitCursor;
                    Application.DoEvents();
                    MessageBox.Show("ServiceController.Status: " + svc.Status.ToString() + "\r\n" +
                                    "ServiceController.MachineName: " + svc.MachineName + "\r\n" +
                                    "Environment.MachineName: " + Environment.MachineName + "\r\n" +
                                    "ServiceController.StartType: " + svc.StartType.ToString() + "\r\n\r\n" +
                                    "Es wird versucht den Dienst zu starten."
                                    , "SQL Server-Browser", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    // Continue returns once the request is sent, without waiting for the Running
                    // state. The enumeration follows immediately, and an empty table is handled by
                    // the else branch below.
                    svc.Continue(); 
		            DataTable dataSources = SqlDataSourceEnumerator.Instance.GetDataSources();

                    if (dataSources.Rows.Count > 0)
                    {
                        this.Text = "SQL Server-Browser - Status: Running auf " + Environment.MachineName + " StartType: " + svc.StartType.ToString();
                        Cursor.Current = Cursors.WaitCursor;
                        Application.DoEvents();

                        dgv_Server.DataSource = dataSources;

                        this.dgv_Server.Columns[0].Width = 160;
                        this.dgv_Server.Columns[1].Width = 150;

                        this.dgv_Server.ReadOnly = true;
                        this.dgv_Server.ClearSelection();
                        this.dgv_Server.AllowUserToAddRows = false;
                        Cursor.Current = Cursors.Default;
                    }
                    else
                    {
                        MessageBox.Show("Es wurde versucht, den Dienst zu starten, aber es konnte kein Servername identifiziert werden.", "SQL Server-Browser",
                                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        Cursor.Current = Cursors.Default;
                        CloseDialog();
                    }

                }
                else
                {
                    // Reached only for the pending states: StartPending, StopPending,
                    // ContinuePending and PausePending.
                    this.Text = "SQL Server-Browser - Status: " + svc.Status.ToString() + " auf " + Environment.MachineName + " StartType: " + svc.StartType.ToString();
                    Cursor.Current = Cursors.WaitCursor;
                    Application.DoEvents();
               
                    // Running cannot match inside this branch, so the test comes down to
                    // StartPending. That state goes straight to enumeration, while the three other
                    // pending states first call Start.
                    if (svc.Status != ServiceControllerStatus.Running && svc.Status != ServiceControllerStatus.StartPending)
                    {
                        svc.Start();
                        this.Text = "SQL Server-Browser - Status: " + svc.Status.ToString() + " auf " + Environment.MachineName + " StartType: " + svc.StartType.ToString();
                        Cursor.Current = Cursors.WaitCursor;
                        Application.DoEvents();

                        DataTable dataSources = SqlDataSourceEnumerator.Instance.GetDataSources();
                        if (dataSources.Rows.Count > 0)
                        {
                            dgv_Server.DataSource = dataSources;

                            this.dgv_Server.Columns[0].Width = 160;
                            this.dgv_Server.Columns[1].Width = 150;

                            this.dgv_Server.ReadOnly = true;
                            this.dgv_Server.ClearSelection();
                            this.dgv_Server.AllowUserToAddRows = false;
                            Cursor.Current = Cursors.Default;
                        }
                        else
                        {
                            MessageBox.Show("Es wurde versucht, den Dienst zu starten, aber es konnte kein Servername identifiziert werden.", "SQL Server-Browser",
                                            MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            Cursor.Current = Cursors.Default;
                            CloseDialog();
                        }
                        
                    }
                    else
                    {

                        this.Text = "SQL Server-Browser - Status: " + svc.Status.ToString() + " auf " + Environment.MachineName + " StartType: " + svc.StartType.ToString();
                        Cursor.Current = Cursors.WaitCursor;
                        Application.DoEvents();
               
			            DataTable dataSources = SqlDataSourceEnumerator.Instance.GetDataSources();

                        if (dataSources.Rows.Count > 0)
                        {
                            dgv_Server.DataSource = dataSources;

                            this.dgv_Server.Columns[0].Width = 160;
                            this.dgv_Server.Columns[1].Width = 150;

                            this.dgv_Server.ReadOnly = true;
                            this.dgv_Server.ClearSelection();
                            this.dgv_Server.AllowUserToAddRows = false;
                            Cursor.Current = Cursors.Default;
                        }
                        else
                        {
                            MessageBox.Show("Obwohl der Dienst läuft, konnte kein Servername identifiziert werden.", "SQL Server-Browser",
                                            MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            Cursor.Current = Cursors.Default;
                            CloseDialog();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Combines the exception text with the service's status, machine name and start
                // type, read again from svc. The dialog then closes like the other failure paths.
                MessageBox.Show(e.Message
                                + "\r\n\r\n" +
                                "ServiceController.Status: " + svc.Status.ToString() + "\r\n" +
                                "ServiceController.MachineName: " + svc.MachineName + "\r\n" +
                                "Environment.MachineName: " + Environment.MachineName + "\r\n" +
                                "ServiceController.StartType: " + svc.StartType.ToString() + "\r\n\r\n" +
                                "Bitte aktivieren und starten Sie den Dienst SQL Server-Browser in der Diensteverwaltung oder tragen den Namen des Servers manuell ein."
                                , "SQL Server-Browser", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                Cursor.Current = Cursors.Default;
                CloseDialog();
            }

            // Resets the cursor after every branch, including those that already did so.
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Set by CloseDialog when it runs before the window handle exists, as when called from the
        /// constructor. OnShown reads it to close right after the form first appears.
        /// </summary>
        private bool closeOnShown;

        /// <summary>
        /// Closes the form at once if it is already on screen, otherwise as soon as it is shown.
        /// </summary>
        private void CloseDialog()
        {
            if (this.IsHandleCreated)
                this.Close();
            else
                closeOnShown = true;
        }

        /// <summary>
        /// base.OnShown runs first so Shown handlers still fire. After that, a close requested
        /// earlier by CloseDialog is carried out, so a failed search dismisses the dialog on its
        /// first display.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (closeOnShown)
                this.Close();
        }


        #region Eigenschaften

        #region Datenstruktur
        /// <summary>
        /// Server and Instance hold the last row chosen in the grid. Instance comes from
        /// InstanceName, which DBNull.ToString turns into an empty string for a default instance.
        /// </summary>
        public string Server
        {
            get;
            set;
        }

        public string Instance
        {
            get;
            set;
        }

        /// <summary>
        /// Result for the caller, set only by Btn_OK_Click. Cancel, Escape and the failure paths
        /// close without touching it, so it stays null on a new form.
        /// </summary>
        public string ServerName
        {
            get;
            set;
        }
        #endregion

        #endregion

        #region EventHandler

        #region Button

        /// <summary>
        /// Example: Server SQL01 with an empty Instance gives ServerName SQL01; with Instance
        /// SQLEXPRESS it gives SQL01\SQLEXPRESS. Without a selected server the dialog stays open
        /// and shows a message.
        /// </summary>
        private void Btn_OK_Click(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(this.Server))
            {
                if (String.IsNullOrEmpty(this.Instance))
                {
                    this.ServerName = Server;
                }
                else
                {
                    this.ServerName = Server + "\\" + Instance;
                }
                this.Close();
            }
            else
            {
                MessageBox.Show("Es wurde kein gültiger Server ausgewählt.");
            }           

        }

        private void Btn_Abbrechen_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion
        #region Datenbankanbindung- DataGridView

        /// <summary>
        /// A row or column index of -1 means a header cell, so header clicks are ignored. A click
        /// in any cell takes that row's columns 0 and 1, whichever column was clicked.
        /// </summary>
        private void dgv_Server_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >=0 & e.ColumnIndex >= 0)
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
        /// CellEnter also fires when the current cell moves by keyboard, so arrow keys update
        /// Server and Instance the same way a click does.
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


        #endregion

        #region Form

        /// <summary>
        /// KeyPreview is true in the designer, so Escape reaches the form even while the grid has
        /// focus. It closes the form like Abbrechen, leaving ServerName unset.
        /// </summary>
        private void FormSqlServerSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        #endregion

        #endregion
    }
}
