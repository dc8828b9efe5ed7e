/*
 * Shows a dialog that takes a new database name and four option choices, then asks Sql_Helper to
 * create that database on the server held in the public properties and, on success, writes a timed
 * protocol entry. Typing a name enables the options and the create button. Clicking it may first
 * check the login's rights; if they fall short, the form grows to show a credentials group whose
 * button retries with the login entered there. The caller must set server, user, password and
 * Sysadmin before the create buttons are used, because every check and the creation itself read
 * them.
 */
namespace TelroVo.DataCube
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using TelroVo.DataCube.Parameter;

    public class FormDboNew : Form
    {
        protected IContainer components;
        protected Button Btn_Anlegen;
        protected Button Btn_Anlegen_Admin;
        protected Button Btn_Close;
        protected Button Btn_Close_Admin;
        protected ComboBox cbx_AutoShrink;
        protected ComboBox cbx_Fulltext_Enabled;
        protected ComboBox cbx_Indizierung;
        protected GroupBox grp_Aktion1;
        protected GroupBox grp_Bezeichnung_Database;
        protected GroupBox grp_Eintsellungen;
        protected GroupBox Grp_Zugang_SqlServer;
        protected ComboBox Cbx_Recovery_model;
        protected Label label1;
        protected Label label10;
        protected Label label2;
        protected Label label3;
        protected Label label4;
        protected Label label7;
        protected Label label8;
        protected Label label9;
        protected TextBox Txt_NeueDatenbank;
        protected TextBox Txt_Sql_Datenbank;
        protected TextBox Txt_Sql_Password;
        protected TextBox Txt_Sql_Server;
        protected TextBox Txt_Sql_User;

        /// <summary>
        /// Fills the option lists and selects defaults: full-text "True", recovery "Simple" (index
        /// 2), auto-shrink "True", indexing "Nein" (index 1). Setting these indices raises the
        /// recovery and indexing change handlers, but they stay silent because the name box is
        /// still empty. Options and the create buttons stay disabled until a name is typed.
        /// </summary>
        public FormDboNew()
        {
            this.InitializeComponent();
            base.AcceptButton = this.Btn_Anlegen;
            this.Txt_NeueDatenbank.Select();
            this.Txt_NeueDatenbank.SelectAll();
            this.cbx_Fulltext_Enabled.Items.Add("True");
            this.cbx_Fulltext_Enabled.Items.Add("False");
            this.cbx_Fulltext_Enabled.SelectedIndex = 0;
            this.cbx_Fulltext_Enabled.Enabled = false;
            this.Cbx_Recovery_model.Items.Add("Full");
            this.Cbx_Recovery_model.Items.Add("Bulk-logged");
            this.Cbx_Recovery_model.Items.Add("Simple");
            this.Cbx_Recovery_model.SelectedIndex = 2;
            this.Cbx_Recovery_model.Enabled = false;
            this.cbx_AutoShrink.Items.Add("True");
            this.cbx_AutoShrink.Items.Add("False");
            this.cbx_AutoShrink.SelectedIndex = 0;
            this.cbx_AutoShrink.Enabled = false;
            this.cbx_Indizierung.Items.Add("Ja");
            this.cbx_Indizierung.Items.Add("Nein");
            this.cbx_Indizierung.SelectedIndex = 1;
            this.cbx_Indizierung.Enabled = false;
            this.Btn_Anlegen.Enabled = false;
            this.Btn_Anlegen_Admin.Enabled = false;
            this.Grp_Zugang_SqlServer.Enabled = false;
            // At 330 pixels high the credentials group is not shown; Btn_Anlegen_Click enlarges
            // the form to 526 when it is needed.
            this.Size = new Size(403, 330);
        }

        /// <summary>
        /// Creates the database named in the text box with the selected option indices, then closes
        /// the form whether or not creation succeeded; an empty name only shows a message and
        /// leaves the form open.
        /// </summary>
        protected virtual void Create_New_Database_Script()
        {
            this.database = this.Txt_NeueDatenbank.Text;
            base.Cursor = Cursors.WaitCursor;
            if (!string.IsNullOrEmpty(this.Txt_NeueDatenbank.Text))
            {
                Logs item = new Logs();
                List<Logs> log = new List<Logs>();
                item.Start = DateTime.Now;
                item.ApplicationRun = "onpremise";
                // Indices, not item texts, are passed on, so the order of items added in the
                // constructor is what CreateDatabase receives (recovery: 0 Full, 1 Bulk-logged, 2
                // Simple).
                this.recovery = this.Cbx_Recovery_model.SelectedIndex;
                this.fulltext = this.cbx_Fulltext_Enabled.SelectedIndex;
                this.autoshrink = this.cbx_AutoShrink.SelectedIndex;
                this.indizierung = this.cbx_Indizierung.SelectedIndex;
                if (Sql_Helper.CreateDatabase(this.server, this.database, this.user, this.password, this.recovery, this.fulltext, this.autoshrink, this.indizierung))
                {
                    item.End = DateTime.Now;
                    TimeSpan span = new TimeSpan(0, 0, 0);
                    span = item.End - item.Start;
                    // Duration from before the create call to after it, e.g. 2.5 seconds gives
                    // "00:00:02:500".
                    item.Dauer = span.ToString(@"hh\:mm\:ss\:fff");
                    string aktion = "Neuanlage";
                    string schritt = "-";
                    string satzart = "-";
                    string bemerkung = "Create Database";
                    log.Add(item);
                    // The connection string names the new database, so the protocol entry is
                    // written into the database that was just created; the connection is disposed
                    // once the entry is written.
                    SqlConnection conn = new SqlConnection(Sql_Helper.BuildConnectionString(this.server, this.database, this.user, this.password));
                    Sql_Helper.Protocol_schreiben(log, conn, aktion, schritt, satzart, bemerkung);
                    log.Clear();
                    conn.Dispose();
                }
                this.Close();
            }
            else
            {
                MessageBox.Show("Der Name der Datenbank darf nicht leer sein.");
            }
            base.Cursor = Cursors.Default;
        }

        protected void Btn_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// When Statics.Datacube_Lizenz_BBS_Entry is false, creation runs with no rights check.
        /// Otherwise a login lacking rights leads to a switch into credentials mode: the other
        /// groups are disabled, the credentials group is enabled, the form is enlarged and centred,
        /// and the user box gets focus with its text selected.
        /// </summary>
        protected void Btn_Anlegen_Click(object sender, EventArgs e)
        {
            if (Statics.Datacube_Lizenz_BBS_Entry)
            {
                if (this.HatAusreichendeRechteZumAnlegen(this.user, this.password))
                {
                    this.Create_New_Database_Script();
                }
                else
                {
                    MessageBox.Show("Der Anmeldename " + this.user + " hat nicht ausreichende Rechte zum Anlegen einer Datacube-Datenbank.\r\n\r\nBitte geben sie einen Benutzer mit ausreichenden Rechten ein.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.grp_Bezeichnung_Database.Enabled = false;
                    this.grp_Eintsellungen.Enabled = false;
                    this.grp_Aktion1.Enabled = false;
                    this.Grp_Zugang_SqlServer.Enabled = true;
                    this.Size = new System.Drawing.Size(403, 526);
                    UiHelper.Aktualisieren();
                    base.CenterToScreen();
                    UiHelper.Aktualisieren();
                    UiHelper.Aktualisieren();
                    this.Txt_Sql_User.Focus();
                    this.Txt_Sql_User.Select();
                    UiHelper.Aktualisieren();
                    this.Txt_Sql_User.SelectAll();
                    UiHelper.Aktualisieren();
                }
            }
            else
            {
                this.Create_New_Database_Script();
            }
        }

        /// <summary>
        /// Returns true without contacting the server when the Sysadmin flag is set or the login is
        /// "sa" in any letter case (e.g. "SA"); any other login is checked by Sql_Helper.IsSysAdmin
        /// against the master database.
        /// </summary>
        protected bool HatAusreichendeRechteZumAnlegen(string sqlUser, string sqlPassword)
        {
            if (this.Sysadmin)
            {
                return true;
            }
            if (!string.IsNullOrEmpty(sqlUser) && sqlUser.Equals("sa", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return Sql_Helper.IsSysAdmin(this.server, "master", sqlUser, sqlPassword);
        }

        /// <summary>
        /// Choosing any recovery model other than Simple while a name is present asks for
        /// confirmation; any answer except Yes resets to index 2. That reset raises this handler
        /// again, but the index-2 test stops a second prompt.
        /// </summary>
        protected void Cbx_Recovery_model_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.Txt_NeueDatenbank.Text) && (this.Cbx_Recovery_model.SelectedIndex != 2))
            {
                switch (MessageBox.Show("Diese Option erhöht wesentlich den benötigten Speicherplatz. Wollen Sie dennoch diese Option einstellen?", "Hinweis", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
                {
                    case DialogResult.None:
                        this.Cbx_Recovery_model.SelectedIndex = 2;
                        break;

                    case DialogResult.Yes:
                        break;

                    case DialogResult.No:
                        this.Cbx_Recovery_model.SelectedIndex = 2;
                        break;

                    default:
                        this.Cbx_Recovery_model.SelectedIndex = 2;
                        break;
                }
            }
        }

        /// <summary>
        /// Same pattern for indexing: choosing "Ja" (index 0) asks, and anything but Yes resets to
        /// "Nein", whose index 1 ends the re-raised event without a prompt.
        /// </summary>
        protected void cbx_Indizierung_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.Txt_NeueDatenbank.Text) && (this.cbx_Indizierung.SelectedIndex == 0))
            {
                switch (MessageBox.Show("Diese Option erhöht wesentlich den benötigten Speicherplatz. Wollen Sie dennoch diese Option einstellen?", "Hinweis", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
                {
                    case DialogResult.None:
                        this.cbx_Indizierung.SelectedIndex = 1;
                        break;

                    case DialogResult.Yes:
                        break;

                    case DialogResult.No:
                        this.cbx_Indizierung.SelectedIndex = 1;
                        break;

                    default:
                        this.cbx_Indizierung.SelectedIndex = 1;
                        break;
                }
            }
        }

        /// <summary>
        /// Besides toggling the options, mirrors the server and the typed name into the read-only
        /// credentials fields, so server must already be set when typing starts.
        /// </summary>
        protected void Txt_NeueDatenbank_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.Txt_NeueDatenbank.Text))
            {
                this.cbx_Fulltext_Enabled.Enabled = true;
                this.Cbx_Recovery_model.Enabled = true;
                this.cbx_AutoShrink.Enabled = true;
                this.cbx_Indizierung.Enabled = true;
                this.Btn_Anlegen.Enabled = true;
            }
            else
            {
                this.cbx_Fulltext_Enabled.Enabled = false;
                this.Cbx_Recovery_model.Enabled = false;
                this.cbx_AutoShrink.Enabled = false;
                this.cbx_Indizierung.Enabled = false;
                this.Btn_Anlegen.Enabled = false;
            }
            this.Txt_Sql_Server.Text = this.server;
            this.Txt_Sql_Datenbank.Text = this.Txt_NeueDatenbank.Text;
        }

        /// <summary>
        /// Lets through backspace, separators such as space, letters, digits and underscore; any
        /// other key, e.g. '-', is suppressed. Underscore is not a letter or digit, so it is
        /// allowed explicitly after the first test.
        /// </summary>
        protected void Txt_Char_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = (e.KeyChar != '\b') && (!char.IsSeparator(e.KeyChar) && (!char.IsLetter(e.KeyChar) && !char.IsDigit(e.KeyChar)));
            if (e.KeyChar == '_')
            {
                e.Handled = false;
            }
        }

        protected void Btn_Close_Admin_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Replaces the stored user and password with the entered login, so the rights check,
        /// CreateDatabase and the protocol connection all use it.
        /// </summary>
        protected void Btn_Anlegen_Admin_Click(object sender, EventArgs e)
        {
            this.user = this.Txt_Sql_User.Text;
            this.password = this.Txt_Sql_Password.Text;
            if (this.HatAusreichendeRechteZumAnlegen(this.user, this.password))
            {
                this.Create_New_Database_Script();
            }
            else
            {
                MessageBox.Show("Der User " + this.user + " hat nicht ausreichende Rechte zum Anlegen einer Datacube-Datenbank.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        protected void Txt_Sql_User_TextChanged(object sender, EventArgs e)
        {
            // Both text handlers apply the same test, so the admin create button is enabled only
            // while user and password are both non-empty, whichever box changed last.
            if (!string.IsNullOrEmpty(this.Txt_Sql_User.Text) & !string.IsNullOrEmpty(this.Txt_Sql_Password.Text))
            {
                this.Btn_Anlegen_Admin.Enabled = true;
            }
            else
            {
                this.Btn_Anlegen_Admin.Enabled = false;
            }
        }

        protected void Txt_Sql_Password_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.Txt_Sql_User.Text) & !string.IsNullOrEmpty(this.Txt_Sql_Password.Text))
            {
                this.Btn_Anlegen_Admin.Enabled = true;
            }
            else
            {
                this.Btn_Anlegen_Admin.Enabled = false;
            }
        }

        /// <summary>
        /// Escape closes the dialog from any control because InitializeComponent sets KeyPreview.
        /// </summary>
        protected void FormDboNew_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Releases the component container when disposing managed resources, then lets the base
        /// form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, takes their layout and texts from the form's resources under each
        /// control's name, nests them in the four group boxes and wires the event handlers; the
        /// server and database fields of the credentials group are read-only.
        /// </summary>
        protected void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormDboNew));
            this.grp_Aktion1 = new GroupBox();
            this.Btn_Close = new Button();
            this.Btn_Anlegen = new Button();
            this.grp_Bezeichnung_Database = new GroupBox();
            this.Txt_NeueDatenbank = new TextBox();
            this.cbx_AutoShrink = new ComboBox();
            this.label4 = new Label();
            this.cbx_Fulltext_Enabled = new ComboBox();
            this.Cbx_Recovery_model = new ComboBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.grp_Eintsellungen = new GroupBox();
            this.cbx_Indizierung = new ComboBox();
            this.label3 = new Label();
            this.Grp_Zugang_SqlServer = new GroupBox();
            this.Btn_Close_Admin = new Button();
            this.label10 = new Label();
            this.Btn_Anlegen_Admin = new Button();
            this.Txt_Sql_Datenbank = new TextBox();
            this.Txt_Sql_Server = new TextBox();
            this.label7 = new Label();
            this.Txt_Sql_Password = new TextBox();
            this.label8 = new Label();
            this.label9 = new Label();
            this.Txt_Sql_User = new TextBox();
            this.grp_Aktion1.SuspendLayout();
            this.grp_Bezeichnung_Database.SuspendLayout();
            this.grp_Eintsellungen.SuspendLayout();
            this.Grp_Zugang_SqlServer.SuspendLayout();
            base.SuspendLayout();
            this.grp_Aktion1.Controls.Add(this.Btn_Close);
            this.grp_Aktion1.Controls.Add(this.Btn_Anlegen);
            resources.ApplyResources(this.grp_Aktion1, "grp_Aktion1");
            this.grp_Aktion1.Name = "grp_Aktion1";
            this.grp_Aktion1.TabStop = false;
            resources.ApplyResources(this.Btn_Close, "Btn_Close");
            this.Btn_Close.Name = "Btn_Close";
            this.Btn_Close.UseVisualStyleBackColor = true;
            this.Btn_Close.Click += new EventHandler(this.Btn_Close_Click);
            resources.ApplyResources(this.Btn_Anlegen, "Btn_Anlegen");
            this.Btn_Anlegen.Name = "Btn_Anlegen";
            this.Btn_Anlegen.UseVisualStyleBackColor = true;
            this.Btn_Anlegen.Click += new EventHandler(this.Btn_Anlegen_Click);
            this.grp_Bezeichnung_Database.Controls.Add(this.Txt_NeueDatenbank);
            resources.ApplyResources(this.grp_Bezeichnung_Database, "grp_Bezeichnung_Database");
            this.grp_Bezeichnung_Database.Name = "grp_Bezeichnung_Database";
            this.grp_Bezeichnung_Database.TabStop = false;
            resources.ApplyResources(this.Txt_NeueDatenbank, "Txt_NeueDatenbank");
            this.Txt_NeueDatenbank.Name = "Txt_NeueDatenbank";
            this.Txt_NeueDatenbank.TextChanged += new EventHandler(this.Txt_NeueDatenbank_TextChanged);
            this.Txt_NeueDatenbank.KeyPress += new KeyPressEventHandler(this.Txt_Char_KeyPress);
            this.cbx_AutoShrink.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbx_AutoShrink.FormattingEnabled = true;
            resources.ApplyResources(this.cbx_AutoShrink, "cbx_AutoShrink");
            this.cbx_AutoShrink.Name = "cbx_AutoShrink";
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.cbx_Fulltext_Enabled.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbx_Fulltext_Enabled.FormattingEnabled = true;
            resources.ApplyResources(this.cbx_Fulltext_Enabled, "cbx_Fulltext_Enabled");
            this.cbx_Fulltext_Enabled.Name = "cbx_Fulltext_Enabled";
            this.Cbx_Recovery_model.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Cbx_Recovery_model.FormattingEnabled = true;
            resources.ApplyResources(this.Cbx_Recovery_model, "Cbx_Recovery_model");
            this.Cbx_Recovery_model.Name = "Cbx_Recovery_model";
            this.Cbx_Recovery_model.SelectedIndexChanged += new EventHandler(this.Cbx_Recovery_model_SelectedIndexChanged);
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.grp_Eintsellungen.Controls.Add(this.cbx_Indizierung);
            this.grp_Eintsellungen.Controls.Add(this.label3);
            this.grp_Eintsellungen.Controls.Add(this.label1);
            this.grp_Eintsellungen.Controls.Add(this.label2);
            this.grp_Eintsellungen.Controls.Add(this.cbx_AutoShrink);
            this.grp_Eintsellungen.Controls.Add(this.Cbx_Recovery_model);
            this.grp_Eintsellungen.Controls.Add(this.cbx_Fulltext_Enabled);
            this.grp_Eintsellungen.Controls.Add(this.label4);
            resources.ApplyResources(this.grp_Eintsellungen, "grp_Eintsellungen");
            this.grp_Eintsellungen.Name = "grp_Eintsellungen";
            this.grp_Eintsellungen.TabStop = false;
            this.cbx_Indizierung.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbx_Indizierung.FormattingEnabled = true;
            resources.ApplyResources(this.cbx_Indizierung, "cbx_Indizierung");
            this.cbx_Indizierung.Name = "cbx_Indizierung";
            this.cbx_Indizierung.SelectedIndexChanged += new EventHandler(this.cbx_Indizierung_SelectedIndexChanged);
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.Grp_Zugang_SqlServer.Controls.Add(this.Btn_Close_Admin);
            this.Grp_Zugang_SqlServer.Controls.Add(this.label10);
            this.Grp_Zugang_SqlServer.Controls.Add(this.Btn_Anlegen_Admin);
            this.Grp_Zugang_SqlServer.Controls.Add(this.Txt_Sql_Datenbank);
            this.Grp_Zugang_SqlServer.Controls.Add(this.Txt_Sql_Server);
            this.Grp_Zugang_SqlServer.Controls.Add(this.label7);
            this.Grp_Zugang_SqlServer.Controls.Add(this.Txt_Sql_Password);
            this.Grp_Zugang_SqlServer.Controls.Add(this.label8);
            this.Grp_Zugang_SqlServer.Controls.Add(this.label9);
            this.Grp_Zugang_SqlServer.Controls.Add(this.Txt_Sql_User);
            resources.ApplyResources(this.Grp_Zugang_SqlServer, "Grp_Zugang_SqlServer");
            this.Grp_Zugang_SqlServer.Name = "Grp_Zugang_SqlServer";
            this.Grp_Zugang_SqlServer.TabStop = false;
            resources.ApplyResources(this.Btn_Close_Admin, "Btn_Close_Admin");
            this.Btn_Close_Admin.Name = "Btn_Close_Admin";
            this.Btn_Close_Admin.UseVisualStyleBackColor = true;
            this.Btn_Close_Admin.Click += new EventHandler(this.Btn_Close_Admin_Click);
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            resources.ApplyResources(this.Btn_Anlegen_Admin, "Btn_Anlegen_Admin");
            this.Btn_Anlegen_Admin.Name = "Btn_Anlegen_Admin";
            this.Btn_Anlegen_Admin.UseVisualStyleBackColor = true;
            this.Btn_Anlegen_Admin.Click += new EventHandler(this.Btn_Anlegen_Admin_Click);
            resources.ApplyResources(this.Txt_Sql_Datenbank, "Txt_Sql_Datenbank");
            this.Txt_Sql_Datenbank.Name = "Txt_Sql_Datenbank";
            this.Txt_Sql_Datenbank.ReadOnly = true;
            resources.ApplyResources(this.Txt_Sql_Server, "Txt_Sql_Server");
            this.Txt_Sql_Server.Name = "Txt_Sql_Server";
            this.Txt_Sql_Server.ReadOnly = true;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            resources.ApplyResources(this.Txt_Sql_Password, "Txt_Sql_Password");
            this.Txt_Sql_Password.Name = "Txt_Sql_Password";
            this.Txt_Sql_Password.UseSystemPasswordChar = true;
            this.Txt_Sql_Password.TextChanged += new EventHandler(this.Txt_Sql_Password_TextChanged);
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            resources.ApplyResources(this.Txt_Sql_User, "Txt_Sql_User");
            this.Txt_Sql_User.Name = "Txt_Sql_User";
            this.Txt_Sql_User.TextChanged += new EventHandler(this.Txt_Sql_User_TextChanged);
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.Grp_Zugang_SqlServer);
            base.Controls.Add(this.grp_Eintsellungen);
            base.Controls.Add(this.grp_Aktion1);
            base.Controls.Add(this.grp_Bezeichnung_Database);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.KeyPreview = true;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FormDboNew";
            base.ShowIcon = false;
            base.KeyDown += new KeyEventHandler(this.FormDboNew_KeyDown);
            this.grp_Aktion1.ResumeLayout(false);
            this.grp_Bezeichnung_Database.ResumeLayout(false);
            this.grp_Bezeichnung_Database.PerformLayout();
            this.grp_Eintsellungen.ResumeLayout(false);
            this.grp_Eintsellungen.PerformLayout();
            this.Grp_Zugang_SqlServer.ResumeLayout(false);
            this.Grp_Zugang_SqlServer.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Target server for the rights check, creation and protocol connection.
        /// </summary>
        public string server { get; set; }

        /// <summary>
        /// Login used for the rights check and creation; replaced by Btn_Anlegen_Admin_Click.
        /// </summary>
        public string user { get; set; }

        public string password { get; set; }

        /// <summary>
        /// Overwritten from the name box at the start of each creation attempt.
        /// </summary>
        public string database { get; set; }

        /// <summary>
        /// When true, HatAusreichendeRechteZumAnlegen accepts any login without asking the server.
        /// </summary>
        public bool Sysadmin { get; set; }

        /// <summary>
        /// The four option indices are read from their lists just before CreateDatabase is called.
        /// </summary>
        protected int recovery { get; set; }

        protected int fulltext { get; set; }

        protected int autoshrink { get; set; }

        protected int indizierung { get; set; }
    }
}
