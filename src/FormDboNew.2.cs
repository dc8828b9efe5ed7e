/*
 * A dialog that takes a new database name and four option indices, and hands them to
 * Sql_Helper.CreateDatabase with the server and credentials the caller stored in the public
 * properties. On success it times the call and passes that record to Sql_Helper.Protocol_schreiben
 * over a connection to the new database. When Statics.Datacube_Lizenz_BBS_Entry is set and the
 * login is neither "sa" nor Sysadmin, the create button does not create. It locks the upper
 * groups, enlarges the form and shows a credentials group whose own button retries with the typed
 * login. The options and the create button stay disabled while the name box is empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TelroVo.DataCube.Parameter;


namespace TelroVo.DataCube
{
    public partial class FormDboNew : Form
    {
        /// <summary>
        /// Each combo box is filled by position, and its SelectedIndex is what reaches
        /// CreateDatabase, so the item order is part of the contract. For example, recovery index 2
        /// is "Simple", the default the warning handler falls back to. The 403x405 size keeps the
        /// credentials group out of view until Btn_Anlegen_Click grows the form to 605.
        /// </summary>
        public FormDboNew()
        {
            InitializeComponent();

            this.AcceptButton = Btn_Anlegen;

            Txt_NeueDatenbank.Select();
            Txt_NeueDatenbank.SelectAll();

            cbx_Fulltext_Enabled.Items.Add("True");
            cbx_Fulltext_Enabled.Items.Add("False");
            cbx_Fulltext_Enabled.SelectedIndex = 0;
            cbx_Fulltext_Enabled.Enabled = false;

            Cbx_Recovery_model.Items.Add("Full");
            Cbx_Recovery_model.Items.Add("Bulk-logged");
            Cbx_Recovery_model.Items.Add("Simple");
            // Setting the index raises Cbx_Recovery_model_SelectedIndexChanged, which shows no
            // prompt while the name box is empty.
            Cbx_Recovery_model.SelectedIndex = 2;
            Cbx_Recovery_model.Enabled = false;

            cbx_AutoShrink.Items.Add("True");
            cbx_AutoShrink.Items.Add("False");
            cbx_AutoShrink.SelectedIndex = 0;
            cbx_AutoShrink.Enabled = false;

            cbx_Indizierung.Items.Add("Ja");
            cbx_Indizierung.Items.Add("Nein");
            cbx_Indizierung.SelectedIndex = 1;
            cbx_Indizierung.Enabled = false;

            Btn_Anlegen.Enabled = false;
            Btn_Anlegen_Admin.Enabled = false;

            Grp_Zugang_SqlServer.Enabled = false;
            this.Size = new System.Drawing.Size(403, 405);
        }
        /// <summary>
        /// The caller sets these before showing the form; Btn_Anlegen_Admin_Click overwrites user
        /// and password with the typed values.
        /// </summary>
        public string server { get; set; }
        public string user { get; set; }
        public string password { get; set; }
        public string database { get; set; }

        public bool Sysadmin { get; set; }
        /// <summary>
        /// Snapshots of the combo box indices, taken just before CreateDatabase is called.
        /// </summary>
        private int recovery { get; set; }
        private int fulltext { get; set; }
        private int autoshrink { get; set; }

        private int indizierung { get; set; }

        private void Create_New_Database_Script()
        {
            // database is assigned even when the name is empty, before the emptiness check.
            database = Txt_NeueDatenbank.Text;
            this.Cursor = Cursors.WaitCursor;
            if (string.IsNullOrEmpty(Txt_NeueDatenbank.Text) == false)
            {

                Logs p_s = new Logs();
                List<Logs> LP_LS = new List<Logs>();
                p_s.Start = DateTime.Now;
                p_s.ApplicationRun = "onpremise";

                recovery = Cbx_Recovery_model.SelectedIndex;
                fulltext = cbx_Fulltext_Enabled.SelectedIndex;
                autoshrink = cbx_AutoShrink.SelectedIndex;
                indizierung = cbx_Indizierung.SelectedIndex;
                if (Sql_Helper.CreateDatabase(server, database, user, password, recovery, fulltext, autoshrink, indizierung) == true)
                {

                    p_s.End = DateTime.Now;

                    TimeSpan o_ts = new TimeSpan(0, 0, 0);
                    o_ts = p_s.End - p_s.Start;
                    // With hh\:mm\:ss\:fff, a call that took 1.5 seconds is written as
                    // "00:00:01:500"; whole days are not shown.
                    p_s.Dauer = o_ts.ToString(@"hh\:mm\:ss\:fff");

                    string a_text = "Neuanlage";
                    string Pflege = "-";
                    string TableName = "-";
                    string SQl_Befehl = "Create Database";

                    LP_LS.Add(p_s);

                    // The connection string is built by concatenation and targets the newly
                    // created database with the same login.
                    SqlConnection Cn = new SqlConnection("Server = " + server + " ; Database = " + database + " ; User Id = " + user + " ; Password = " + password);

                    Sql_Helper.Protocol_schreiben(LP_LS, Cn, a_text, Pflege, TableName, SQl_Befehl);

                    LP_LS.Clear();
                    Cn.Dispose();
                }

                // The dialog closes whether or not CreateDatabase returned true.
                Close();
            }
            else
            {
                MessageBox.Show("Der Name der Datenbank darf nicht leer sein.");
            }
            this.Cursor = Cursors.Default;
        }

        private void Btn_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Btn_Anlegen_Click(object sender, EventArgs e)
        {

            // The rights check runs only under this flag; otherwise creation goes ahead with the
            // stored login.
            if (Statics.Datacube_Lizenz_BBS_Entry == true)
            {
                // ToLower makes "SA" or "Sa" match as well; Sysadmin lets other logins through.
                if (user.ToLower().Equals("sa") || Sysadmin == true)
                {
                    Create_New_Database_Script();
                }
                else
                {
                    MessageBox.Show("Der Anmeldename " + user + " hat nicht ausreichende Rechte zum Anlegen einer Datacube-Datenbank.\r\n\r\nBitte geben sie einen Benutzer mit ausreichenden Rechten ein.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    // These three groups are disabled so that only the credentials group can be
                    // used after the form is enlarged.
                    grp_Bezeichnung_Database.Enabled = false;
                    grp_Eintsellungen.Enabled = false;
                    grp_Aktion1.Enabled = false;

                    Grp_Zugang_SqlServer.Enabled = true;

                    this.Size = new System.Drawing.Size(403, 605);

                    // DoEvents lets the resize be processed before the form is centred and the
                    // user box is focused and selected.
                    Application.DoEvents();
                    this.CenterToScreen();

                    Application.DoEvents();
                    Application.DoEvents();

                    Txt_Sql_User.Focus();
                    Txt_Sql_User.Select();
                    Application.DoEvents();
                    Txt_Sql_User.SelectAll();
                    Application.DoEvents();


                }
            }
            else
            {
                Create_New_Database_Script();
            }
        }

        private void Cbx_Recovery_model_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (string.IsNullOrEmpty(Txt_NeueDatenbank.Text) == false)
            {
                // Any choice other than index 2 prompts. Every answer but Yes resets the index to
                // 2, which re-enters this handler, but index 2 skips the prompt, so it does not
                // loop.
                if (Cbx_Recovery_model.SelectedIndex != 2)
                {

                    switch (MessageBox.Show("Diese Option erhöht wesentlich den benötigten Speicherplatz. Wollen Sie dennoch diese Option einstellen?"
                        , "Hinweis"
                        , System.Windows.Forms.MessageBoxButtons.YesNo
                        , System.Windows.Forms.MessageBoxIcon.Exclamation))
                    {
                        case DialogResult.Yes:

                            break;

                        case DialogResult.None:
                            Cbx_Recovery_model.SelectedIndex = 2;
                            break;

                        case DialogResult.No:
                            Cbx_Recovery_model.SelectedIndex = 2;
                            break;

                        default:
                            Cbx_Recovery_model.SelectedIndex = 2;
                            break;

                    }



                }
            }
        }

        private void cbx_Indizierung_SelectedIndexChanged(object sender, EventArgs e)
        {


            if (string.IsNullOrEmpty(Txt_NeueDatenbank.Text) == false)
            {
                // Same pattern as the recovery handler: index 0 prompts, and anything but Yes
                // reverts to 1 without prompting again.
                if (cbx_Indizierung.SelectedIndex == 0)
                {

                    switch (MessageBox.Show("Diese Option erhöht wesentlich den benötigten Speicherplatz. Wollen Sie dennoch diese Option einstellen?"
                        , "Hinweis"
                        , System.Windows.Forms.MessageBoxButtons.YesNo
                        , System.Windows.Forms.MessageBoxIcon.Exclamation))
                    {
                        case DialogResult.Yes:

                            break;

                        case DialogResult.None:
                        cbx_Indizierung.SelectedIndex = 1;
                            break;

                        case DialogResult.No:
                        cbx_Indizierung.SelectedIndex = 1;
                            break;

                        default:
                        cbx_Indizierung.SelectedIndex = 1;
                            break;

                    }
                }
            }
        }

        private void Txt_NeueDatenbank_TextChanged(object sender, EventArgs e)
        {
            // The options and the create button follow the name box; clearing it disables them
            // again.
            if (string.IsNullOrEmpty(Txt_NeueDatenbank.Text) == false)
            {

                cbx_Fulltext_Enabled.Enabled = true;
                Cbx_Recovery_model.Enabled = true;
                cbx_AutoShrink.Enabled = true;
                cbx_Indizierung.Enabled = true;

                Btn_Anlegen.Enabled = true;
            }
            else
            {
                cbx_Fulltext_Enabled.Enabled = false;
                Cbx_Recovery_model.Enabled = false;
                cbx_AutoShrink.Enabled = false;
                cbx_Indizierung.Enabled = false;


                Btn_Anlegen.Enabled = false;
            }


            // These copy the server and the typed name into the read-only boxes of the credentials
            // group, so they are current when that group is shown.
            Txt_Sql_Server.Text = server;
            Txt_Sql_Datenbank.Text = Txt_NeueDatenbank.Text;

        }

        private void Txt_Char_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace, separator characters such as space, letters (including non-ASCII ones)
            // and digits are let through. Any other key is marked handled and is not inserted.
            e.Handled = e.KeyChar != (char)Keys.Back && !char.IsSeparator(e.KeyChar) && !char.IsLetter(e.KeyChar) && !char.IsDigit(e.KeyChar);

            // The underscore is allowed explicitly because the test above rejects it.
            if (e.KeyChar == '_')
            {
                e.Handled = false;
            }
        }

        private void Btn_Close_Admin_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Btn_Anlegen_Admin_Click(object sender, EventArgs e)
        {
            // The typed login replaces the stored one, so Create_New_Database_Script connects with
            // it.
            user = Txt_Sql_User.Text;
            password = Txt_Sql_Password.Text;

            // Only "sa", in any letter case, is accepted here; the Sysadmin flag is not consulted
            // on this path.
            if (this.user.ToLower().Equals("sa"))
            {
                Create_New_Database_Script();
            }
            else
            {
                MessageBox.Show("Der User " + user + " hat nicht ausreichende Rechte zum Anlegen einer Datacube-Datenbank.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void Txt_Sql_User_TextChanged(object sender, EventArgs e)
        {
            // Both text handlers use the same test, so the button is enabled only when user and
            // password are both non-empty, whichever box changed.
            if (string.IsNullOrEmpty(Txt_Sql_User.Text) == false & string.IsNullOrEmpty(Txt_Sql_Password.Text) == false)
            {
                Btn_Anlegen_Admin.Enabled = true;
            }
            else
            {
                Btn_Anlegen_Admin.Enabled = false;
            }
        }

        private void Txt_Sql_Password_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Txt_Sql_User.Text) == false & string.IsNullOrEmpty(Txt_Sql_Password.Text) == false)
            {
                Btn_Anlegen_Admin.Enabled = true;
            }
            else
            {
                Btn_Anlegen_Admin.Enabled = false;
            }
        }

        private void FormDboNew_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so the form sees Escape even while a child
            // control has focus.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }
    }
}
