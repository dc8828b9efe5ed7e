/*
 * Drives a five-page wizard that collects the settings for a new profile and saves them as a JSON
 * file. The constructor fills the fields with defaults, disables most controls and removes every
 * tab but the first. The Weiter buttons then add and open the next page one at a time. TextChanged
 * handlers keep the required fields tinted and switch the Weiter buttons on or off. On save,
 * Action_FaktorenErmitteln copies every control into the form's own Faktoren instance, and
 * Profil_Speichern serializes that instance to a file named after the profile.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using TelroVo.DataCube.Parameter;
using static TelroVo.DataCube.Parameter.Statics;

namespace TelroVo.DataCube
{
    public partial class Form_Profile_New : Form
    {
        /// <summary>
        /// The form's own Faktoren, built in the constructor from the one passed in.
        /// Action_FaktorenErmitteln writes into it, and Profil_Speichern serializes it. The BuKr
        /// handlers also read its BuKrSaldenliste as the fallback value.
        /// </summary>
        private Parameter.Faktoren faktoren;

        /// <summary>
        /// Set by Profil_Speichern to the profile name plus ".json" before it checks whether the
        /// file exists. It therefore holds that name even when the user declines to overwrite or
        /// the write fails.
        /// </summary>
        public string Profilname { get; set; } = string.Empty;

        /// <summary>
        /// The constructor copies this and the three properties below straight into the SQL text
        /// boxes; the form reads them nowhere else.
        /// </summary>
        private string Dbo { get; set; }

        private string Password { get; set; }

        private string Server { get; set; }

        private string User { get; set; }

        /// <summary>
        /// Row colours for the database grid: Color1 for normal rows and Color2 for alternating
        /// rows.
        /// </summary>
        private Color Color1 = Color.White;
        private Color Color2 = Color.Beige;

        /// <summary>
        /// Sets up the wizard's starting state: defaults, licence-dependent check boxes, and only
        /// the first tab visible. The SQL login values passed in are shown on page 2, where the
        /// user can still change them.
        /// </summary>
        public Form_Profile_New(Faktoren faktoren, string database, string server, string user, string password)
        {
            // The field points to a new Faktoren object, so the property assignments made during
            // the wizard go to that object and not to the caller's argument.
            this.faktoren = new Faktoren(faktoren);
            InitializeComponent();

            Dbo = database;
            Password = password;
            Server = server;
            User = user;

            // The "Seite n von 5" caption is updated by each Weiter handler as the wizard moves
            // forward.
            Text = @"Profilassistent - Seite 1 von 5";
            // The TextChanged handlers are already wired by InitializeComponent, so these
            // assignments run CheckZugangsdaten_MsSql while Grp_Zugang_SqlServer is still enabled.
            // That can switch on Btn_Weiter_MsSqlServer, which is why the explicit disabling
            // further down must come after this block.
            Txt_Sql_Datenbank.Text = Dbo;
            Txt_Sql_Password.Text = Password;
            Txt_Sql_Server.Text = Server;
            Txt_Sql_User.Text = User;

            // The SelectedIndex of each combo box is stored in Faktoren as an int. The order in
            // which the items are added therefore defines the stored codes: for Kostaufteilung, 0
            // is Nein, 1 is Kost1 and 2 is Kost2.
            Cbx_Kostaufteilung.Items.Add("Nein");
            Cbx_Kostaufteilung.Items.Add("Kost1");
            Cbx_Kostaufteilung.Items.Add("Kost2");
            Cbx_Kostaufteilung.SelectedIndex = 0;

            Cbx_Expandieren.Items.Add("Nein");
            Cbx_Expandieren.Items.Add("Ja");
            Cbx_Expandieren.SelectedIndex = 0;

            Cbx_Sql_Aktualisieren.Items.Add("Initialübergabe");
            Cbx_Sql_Aktualisieren.Items.Add("Update");
            Cbx_Sql_Aktualisieren.SelectedIndex = 0;

            Cbx_AktiveMandanten.Items.Add("Alle Mandanten");
            Cbx_AktiveMandanten.Items.Add("Nur aktive Mandanten");
            Cbx_AktiveMandanten.SelectedIndex = 0;

            Opt_Automatik_Mandanten_Alle.Checked = true;

            // Txt_VorJahre is set before Txt_VorJahre_Ausgezifferte, so when the second handler
            // runs, both hold 2. The check "not larger than VorJahre" then passes without a
            // message.
            Txt_VorJahre.Text = "2";
            Txt_VorJahre_Ausgezifferte.Text = "2";
            Txt_BuKrSaldenliste.Text = "2";
            // Defaults the oldest year to five years before the current one; for a current year N
            // the box shows N-5. If the box is cleared later, Txt_AeltestesJahr_TextChanged uses
            // N-10 instead.
            Txt_AeltestesJahr.Text = Convert.ToString(Convert.ToInt32(DateTime.Now.Year) - 5);

            // Lists the descriptions of the configured databases. Action_FaktorenErmitteln later
            // finds the chosen entry again by comparing Beschreibung with the selected item. If
            // List_MultiDb is empty, nothing can be chosen, Txt_OrgIdName stays disabled, and page
            // 1 can never be completed.
            foreach (var item in List_MultiDb)
            {
                Wk_Cbx_AddDatenbank.Items.Add(item.Beschreibung);
            }

            // Every forward button starts disabled. Each one is switched on only by the handler of
            // the page before it, or by the Check methods for page 1 and page 2.
            Btn_Speichern.Enabled = false;
            Btn_Weiter_Zugangsdaten.Enabled = false;
            Btn_Weiter_MsSqlServer.Enabled = false;
            Btn_Weiter_Bereiche.Enabled = false;
            Btn_Weiter_Mandanten.Enabled = false;

            // The access group on page 1 is enabled by Txt_ProfilName_TextChanged once a profile
            // name exists. Txt_OrgIdName is enabled only after a database is picked in
            // Wk_Cbx_AddDatenbank.
            Grp_Zugang_Dorrinex.Enabled = false;
            Txt_OrgIdName.Enabled = false;

            Grp_Zugang_SqlServer.Enabled = false;
            Grp_SQL_Dbo.Enabled = false;

            // Txt_ProfilName has not been given text at this point, so it starts tinted. The same
            // empty-means-Bisque rule is repeated by each field's TextChanged handler.
            if (string.IsNullOrEmpty(Txt_ProfilName.Text))
            {
                Txt_ProfilName.BackColor = Color.Bisque;
            }
            else
            {
                Txt_ProfilName.BackColor = default(Color);
            }

            if (string.IsNullOrEmpty(Txt_WK_User.Text))
            {
                Txt_WK_User.BackColor = Color.Bisque;
            }
            else
            {
                Txt_WK_User.BackColor = default(Color);
            }

            if (string.IsNullOrEmpty(Txt_OrgIdName.Text))
            {
                Txt_OrgIdName.BackColor = Color.Bisque;
            }
            else
            {
                Txt_OrgIdName.BackColor = default(Color);
            }

            // MS-SQL Abschnitt

            if (string.IsNullOrEmpty(Txt_Sql_User.Text))
            {
                Txt_Sql_User.BackColor = Color.Bisque;
            }
            else
            {
                Txt_Sql_User.BackColor = default(Color);
            }

            if (string.IsNullOrEmpty(Txt_Sql_Password.Text))
            {
                Txt_Sql_Password.BackColor = Color.Bisque;
            }
            else
            {
                Txt_Sql_Password.BackColor = default(Color);
            }

            if (string.IsNullOrEmpty(Txt_Sql_Server.Text))
            {
                Txt_Sql_Server.BackColor = Color.Bisque;
            }
            else
            {
                Txt_Sql_Server.BackColor = default(Color);
            }

            if (string.IsNullOrEmpty(Txt_Sql_Datenbank.Text))
            {
                Txt_Sql_Datenbank.BackColor = Color.Bisque;
            }
            else
            {
                Txt_Sql_Datenbank.BackColor = default(Color);
            }

            // The groups on pages 3 to 5 stay disabled until the matching Weiter handler enables
            // them. Btn_Weiter_Bereiche_Click and Btn_Weiter_Mandanten_Click check this state as a
            // guard.
            Grp_Bereiche.Enabled = false;
            Grp_Einstellung_Allgemein.Enabled = false;
            Grp_Mandanten_VonBis.Enabled = false;

            // Fibu-Studio vorhanden?
            if (Datacube_Lizenz_Fibu)
            {
                // Without the Fibu licence, the balance-sheet box is also cleared. An unchecked
                // box keeps the Projekt_Fibu test in Action_FaktorenErmitteln from being triggered
                // by it.
                Chk_BilanzGuv.Enabled = true;
            }
            else
            {
                Chk_BilanzGuv.Checked = false;
                Chk_BilanzGuv.Enabled = false;
            }

            // LS Studio vorhanden?
            Txt_JuengstesJahr_Lohn.Text = DateTime.Now.Year.ToString();
            // Payroll defaults are the current year with zero previous years. They are stored only
            // if they parse as integers when the profile is saved.
            Txt_VorJahre_Lohn.Text = "0";

            if (Datacube_Lizenz_Lohn)
            {
                Chk_Lohn_Krankenkassen.Enabled = true;
                Chk_Lohn_Lohnarten.Enabled = true;
                Chk_Lohn_Lohnbewegung.Enabled = true;
                Chk_Lohn_Lohnkonten.Enabled = true;
                Chk_Lohn_Lohnstatus.Enabled = true;
                Grp_Lohnbewegungen.Enabled = true;
            }
            else
            {
                // The boxes are cleared before being disabled, so a profile without the payroll
                // licence always saves these flags as false.
                Chk_Lohn_Krankenkassen.Checked = false;
                Chk_Lohn_Lohnarten.Checked = false;
                Chk_Lohn_Lohnbewegung.Checked = false;
                Chk_Lohn_Lohnkonten.Checked = false;
                Chk_Lohn_Lohnstatus.Checked = false;

                Chk_Lohn_Krankenkassen.Enabled = false;
                Chk_Lohn_Lohnarten.Enabled = false;
                Chk_Lohn_Lohnbewegung.Enabled = false;
                Chk_Lohn_Lohnkonten.Enabled = false;
                Chk_Lohn_Lohnstatus.Enabled = false;
                Grp_Lohnbewegungen.Enabled = false;
            }
            // Controlling
            if (Datacube_Lizenz_Controlling)
            {
                // Only the enabled state depends on this licence. The Checked values stay as they
                // are; both boxes start unchecked in the designer.
                Chk_Kost1_Bewegungen.Enabled = true;
                Chk_Kost2_Bewegungen.Enabled = true;
            }
            else
            {
                Chk_Kost1_Bewegungen.Enabled = false;
                Chk_Kost2_Bewegungen.Enabled = false;
            }

            // Elster vorhanden? 
            if (Datacube_Lizenz_Elster)
            {
                // The Elster box is hidden rather than disabled. Its Checked value is still copied
                // into Faktoren either way.
                Chk_Tax_Elster.Visible = true;
            }
            else
            {
                Chk_Tax_Elster.Visible = false;
            }

            // Tabseiten entfernen
            Tc_ProfileNew.TabPages.Remove(Tp_ProfilNew_MsSql);
            // The removed pages keep their controls and state. The Weiter handlers add each page
            // back, once, when the user first moves forward to it.
            Tc_ProfileNew.TabPages.Remove(Tp_ProfilNew_Bereiche);
            Tc_ProfileNew.TabPages.Remove(Tp_ProfilNew_Einstellungen);
            Tc_ProfileNew.TabPages.Remove(Tp_ProfilNew_Mandanten);

            // Puts the cursor in the first required field.
            Txt_ProfilName.Select();

        }

        /// <summary>
        /// Prüfung ob Kontrollfeld ausgefüllt ist und die Schaltfläche "Zugangsdaten" gesetzt werden kann.
        /// </summary>
        private void CheckZugangsdaten_DORRINEX()
        {
            // All four fields must be non-empty: profile name, user, password and designation. The
            // non-short-circuit & evaluates every test, with the same result as &&. Any handler on
            // page 1 calls this, so clearing one field switches the button off again.
            if (!string.IsNullOrEmpty(Txt_ProfilName.Text) &
                !string.IsNullOrEmpty(Txt_WK_User.Text) & !string.IsNullOrEmpty(Txt_WK_Passwort.Text) & !string.IsNullOrEmpty(Txt_OrgIdName.Text))
            {
                Btn_Weiter_Zugangsdaten.Enabled = true;
            }
            else
            {
                Btn_Weiter_Zugangsdaten.Enabled = false;
            }
        }

        /// <summary>
        /// Does nothing while the SQL group is disabled, which leaves the button in whatever state
        /// it had. Once page 2 is open, all four SQL fields must be non-empty for Weiter to be
        /// enabled.
        /// </summary>
        private void CheckZugangsdaten_MsSql()
        {
            if (Grp_Zugang_SqlServer.Enabled)
            {
                if (!string.IsNullOrEmpty(Txt_Sql_User.Text) & !string.IsNullOrEmpty(Txt_Sql_Password.Text)
                    & !string.IsNullOrEmpty(Txt_Sql_Server.Text) & !string.IsNullOrEmpty(Txt_Sql_Datenbank.Text))
                {
                    Btn_Weiter_MsSqlServer.Enabled = true;
                }
                else
                {
                    Btn_Weiter_MsSqlServer.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Opens the server search dialog modally and takes its ServerName only if it is not empty.
        /// Any exception is swallowed, so a failure leaves Txt_Sql_Server unchanged.
        /// </summary>
        private void Dbo_Server_Search()
        { 

            FormSqlServerSearch serverSearch = new();

            try
            {
                serverSearch.ShowDialog();
                if (!string.IsNullOrEmpty(serverSearch.ServerName))
                {
                    Txt_Sql_Server.Text = serverSearch.ServerName;
                }
            }
            catch (Exception)
            {
               // ignored
            }
        }

        /// <summary>
        /// Binds the grid to Sql_Helper.ListDatabases when that list has entries; a null or empty
        /// list leaves the grid as it was. Only the first column is shown, and
        /// dgv_Datenbanken_CellClick reads the database name from that column.
        /// </summary>
        private void Auslesen_Datenbanken()
        {
            if (Sql_Helper.ListDatabases != null && Sql_Helper.ListDatabases.Count > 0)
            {
                dgv_Datenbanken.DataSource = Sql_Helper.ListDatabases;

                // Set Column width
                dgv_Datenbanken.Columns[0].Width = 190;
                // Starts at 1 so that column 0, which holds the name, stays visible while every
                // other bound column is hidden.
                for (int j = 1; j < dgv_Datenbanken.ColumnCount; j++)
                {
                    dgv_Datenbanken.Columns[j].Visible = false;
                }

                // DataGridView behaviors
                dgv_Datenbanken.MultiSelect = false;
                dgv_Datenbanken.ReadOnly = true;
                // Clears the selection made by binding, so no row looks chosen before the user
                // clicks one.
                dgv_Datenbanken.ClearSelection();
                dgv_Datenbanken.RowHeadersVisible = false;
                dgv_Datenbanken.AllowUserToResizeRows = false;
                dgv_Datenbanken.AllowUserToOrderColumns = true;

                // Zeilen abwechselnd einfärben
                dgv_Datenbanken.RowsDefaultCellStyle.BackColor = Color1;
                dgv_Datenbanken.AlternatingRowsDefaultCellStyle.BackColor = Color2;
            }

        }

        /// <summary>
        /// Copies every wizard control into the Faktoren passed in and returns that same instance.
        /// Credentials go through Profile.Base64Encode. Convert.ToInt32 throws on non-numeric year
        /// fields; Profil_Speichern catches this, shows the message and closes the form.
        /// </summary>
        private Faktoren Action_FaktorenErmitteln(Faktoren faktoren)
        {
            faktoren.DorrinexPassword = Profile.Base64Encode(Txt_WK_Passwort.Text);
            faktoren.DorrinexUser = Profile.Base64Encode(Txt_WK_User.Text);

            // The multi-database flag is only ever set to true here. With zero or one configured
            // entry it keeps the value it already had.
            if (List_MultiDb.Count > 1)
            {
                faktoren.DorrinexDB_MultiDB = true;
            }

            foreach (var dbCfg in List_MultiDb)
            {
                // SelectedItem is the description string added in the constructor. The first entry
                // with an equal Beschreibung wins, and break stops the search.
                if (dbCfg.Beschreibung.Equals(Wk_Cbx_AddDatenbank.SelectedItem))
                {
                    faktoren.DorrinexDB_Beschreibung = dbCfg.Beschreibung;
                    faktoren.DorrinexDB_LfdNummer = dbCfg.LfdNummer;
                    faktoren.DorrinexDB_Ordner = dbCfg.Ordner;
                    faktoren.DorrinexDB_ToMainSection = dbCfg.ToMainSection;
                    faktoren.DorrinexDB_Server = dbCfg.Server;
                    faktoren.DorrinexDB_ServerPath = dbCfg.ServerPath;
                    faktoren.DorrinexDB_DataPath = dbCfg.DataPath;
                    faktoren.DorrinexDB_AccessPath = dbCfg.AccessPath;
                    // The profile data path is the entry's Path_Dorrinex_Daten followed by
                    // "OfficeProfile" and "5".
                    faktoren.Path_DorrinexData = Path.Combine(dbCfg.Path_Dorrinex_Daten, "OfficeProfile", "5");
                    break;
                }
            }

            // The fallback to Statics.Path_Dorrinex_Data applies only when no entry matched and
            // the Faktoren carried no path already.
            if (string.IsNullOrEmpty(faktoren.Path_DorrinexData))
            {
                faktoren.Path_DorrinexData = Statics.Path_Dorrinex_Data.ToString();
            }

            // OrgId is always stored as "0"; only the designation comes from the form.
            faktoren.OrgId = 0.ToString();
            faktoren.OrgIdName = Txt_OrgIdName.Text;

            faktoren.SqlDbo = Profile.Base64Encode(Txt_Sql_Datenbank.Text);
            faktoren.SqlPassword = Profile.Base64Encode(Txt_Sql_Password.Text);
            faktoren.SqlServer = Profile.Base64Encode(Txt_Sql_Server.Text);
            faktoren.SqlUser = Profile.Base64Encode(Txt_Sql_User.Text);

            // These four Convert.ToInt32 calls are not guarded. The KeyPress filter and the
            // TextChanged handlers normally keep the boxes numeric.
            faktoren.AnzahlVorjahre = Convert.ToInt32(Txt_VorJahre.Text);
            faktoren.AnzahlVorjahre_Ausgezifferte = Convert.ToInt32(Txt_VorJahre_Ausgezifferte.Text);

            // Repeats the file name that Profil_Speichern builds, so the profile records its own
            // file name.
            faktoren.ProfileFile = Txt_ProfilName.Text + ".json";
            faktoren.Chk_dbo_ACube_2024 = true;
            faktoren.AlterWjMax = Convert.ToInt32(Txt_AeltestesJahr.Text);
            faktoren.BuKrSaldenliste = Convert.ToInt32(Txt_BuKrSaldenliste.Text);

            // Rebuilds the list on every call, so leftover entries from the passed Faktoren are
            // discarded.
            faktoren.ListMandant_VonBis = new List<string>();
            // RowCount - 1 skips the last row, the empty new-row line the grid shows for input.
            // Example: two filled rows plus the new row give RowCount 3, so i runs 0 and 1. A row
            // is stored as "Von;Bis", for instance "100;199", and only when both cells are
            // non-null.
            for (int i = 0; i < dgv_WK_Mandanten_VonBis.RowCount - 1; i++)
            {
                if ((dgv_WK_Mandanten_VonBis.Rows[i].Cells[0].Value != null) & (dgv_WK_Mandanten_VonBis.Rows[i].Cells[1].Value != null))
                {
                    faktoren.ListMandant_VonBis.Add(dgv_WK_Mandanten_VonBis.Rows[i].Cells[0].Value.ToString() + ';' + dgv_WK_Mandanten_VonBis.Rows[i].Cells[1].Value.ToString());
                }
            }

            faktoren.Chk_Auto_Mandant = Chk_Auto_Mandant.Checked;
            // Für DataCube.Auto muss ZMIS gesetzt sein.
            faktoren.Projekt_ZMIS = true;

            faktoren.Chk_Auto_Debitoren = Chk_Auto_Debitoren.Checked;
            faktoren.Chk_Auto_Kreditoren = Chk_Auto_Kreditoren.Checked;
            faktoren.Chk_Auto_Sachkonten = Chk_Auto_Sachkonten.Checked;
            faktoren.Chk_Auto_Unterkonten = Chk_Auto_Unterkonten.Checked;
            faktoren.Chk_Auto_Kost1 = Chk_Auto_Kost1.Checked;
            faktoren.Chk_Kost1_Bewegungen = Chk_Kost1_Bewegungen.Checked;
            faktoren.Chk_Auto_Kost2 = Chk_Auto_Kost2.Checked;
            faktoren.Chk_Kost2_Bewegungen = Chk_Kost2_Bewegungen.Checked;
            faktoren.Chk_BilanzGuv = Chk_BilanzGuv.Checked;
            faktoren.Chk_Auto_Personal = Chk_Auto_Personal.Checked;

            faktoren.Chk_Lohn_Krankenkassen = Chk_Lohn_Krankenkassen.Checked;
            faktoren.Chk_Lohn_Lohnarten = Chk_Lohn_Lohnarten.Checked;
            faktoren.Chk_Lohn_Lohnbewegung = Chk_Lohn_Lohnbewegung.Checked;
            faktoren.Chk_Lohn_Lohnkonten = Chk_Lohn_Lohnkonten.Checked;
            faktoren.Chk_Lohn_LohnStatus = Chk_Lohn_Lohnstatus.Checked;

            faktoren.Chk_Auto_SslZkd = Chk_Auto_SslZkd.Checked;
            faktoren.Chk_Auto_Kblatt_Debitoren = Chk_Auto_Kblatt_Debitoren.Checked;
            faktoren.Chk_Auto_Kblatt_Kreditoren = Chk_Auto_Kblatt_Kreditoren.Checked;
            faktoren.Chk_Auto_Kblatt_Sachkonten = Chk_Auto_Kblatt_Sachkonten.Checked;
            faktoren.Chk_Auto_Salden_Debitoren = Chk_Auto_Salden_Debitoren.Checked;
            faktoren.Chk_Auto_Salden_Kreditoren = Chk_Auto_Salden_Kreditoren.Checked;
            faktoren.Chk_Auto_Salden_Sachkonten = Chk_Auto_Salden_Sachkonten.Checked;
            faktoren.Chk_Auto_Op_Debitoren = Chk_Auto_Op_Debitoren.Checked;
            faktoren.Chk_Auto_Op_Kreditoren = Chk_Auto_Op_Kreditoren.Checked;
            faktoren.Chk_Auto_Ausgez_Debitoren = Chk_Auto_Ausgez_Debitoren.Checked;
            faktoren.Chk_Auto_Ausgez_Kreditoren = Chk_Auto_Ausgez_Kreditoren.Checked;
            faktoren.Chk_Auto_Kanzlei = Chk_Auto_Kanzlei.Checked;
            faktoren.Chk_Tax_Elster = Chk_Tax_Elster.Checked;

            // Projekt_Fibu is only ever set to true here, when at least one accounting area or the
            // balance sheet is chosen. Otherwise it keeps its previous value.
            if (faktoren.Chk_Auto_Debitoren || faktoren.Chk_Auto_Kreditoren || faktoren.Chk_Auto_Sachkonten ||
                faktoren.Chk_Auto_Unterkonten || faktoren.Chk_Auto_Kblatt_Debitoren || faktoren.Chk_Auto_Kblatt_Kreditoren || faktoren.Chk_Auto_Kblatt_Sachkonten ||
                faktoren.Chk_Auto_Salden_Debitoren || faktoren.Chk_Auto_Salden_Kreditoren || faktoren.Chk_Auto_Salden_Sachkonten ||
                faktoren.Chk_Auto_Op_Debitoren || faktoren.Chk_Auto_Op_Kreditoren || faktoren.Chk_Auto_Ausgez_Debitoren || faktoren.Chk_Auto_Ausgez_Kreditoren ||
                faktoren.Chk_BilanzGuv)
            {
                faktoren.Projekt_Fibu = true;
            }

            // The stored values are the combo indices, whose meaning is fixed by the item order in
            // the constructor.
            faktoren.Cbx_Expandieren = Cbx_Expandieren.SelectedIndex;
            faktoren.Cbx_Kostaufteilung = Cbx_Kostaufteilung.SelectedIndex;
            faktoren.Cbx_Sql_Aktualisieren = Cbx_Sql_Aktualisieren.SelectedIndex;
            faktoren.Cbx_AktiveMandanten = Cbx_AktiveMandanten.SelectedIndex;

            faktoren.Opt_Automatik_Mandanten_Alle = Opt_Automatik_Mandanten_Alle.Checked;
            faktoren.Opt_Automatik_Mandanten_Auswahl = Opt_Automatik_Mandanten_Auswahl.Checked;

            // TryParse keeps the previous Lohn values when a box holds text that is not a number,
            // instead of throwing like the fields above.
            if (Int32.TryParse(Txt_VorJahre_Lohn.Text, out var vlOhn))
            {
                faktoren.Lohn_AnzahlVorjahre = vlOhn;
            }
            if (Int32.TryParse(Txt_JuengstesJahr_Lohn.Text, out var juengstesJahrLohn))
            {
                faktoren.Lohn_JuengstesJahr = juengstesJahrLohn;
            }

            return faktoren;
        }

        /// <summary>
        /// Writes the profile to AppData under DORRINEX\DorrinexDataCube, creating the folder first
        /// if needed. It never overwrites an existing profile file. The WK user and password are
        /// checked again here, although Btn_Speichern_Click already requires page 1 to be complete.
        /// </summary>
        private void Profil_Speichern()
        {
            if (!string.IsNullOrEmpty(Txt_WK_User.Text) & !string.IsNullOrEmpty(Txt_WK_Passwort.Text))
            {
                var myDocPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                var profilOrdner = Path.Combine(myDocPath, "DORRINEX", @"DorrinexDataCube");

                if (!Directory.Exists(profilOrdner))
                {
                    Directory.CreateDirectory(profilOrdner);
                }

                try
                {
                    // Fills the field's instance in place. The return value is the same object, so
                    // ignoring it loses nothing.
                    Action_FaktorenErmitteln(faktoren);

                    var jsonOutput = System.Text.Json.JsonSerializer.Serialize(faktoren);
                    var profilFile = Txt_ProfilName.Text + ".json";
                    Profilname = profilFile;
                    var fullFile = Path.Combine(profilOrdner, profilFile);

                    // A new name is written, confirmed and the form closes. For an existing name,
                    // Yes returns to page 1 with the name selected for editing, and No closes the
                    // form without writing anything.
                    if (!File.Exists(fullFile))
                    {
                        File.WriteAllText(fullFile, jsonOutput);
                        MessageBox.Show("Profil " + profilFile + " gespeichert.", profilFile,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Close();
                    }
                    else
                    {
                        switch (MessageBox.Show("Das Profil " + profilFile +
                                                " ist schon vorhanden. Wollen Sie einen anderen Namen vergeben?",
                                    "Neues Profil speichern", MessageBoxButtons.YesNo, MessageBoxIcon.Hand))
                        {
                            case DialogResult.Yes:
                                Tc_ProfileNew.SelectedTab = Tp_ProfilNew_Zugaenge;
                                Tc_ProfileNew.Focus();
                                Txt_ProfilName.Select();
                                Txt_ProfilName.SelectAll();
                                break;
                            case DialogResult.No:
                                Close();
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Neues Profil speichern");
                    Close();
                }
            }
            else
            {
                MessageBox.Show("Bitte erfassen sie einen WK-Benutzernamen und sein Passwort",
                "Fehler beim Speichern des Profils", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Btn_Speichern_Click(object sender, EventArgs e)
        {
            // Saving needs both access groups enabled and both Weiter buttons on. Going back and
            // emptying a required field on page 1 or 2 therefore blocks saving, even after page 5
            // has been reached.
            if(Grp_Zugang_Dorrinex.Enabled & Grp_Zugang_SqlServer.Enabled &
                Btn_Weiter_Zugangsdaten.Enabled & Btn_Weiter_MsSqlServer.Enabled)
            {
                Profil_Speichern();
            }
            else
            {
                MessageBox.Show("Das Profil kann nicht gespeichert werden. Bitte prüfen Sie Ihre Eingaben.",
                    "Profil speichern", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Adds page 2 only if it is missing, so going back and forward again does not add the tab
        /// twice.
        /// </summary>
        private void Btn_Weiter_Zugangsdaten_Click(object sender, EventArgs e)
        {
            if (!Tc_ProfileNew.TabPages.Contains(Tp_ProfilNew_MsSql))
            { Tc_ProfileNew.TabPages.Add(Tp_ProfilNew_MsSql); }

            Text = @"Profilassistent - Seite 2 von 5";
            Tc_ProfileNew.SelectedTab = Tp_ProfilNew_MsSql;
            Tc_ProfileNew.Focus();

            Grp_Zugang_SqlServer.Enabled = true;
            Grp_SQL_Dbo.Enabled = true;
            // The group has just been enabled, so this check now evaluates the SQL fields that
            // were pre-filled in the constructor. Complete data enables Weiter at once.
            CheckZugangsdaten_MsSql();
        }

        private void Btn_Weiter_MsSqlServer_Click(object sender, EventArgs e)
        {
            if (!Tc_ProfileNew.TabPages.Contains(Tp_ProfilNew_Bereiche))
            { Tc_ProfileNew.TabPages.Add(Tp_ProfilNew_Bereiche); }

            Text = @"Profilassistent - Seite 3 von 5";
            Tc_ProfileNew.SelectedTab = Tp_ProfilNew_Bereiche;
            Grp_Bereiche.Enabled = true;
            // Page 3 has no required fields, so its Weiter button is switched on right away.
            Btn_Weiter_Bereiche.Enabled = true;

        }

        private void Btn_Weiter_Bereiche_Click(object sender, EventArgs e)
        {
            // Guards against a click before page 3 has been opened through the forward path.
            if (!Grp_Bereiche.Enabled) return;

            if (!Tc_ProfileNew.TabPages.Contains(Tp_ProfilNew_Mandanten))
            { Tc_ProfileNew.TabPages.Add(Tp_ProfilNew_Mandanten); }

            Text = @"Profilassistent - Seite 4 von 5";
            Tc_ProfileNew.SelectedTab = Tp_ProfilNew_Mandanten;
            Tc_ProfileNew.Focus();

            Grp_Mandanten_VonBis.Enabled = true;
            Btn_Weiter_Mandanten.Enabled = true;
        }

        private void Btn_Weiter_Mandanten_Click(object sender, EventArgs e)
        {
            if (!Grp_Mandanten_VonBis.Enabled) return;

            if (!Tc_ProfileNew.TabPages.Contains(Tp_ProfilNew_Einstellungen))
            { Tc_ProfileNew.TabPages.Add(Tp_ProfilNew_Einstellungen); }

            Text = @"Profilassistent - Seite 5 von 5";
            Tc_ProfileNew.SelectedTab = Tp_ProfilNew_Einstellungen;
            Grp_Einstellung_Allgemein.Enabled = true;

            // Saving becomes possible only once page 5 has been reached. Btn_Speichern_Click still
            // checks the page 1 and 2 state again.
            Btn_Speichern.Enabled = true;
        }

        /// <summary>
        /// The Back handlers only change the selected tab. Pages already added stay in the tab
        /// control and keep their values.
        /// </summary>
        private void Btn_Back_MsSqlServer_Click(object sender, EventArgs e)
        {
            Tc_ProfileNew.SelectedTab = Tp_ProfilNew_Zugaenge;
        }

        private void Btn_Back_Bereiche_Click(object sender, EventArgs e)
        {
            Tc_ProfileNew.SelectedTab = Tp_ProfilNew_MsSql;
        }

        private void Btn_Back_Mandanten_Click(object sender, EventArgs e)
        {
            Tc_ProfileNew.SelectedTab = Tp_ProfilNew_Bereiche;
        }

        private void Btn_Back_Einstellungen_Click(object sender, EventArgs e)
        {
            Tc_ProfileNew.SelectedTab = Tp_ProfilNew_Mandanten;
        }

        private void Btn_SQL_Server_Search_Click(object sender, EventArgs e)
        {
            Dbo_Server_Search();
        }

        private void Btn_SQL_Database_Search_Click(object sender, EventArgs e)
        {
            Auslesen_Datenbanken();
        }

        /// <summary>
        /// Makes the client master box impossible to uncheck. Setting Checked back to true raises
        /// CheckedChanged once more, but the value no longer changes, so there is no loop.
        /// </summary>
        private void Chk_Auto_Mandant_CheckedChanged(object sender, EventArgs e)
        {
            Chk_Auto_Mandant.Checked = true;
        }

        /// <summary>
        /// Uses column 0 of the clicked row whatever cell was clicked. The null check is on the
        /// clicked cell, not on column 0.
        /// </summary>
        private void dgv_Datenbanken_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Übernimmt den Namen der angeklickten Datenbank
            if (e.RowIndex >= 0 & e.ColumnIndex >= 0)
            {
                if (dgv_Datenbanken.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                {
                    Cursor = Cursors.WaitCursor;
                    Txt_Sql_Datenbank.Text = dgv_Datenbanken.Rows[e.RowIndex].Cells[0].Value.ToString();
                    Cursor = Cursors.Default;
                }
            }
            // Lets pending UI messages run, such as the repaint after the cursor change and the
            // new text.
            Application.DoEvents();
        }

        // ********************************************************************************************************

        // DataGridWiew Mandanten von bis.

        private void dgv_WK_Mandanten_VonBis_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only text-box editors get the key filter; the grid's two columns are text-box
            // columns.
            var tbox = e.Control as TextBox;

            if (tbox is not null)
            {
                // Remove an existing event-handler, if present, to avoid 
                // adding multiple handlers when the editing control is reused.
                tbox.KeyPress -= Column_KeyPress;

                // Determine which cell or column is being edited
                var col = dgv_WK_Mandanten_VonBis.CurrentCell.ColumnIndex;


                // Attach the event handler for Spalte 0 und 1 
                if (col == 0 || col == 1)
                {
                    // Both columns of the grid are 0 and 1, so every cell edit gets
                    // Column_KeyPress: digits, control keys and at most one dot.
                    tbox.KeyPress += Column_KeyPress;
                }
            }
        }

        /// <summary>
        /// Keeps each row a valid range after an edit: Bis is never empty or smaller than a numeric
        /// Von. A row left fully empty is removed when filled rows follow it.
        /// </summary>
        private void dgv_WK_Mandanten_VonBis_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewRow currentRow = dgv_WK_Mandanten_VonBis.Rows[e.RowIndex];

            var cell0Value = currentRow.Cells[0].Value?.ToString();
            var cell1Value = currentRow.Cells[1].Value?.ToString();

            // Editing Von: clearing it also clears Bis. For a numeric Von, an empty, non-numeric
            // or smaller Bis is raised to Von; Von 100 with Bis 50 becomes Bis 100. A Von such as
            // "10.5" does not parse as an int, so Bis is left alone.
            if (e.ColumnIndex == 0)
            {
                // Falls Zelle 0 leer ist, Zelle 1 auch löschen
                if (string.IsNullOrWhiteSpace(cell0Value))
                {
                    currentRow.Cells[1].Value = string.Empty;
                }
                else
                {
                    // Falls Zelle 0 eine Zahl hat, Zelle 1 setzen, wenn sie leer ist oder kleiner
                    if (int.TryParse(cell0Value, out int val0) &&
                        (string.IsNullOrWhiteSpace(cell1Value) ||
                         !int.TryParse(cell1Value, out int val1) || val1 < val0))
                    {
                        currentRow.Cells[1].Value = val0;
                    }
                }
            }
            else if (e.ColumnIndex == 1)
            {
                // Zelle 0 darf nicht leer sein, wenn Zelle 1 gefüllt ist
                if (string.IsNullOrWhiteSpace(cell0Value) && !string.IsNullOrWhiteSpace(cell1Value))
                {
                    MessageBox.Show("Spalte 1 darf nicht leer sein, wenn Spalte 2 einen Wert enthält.",
                        "Eingabefehler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    currentRow.Cells[1].Value = string.Empty;
                    return;
                }

                // Validierung der Werte
                if (!string.IsNullOrWhiteSpace(cell0Value) && int.TryParse(cell0Value, out int val0))
                {
                    if (string.IsNullOrWhiteSpace(cell1Value))
                    {
                        MessageBox.Show("Spalte 2 darf nicht leer sein, wenn Spalte 1 einen Wert enthält.",
                            "Eingabefehler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        currentRow.Cells[1].Value = val0;
                    }
                    else if (int.TryParse(cell1Value, out int val1) && val1 < val0)
                    {
                        MessageBox.Show("Der Wert in Spalte 2 darf nicht kleiner sein als der Wert in Spalte 1.",
                            "Ungültiger Bereich", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        currentRow.Cells[1].Value = val0;
                    }
                }
            }

            // Falls Zelle 0 und 1 beide leer sind und danach noch gefüllte Zeilen folgen, die Zeile löschen
            bool isCell0Empty = string.IsNullOrWhiteSpace(currentRow.Cells[0].Value?.ToString());
            bool isCell1Empty = string.IsNullOrWhiteSpace(currentRow.Cells[1].Value?.ToString());

            // Rechecks the cells after the fixes above. The new-row line at the bottom is never
            // removed.
            if (isCell0Empty && isCell1Empty && !currentRow.IsNewRow)
            {
                // An empty row is removed only when a later row has content. An empty last data
                // row stays, and Action_FaktorenErmitteln skips it because its cells are not both
                // non-null.
                if (dgv_WK_Mandanten_VonBis.Rows
                    .Cast<DataGridViewRow>()
                    .Where(r => !r.IsNewRow && r.Index > e.RowIndex)
                    .Any(r =>
                        !string.IsNullOrWhiteSpace(r.Cells[0].Value?.ToString()) ||
                        !string.IsNullOrWhiteSpace(r.Cells[1].Value?.ToString())))
                {
                    // Removed once the end-edit event is over: removing the row inside it is a
                    // reentrant call that the grid refuses.
                    BeginInvoke(new Action(() =>
                    {
                        // The row may have left the grid before the deferred call runs; this check
                        // skips the removal then.
                        if (currentRow.DataGridView != null)
                        {
                            dgv_WK_Mandanten_VonBis.Rows.Remove(currentRow);
                        }
                    }));
                }
            }

        }

        /// <summary>
        /// Filters keys typed into the Von and Bis editors. Control characters such as Backspace
        /// pass, so editing keys keep working.
        /// </summary>
        private void Column_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Nur Steuerzeichen, Ziffern und den Punkt zulassen
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                e.Handled = true;
            }

            // Allow only one decimal point
            if (e.KeyChar == '.' && (sender as TextBox)!.Text.IndexOf('.') > -1)
            {
                e.Handled = true;
            }

        }

        /// <summary>
        /// The profile name gates the whole page 1 access group: clearing the name disables the
        /// group and tints the field.
        /// </summary>
        private void Txt_ProfilName_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Txt_ProfilName.Text))
            {
                Txt_ProfilName.BackColor = Color.Bisque;
                Grp_Zugang_Dorrinex.Enabled = false;
            }
            else
            {
                Txt_ProfilName.BackColor = default(Color);
                Grp_Zugang_Dorrinex.Enabled = true;
            }
            CheckZugangsdaten_DORRINEX();
        }

        private void Txt_WK_User_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Txt_WK_User.Text))
            {
                Txt_WK_User.BackColor = Color.Bisque;
            }
            else
            {
                Txt_WK_User.BackColor = default(Color);
            }
            CheckZugangsdaten_DORRINEX();
        }

        private void Txt_WK_Passwort_TextChanged(object sender, EventArgs e)
        {
            CheckZugangsdaten_DORRINEX();
        }

        private void Txt_OrgIdName_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Txt_OrgIdName.Text))
            {
                Txt_OrgIdName.BackColor = Color.Bisque;
            }
            else
            {
                Txt_OrgIdName.BackColor = default(Color);
            }
            CheckZugangsdaten_DORRINEX();
        }

        /// <summary>
        /// Choosing a database enables the designation box and pre-fills it with the database
        /// description. Setting that text runs Txt_OrgIdName_TextChanged, which rechecks page 1.
        /// </summary>
        private void Wk_Cbx_AddDatenbank_SelectedIndexChanged(object sender, EventArgs e)
        {
            Txt_OrgIdName.Enabled = true;
            Txt_OrgIdName.Text = Wk_Cbx_AddDatenbank.SelectedItem as string;
        }

        /// <summary>
        /// Each of the four SQL handlers tints its own field when empty and rechecks page 2.
        /// CheckZugangsdaten_MsSql ignores the change until page 2 has been opened.
        /// </summary>
        private void Txt_Sql_User_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Txt_Sql_User.Text))
            {
                Txt_Sql_User.BackColor = Color.Bisque;
            }
            else
            {
                Txt_Sql_User.BackColor = default(Color);
            }
            CheckZugangsdaten_MsSql();
        }

        private void Txt_Sql_Password_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Txt_Sql_Password.Text))
            {
                Txt_Sql_Password.BackColor = Color.Bisque;
            }
            else
            {
                Txt_Sql_Password.BackColor = default(Color);
            }
            CheckZugangsdaten_MsSql();
        }

        private void Txt_Sql_Server_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Txt_Sql_Server.Text))
            {
                Txt_Sql_Server.BackColor = Color.Bisque;
            }
            else
            {
                Txt_Sql_Server.BackColor = default(Color);
            }
            CheckZugangsdaten_MsSql();
        }

        private void Txt_Sql_Datenbank_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Txt_Sql_Datenbank.Text))
            {
                Txt_Sql_Datenbank.BackColor = Color.Bisque;
            }
            else
            {
                Txt_Sql_Datenbank.BackColor = default(Color);
            }
            CheckZugangsdaten_MsSql();
        }

        /// <summary>
        /// Clearing the previous-years box writes "0", which raises this handler once more with a
        /// non-empty value. The text is selected so the next digit replaces it.
        /// </summary>
        private void Txt_VorJahre_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Txt_VorJahre.Text))
            {
                Txt_VorJahre.Text = "0";
                Txt_VorJahre.Select();
                Txt_VorJahre.SelectAll();
            }

            // Keeps the settled previous years no larger than the previous years. Example:
            // VorJahre changed to 1 while Ausgezifferte is 2 sets Ausgezifferte to "1". Its own
            // handler then sees 1 > 1 as false and shows no message.
            if (!string.IsNullOrEmpty(Txt_VorJahre_Ausgezifferte.Text)
                && int.TryParse(Txt_VorJahre.Text, out int vorJahre)
                && int.TryParse(Txt_VorJahre_Ausgezifferte.Text, out int ausgezifferte) && vorJahre < ausgezifferte)
            {
                Txt_VorJahre_Ausgezifferte.Text = Txt_VorJahre.Text;
            }
        }

        private void Txt_AeltestesJahr_TextChanged(object sender, EventArgs e)
        {
            // An emptied oldest-year box is refilled with the current year minus 10, not the minus
            // 5 used as the constructor default.
            if (string.IsNullOrEmpty(Txt_AeltestesJahr.Text))
            {
                Txt_AeltestesJahr.Text = Convert.ToString(DateTime.Now.Year - 10);
                Txt_AeltestesJahr.Select();
                Txt_AeltestesJahr.SelectAll();
            }
        }

        private void Txt_VorJahre_Ausgezifferte_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Txt_VorJahre_Ausgezifferte.Text))
            {
                Txt_VorJahre_Ausgezifferte.Text = "0";
                Txt_VorJahre_Ausgezifferte.Select();
                Txt_VorJahre_Ausgezifferte.SelectAll();
            }

            // Unlike the clamp in Txt_VorJahre_TextChanged, a value larger than VorJahre here is
            // not lowered to it. The user is told, and the box is reset to "0". Example: VorJahre
            // 2 and input 3 give the message, then 0.
            if (!string.IsNullOrEmpty(Txt_VorJahre_Ausgezifferte.Text)
                && int.TryParse(Txt_VorJahre_Ausgezifferte.Text, out int ausgezifferte)
                && int.TryParse(Txt_VorJahre.Text, out int vorJahre) && ausgezifferte > vorJahre)
            {
                MessageBox.Show("Der Wert darf nicht größer sein als bei den Vorjahren der Wirtschaftsjahre",
                    "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Txt_VorJahre_Ausgezifferte.Text = "0";
            }
        }

        private void Txt_BuKrSaldenliste_TextChanged(object sender, EventArgs e)
        {
            // Accepts empty text, so the user can retype, or an integer up to 31. Anything else is
            // replaced by the BuKrSaldenliste value held in faktoren. MaxLength 2 and the digit
            // filter leave 32 to 99 as the values this rejects, for example 45.
            if (!string.IsNullOrEmpty(Txt_BuKrSaldenliste.Text) && (!int.TryParse(Txt_BuKrSaldenliste.Text, out int saldenliste) || saldenliste > 31))
            {
                Txt_BuKrSaldenliste.Text = faktoren.BuKrSaldenliste.ToString();
                Txt_BuKrSaldenliste.Select();
                Txt_BuKrSaldenliste.SelectAll();
            }
        }

        private void Txt_BuKrSaldenliste_Leave(object sender, EventArgs e)
        {
            // Leaving the box empty restores the value from faktoren, so Convert.ToInt32 in
            // Action_FaktorenErmitteln does not meet an empty string.
            if (string.IsNullOrEmpty(Txt_BuKrSaldenliste.Text))
            {
                Txt_BuKrSaldenliste.Text = faktoren.BuKrSaldenliste.ToString();
            }
        }

        /// <summary>
        /// Lets only digits and control characters through for the numeric settings boxes. Unlike
        /// Column_KeyPress, it allows no dot, since these boxes take whole numbers of years and
        /// days.
        /// </summary>
        private void TxtNummer_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar))
            {
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// KeyPreview is set on the form, so Escape closes the wizard from any control without
        /// saving, like the Abbruch button.
        /// </summary>
        private void Form_Profile_New_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }
    }
}
