/*
 * Login dialog that takes SQL Server credentials, tests a connection through Sql_Helper and then
 * opens the main window modally from inside that test. The constructor fills the text boxes from
 * the passed values. The search button fills a grid from Sql_Helper.ListDatabases and widens the
 * form to show it, and a click on a row copies its name into the disabled database box. OK needs a
 * non-empty user. It then runs the login procedure, which sets loginErfolgreich only after the
 * main window has closed, so that OK can close this dialog as well.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TelroVo.DataCube.Parameter;

namespace TelroVo.DataCube
{
    public partial class Form_BBS_Login : Form
    {
        private Faktoren faktoren;
        private bool loginErfolgreich;

        private string database { get; set; }
        private string password { get; set; }
        private string server { get; set; }
        private string user { get; set; }

        private Color Color1 = Color.White;
        private Color Color2 = Color.Beige;

        /// <summary>
        /// OK connects and keeps this dialog open until the main window closes. Windows
        /// authentication needs no extra handling: the connection uses it when login and password
        /// are empty, as Sql_Helper.VerwendeWindowsAuth decides.
        /// </summary>
        public Form_BBS_Login(Faktoren faktoren, string _database, string _server, string _user, string _password, bool _windowsAuth = false)
        {
            // The field holds a new Faktoren built from the caller's, and that instance is what
            // the main window receives.
            this.faktoren = new Faktoren(faktoren);

            // Must run before the text boxes below are filled, because it creates them.
            InitializeComponent();

            database = _database;
            password = _password;
            server = _server;
            user = _user;

            // Enter in any text box triggers OK.
            AcceptButton = Btn_BBS_Ok;

            Txt_Sql_Datenbank.Text = database;
            Txt_Sql_Password.Text = password;
            Txt_Sql_Server.Text = server;
            Txt_Sql_User.Text = user;

            // A width of 410 cuts the form off before the database group, which starts at client x
            // 401. The search button widens it to 642 to reveal the group.
            Size = new Size(410, 243);
            CenterToScreen();
        }

        private void Auslesen_Datenbanken()
        {
            // On a null or empty list the grid keeps its previous content, but the search handler
            // still widens the form.
            if (Sql_Helper.ListDatabases != null && Sql_Helper.ListDatabases.Count > 0)
            {
                dgv_Datenbanken.DataSource = Sql_Helper.ListDatabases;
                // The grid is 211 wide and only the first column stays visible, so cell clicks
                // effectively land in column 0, which is the value copied.
                dgv_Datenbanken.Columns[0].Width = 190;

                for (int i = 1; i < dgv_Datenbanken.ColumnCount; i++)
                {
                    dgv_Datenbanken.Columns[i].Visible = false;
                }

                dgv_Datenbanken.MultiSelect = false;
                dgv_Datenbanken.ReadOnly = true;
                // No row looks picked until the user clicks one.
                dgv_Datenbanken.ClearSelection();
                dgv_Datenbanken.RowHeadersVisible = false;
                dgv_Datenbanken.AllowUserToResizeRows = false;
                dgv_Datenbanken.AllowUserToOrderColumns = true;

                dgv_Datenbanken.RowsDefaultCellStyle.BackColor = Color1;
                dgv_Datenbanken.AlternatingRowsDefaultCellStyle.BackColor = Color2;
            }
        }

        private void SQL_BBS_LoginProcedure()
        {
            Cursor = Cursors.WaitCursor;

            // Reads the boxes back so that edits made after construction are used.
            server = Txt_Sql_Server.Text;
            database = Txt_Sql_Datenbank.Text;
            user = Txt_Sql_User.Text;
            password = Txt_Sql_Password.Text;

            // When success is false a message is shown and the dialog stays open.
            using (var conn = Sql_Helper.ErstelleVerbindung_Datenbank(server, database, user, password, out var success))
            {
                if (success)
                {
                    try
                    {
                        // Handles both a closed connection and one the helper has already opened.
                        if (conn.State != ConnectionState.Open)
                        {
                            conn.Open();
                        }
                        if (conn.State == ConnectionState.Open)
                        {
                            try
                            {
                                var mainform = Factory.CreateForm_BBS(faktoren, Txt_Sql_Datenbank.Text, Txt_Sql_Server.Text, Txt_Sql_User.Text, Txt_Sql_Password.Text);
                                // Blocks until the main window closes, and the connection stays
                                // open for that time. It is disposed only when the using block
                                // ends.
                                mainform.ShowDialog();
                                // Reached only if the main window was created and closed without
                                // throwing.
                                loginErfolgreich = true;
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "SQL_BBS_LoginProcedure", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                // A failure in the main window also closes this dialog.
                                Close();
                            }
                        }
                        else
                        {
                            MessageBox.Show("Login fehlgeschlagen!", "SQL_BBS_LoginProcedure", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    catch (Exception ex)
                    {
                        Cursor = Cursors.Default;
                        MessageBox.Show(ex.Message, "SQL_BBS_LoginProcedure", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Empties the grid after a connection error, so the list must be searched
                        // again.
                        dgv_Datenbanken.DataSource = null;
                    }
                }
                else
                {
                    Cursor = Cursors.Default;
                    MessageBox.Show("Login fehlgeschlagen!", "SQL_BBS_LoginProcedure", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            Cursor = Cursors.Default;
        }

        private void Btn_BBS_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Btn_BBS_Ok_Click(object sender, EventArgs e)
        {
            // Only the user is required; an empty password passes.
            if (!string.IsNullOrEmpty(Txt_Sql_User.Text))
            {
                SQL_BBS_LoginProcedure();
                // Runs only after a successful login.
                if (loginErfolgreich)
                {
                    Close();
                }
            }
            else
            {
                MessageBox.Show("Der SQL-User darf nich leer sein");
            }
        }

        private void Btn_SQL_Database_Search_Click(object sender, EventArgs e)
        {
            Auslesen_Datenbanken();
            Size = new Size(642, 243);
            CenterToScreen();
            // Processes pending messages so the resized, recentred form repaints at once.
            Application.DoEvents();
        }

        private void dgv_Datenbanken_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row or column −1 means a header was clicked and is ignored, as is an empty cell.
            if ((e.RowIndex >= 0) & (e.ColumnIndex >= 0) && (dgv_Datenbanken.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null))
            {
                Cursor = Cursors.WaitCursor;
                Txt_Sql_Datenbank.Text = dgv_Datenbanken.Rows[e.RowIndex].Cells[0].Value.ToString();
                Cursor = Cursors.Default;
            }
            Application.DoEvents();
        }

        private void Form_BBS_Login_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see Escape before the focused control does.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }
    }
}
