/*
 * Shows three views on one form: a paged, filterable list of rows from the Protocol table, a
 * per-table summary built from Protocol plus counts and maximum dates read from the target tables,
 * and a searchable list parsed from logfileDataCube_*.txt files in the log folder. Each database
 * load opens and disposes its own connection from the stored server, database and login values, so
 * the views refresh independently of one another. The optional OrgIdName binds the form to one
 * site: it is preselected and locked in both site combo boxes and overrides them whenever WHERE
 * conditions are built. Two flags suppress SelectedIndexChanged reloads while combo boxes are
 * filled by code. Paging state lives in three counters that Protocol_Laden recomputes and clamps
 * on every load.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TelroVo.DataCube.Parameter;

namespace TelroVo.DataCube
{
    /// <summary>
    /// Protokoll- und Übersichtsansicht mit Filtern und Paging.
    /// Zeigt die Protokolltabelle (<c>Protocol</c>), eine Übersicht je Zieltabelle sowie
    /// die Fehlerlogs <c>logfileDataCube_*.txt</c> mit Suchfunktion an.
    /// </summary>
    public partial class FormProtokoll : Form
    {
        /// <summary>
        /// 1-based page shown in the details grid; the paging buttons change it and Protocol_Laden
        /// pulls it back into 1.._anzahlSeiten after counting the matching rows.
        /// </summary>
        private int _aktuelleSeite = 1;    // Aktuelle Seite in der Paginierung
        /// <summary>
        /// Derived from _anzahlGesamt and never below 1, so with no matching rows the label reads
        /// "Seite 1 / 1" rather than showing page 0.
        /// </summary>
        private int _anzahlSeiten = 1;     // Anzahl Seiten in der Paginierung

        /// <summary>
        /// Background of normal rows in all three grids; Color2 is applied to every other row
        /// through AlternatingRowsDefaultCellStyle.
        /// </summary>
        Color Color1 = Color.White;        // Erste Hintergrundfarbe für Datenbankeinträge
        Color Color2 = Color.Beige;        // Zweite Hintergrundfarbe für Datenbankeinträge

        /// <summary>
        /// Anzahl Zeilen pro Seite in der Paginierung.
        /// </summary>
        private const int SeitenGroesse = 100;

        /// <summary>
        /// Filterwert für "alle" (kein Filter).
        /// </summary>
        private const string FilterAlle = "(alle)";

        /// <summary>
        /// Number of Protocol rows matching the current filters, set by the COUNT query in
        /// Protocol_Laden and shown in the status label.
        /// </summary>
        private int _anzahlGesamt = 0;

        /// <summary>
        /// Connection values handed to Sql_Helper on every load; no connection is kept open between
        /// loads.
        /// </summary>
        private string Database { get; set; }
        private string Server { get; set; }
        private string User { get; set; }
        private string Password { get; set; }
        /// <summary>
        /// When set, binds the form to one site: it overrides both site combo boxes and they are
        /// locked in Filter_Befuellen.
        /// </summary>
        private string OrgIdName { get; set; }

        /// <summary>
        /// Flag, um den Übersichts-Filter ohne Neuladen zu befüllen.
        /// </summary>
        private bool _uebersichtFilterFuellen = false;
        /// <summary>
        /// Flag, um die ErrorLog-Logdateien ohne Neuladen zu befüllen.
        /// </summary>
        private bool _errorLogDateienFuellen = false;
        /// <summary>
        /// Inhalt der aktuell ausgewählten ErrorLog-Logdatei.
        /// </summary>
        private DataTable _errorLogTabelle;

        /// <summary>
        /// Regulärer Ausdruck für eine ErrorLog-Logzeile mit Zeitstempel,
        /// Quelle (Datei.Member (Zeile n)) und Meldung.
        /// </summary>
        private static readonly Regex _errorLogRegex = new Regex(
              @"^(?<zeit>\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}): \[(?<quelle>[^\]]*)\] (?<meldung>.*)$"
            , RegexOptions.Compiled);

        /// <summary>
        /// Regulärer Ausdruck zum Zerlegen einer Quelle der Form
        /// <c>datei.member (Zeile n)</c>.
        /// </summary>
        private static readonly Regex _errorLogQuelleRegex = new Regex(
              @"^(?<datei>.+?)\.(?<member>[^.]+) \(Zeile (?<zeile>\d+)\)$"
            , RegexOptions.Compiled);

        /// <summary>
        /// Konstruktor. Befüllt die Filter und lädt Protokoll, Übersicht und Logdateien.
        /// </summary>
        public FormProtokoll(string database, string server, string user, string password, string orgIdName = null)
        {
            // Must run first, because every control used below is created here.
            InitializeComponent();

            Database = database;
            Server = server;
            User = user;
            Password = password;
            OrgIdName = orgIdName;

            // Hides the resize grip at the right end of the status strip, next to the paging
            // buttons.
            statusStrip1.SizingGrip = false;

            // Filters are filled before anything loads because Filter_WhereKlausel and
            // Uebersicht_StandortKlausel read the selected combo items.
            Filter_Befuellen();

            Protocol_Laden();
            Uebersicht_Laden();
            // Called with no file to keep, so the log name that sorts highest is selected and
            // loaded.
            ErrorLog_DateienBefuellen();
        }

        /// <summary>
        /// Befüllt die Filter-ComboBoxen mit den im Datenbestand vorhandenen Werten.
        /// </summary>
        private void Filter_Befuellen()
        {
            // The run values are fixed and not read from the database; index 0, "(alle)", means no
            // run filter.
            Ts_Cmb_ApplicationRun.Items.Clear();
            Ts_Cmb_ApplicationRun.Items.Add(FilterAlle);
            Ts_Cmb_ApplicationRun.Items.Add("onpremise");
            Ts_Cmb_ApplicationRun.Items.Add("automatic");
            Ts_Cmb_ApplicationRun.SelectedIndex = 0;

            Ts_Cmb_OrgIdName.Items.Clear();
            Ts_Cmb_OrgIdName.Items.Add(FilterAlle);

            Ts_Cmb_Profil.Items.Clear();
            Ts_Cmb_Profil.Items.Add(FilterAlle);

            // If the connection fails, the OrgIdName and Profil lists keep only "(alle)" and
            // nothing is shown here; Protocol_Laden reports the missing connection when it runs.
            using (SqlConnection conn = Sql_Helper.ErstelleVerbindung_Datenbank(Server, Database, User, Password, out bool success))
            {
                if (success)
                {
                    try
                    {
                        // Distinct-Werte der Filterspalten aus dem Protokoll laden.
                        Distinct_Laden(conn, "OrgIdName", Ts_Cmb_OrgIdName);
                        Distinct_Laden(conn, "Profil", Ts_Cmb_Profil);
                    }
                    catch (Exception ex)
                    {
                        // Exceptions while reading distinct values are only logged; values added
                        // before the failure stay in the list.
                        ErrorLogger.Log("Fehler beim Befüllen der Filter: ", ex);
                    }
                }
            }

            // Bei Mandantenbindung: fixen Standort aufnehmen, setzen und sperren.
            if (!string.IsNullOrEmpty(OrgIdName))
            {
                // The bound site may not occur in Protocol, so it is added if missing; otherwise
                // setting SelectedItem to it would not select anything.
                if (!Ts_Cmb_OrgIdName.Items.Contains(OrgIdName))
                {
                    Ts_Cmb_OrgIdName.Items.Add(OrgIdName);
                }

                Ts_Cmb_OrgIdName.SelectedItem = OrgIdName;
                // Locked so the user cannot switch away from the bound site;
                // Ts_Btn_Filter_Reset_Click checks Enabled for the same reason.
                Ts_Cmb_OrgIdName.Enabled = false;
            }
            else
            {
                Ts_Cmb_OrgIdName.SelectedIndex = 0;
            }

            Ts_Cmb_Profil.SelectedIndex = 0;

            // Standort-Filter der Übersicht befüllen (gleiche Werte, anderer Filter).
            _uebersichtFilterFuellen = true;
            // The flag set just before keeps Ts_Cmb_Uebersicht_OrgId_SelectedIndexChanged from
            // loading the overview while the list is rebuilt; the constructor loads it once
            // afterwards.
            try
            {
                Ts_Cmb_Uebersicht_OrgId.Items.Clear();

                // Copies every item, including the bound site added above, so both site filters
                // offer identical choices.
                foreach (object item in Ts_Cmb_OrgIdName.Items)
                {
                    Ts_Cmb_Uebersicht_OrgId.Items.Add(item);
                }

                if (!string.IsNullOrEmpty(OrgIdName))
                {
                    Ts_Cmb_Uebersicht_OrgId.SelectedItem = OrgIdName;
                    Ts_Cmb_Uebersicht_OrgId.Enabled = false;
                }
                else
                {
                    Ts_Cmb_Uebersicht_OrgId.SelectedIndex = 0;
                }
            }
            finally
            {
                // Cleared in finally so an exception while filling cannot leave later user
                // selections ignored.
                _uebersichtFilterFuellen = false;
            }
        }

        /// <summary>
        /// Fügt in das übergebene Kombinationsfeld die im Datenbestand vorhandenen
        /// Distinct-Werte der angegebenen Spalte ein.
        /// </summary>
        private void Distinct_Laden(SqlConnection conn
            , string spalte
            , ToolStripComboBox combo)
        {
            // The column name goes into the SQL text because column names cannot be parameters;
            // the two calls here pass only the fixed names OrgIdName and Profil. NULLs are
            // excluded and values arrive sorted, so they follow "(alle)" in ascending order.
            using (SqlCommand cmd = new SqlCommand(
                "SELECT DISTINCT " + spalte + " FROM Protocol WHERE " + spalte + " IS NOT NULL ORDER BY " + spalte
                , conn))
            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    // A SQL NULL arrives as DBNull rather than null; the IS NOT NULL condition
                    // already keeps those out.
                    string wert = reader[0] == null ? null : reader[0].ToString();

                    // Empty strings and the placeholder "-" are not offered as choices.
                    if (!string.IsNullOrEmpty(wert) && wert != "-")
                    {
                        combo.Items.Add(wert);
                    }
                }
            }
        }

        /// <summary>
        /// Erstellt die WHERE-Klausel anhand der aktuellen Filtereinstellungen und
        /// hängt an das übergebene SqlCommand die Parameter an.
        /// </summary>
        private string Filter_WhereKlausel(SqlCommand cmd)
        {
            // Collects one condition per active filter, joins them with AND and adds each value as
            // a named parameter to the given command, so the text and the parameters always belong
            // together.
            List<string> bedingungen = new List<string>();

            // Mandantenbindung hat Vorrang vor der Filter-ComboBox.
            string orgIdName = string.IsNullOrEmpty(OrgIdName) == true
                ? Ts_Cmb_OrgIdName.SelectedItem as string : OrgIdName;

            if (!string.IsNullOrEmpty(orgIdName) && orgIdName != FilterAlle)
            {
                bedingungen.Add("OrgIdName = @OrgIdName");
                cmd.Parameters.AddWithValue("@OrgIdName", orgIdName);
            }

            string run = Ts_Cmb_ApplicationRun.SelectedItem as string;

            if (!string.IsNullOrEmpty(run) && run != FilterAlle)
            {
                bedingungen.Add("ApplicationRun = @ApplicationRun");
                cmd.Parameters.AddWithValue("@ApplicationRun", run);
            }

            string profil = Ts_Cmb_Profil.SelectedItem as string;

            if (!string.IsNullOrEmpty(profil) && profil != FilterAlle)
            {
                bedingungen.Add("Profil = @Profil");
                cmd.Parameters.AddWithValue("@Profil", profil);
            }

            // Checked reflects the picker's check box, which starts unticked, so no date filter
            // applies until the user ticks it.
            if (dtp_Datum.Checked)
            {
                // Half-open day range: for a chosen day D, rows from D 00:00 up to but excluding
                // D+1 00:00 match, whatever time of day Exportdatum holds.
                bedingungen.Add("Exportdatum >= @DatumVon AND Exportdatum < @DatumBis");
                cmd.Parameters.AddWithValue("@DatumVon", dtp_Datum.Value.Date);
                cmd.Parameters.AddWithValue("@DatumBis", dtp_Datum.Value.Date.AddDays(1));
            }

            // Example: site "X" and profile "P" selected, run "(alle)", date unticked gives "
            // WHERE OrgIdName = @OrgIdName AND Profil = @Profil"; with no active filter the empty
            // string leaves the caller's SQL unfiltered.
            return bedingungen.Count > 0
                ? " WHERE " + string.Join(" AND ", bedingungen)
                : string.Empty;
        }

        /// <summary>
        /// Lädt die Protokollzeilen der aktuellen Seite anhand der gesetzten Filter.
        /// </summary>
        private void Protocol_Laden()
        {
            // Cleared first so a failed or empty load leaves an empty grid rather than the
            // previous page.
            dgv_Logs.DataSource = null;

            using (SqlConnection conn = Sql_Helper.ErstelleVerbindung_Datenbank(Server, Database, User, Password, out bool success))
            {
                if (!success)
                {
                    Status_Lbl_Anzahl.Text = "Keine Verbindung zur Datenbank.";
                    // Label and buttons are refreshed with the unchanged counters before the early
                    // return.
                    Seitennavigation_Aktualisieren();
                    return;
                }

                try
                {
                    // Gesamtzahl der Zeilen anhand der aktuellen Filter ermitteln.
                    using (SqlCommand cmdCount = new SqlCommand(string.Empty, conn))
                    {
                        // The WHERE text is built against this command so its parameters land on
                        // it; the page query below builds it again for its own command, since
                        // parameters belong to one SqlCommand.
                        string whereClause = Filter_WhereKlausel(cmdCount);
                        cmdCount.CommandText = "SELECT COUNT(*) FROM Protocol" + whereClause;
                        _anzahlGesamt = Convert.ToInt32(cmdCount.ExecuteScalar());
                    }

                    // Seitenzahl und aktuelle Seite in den gültigen Bereich bringen.
                    _anzahlSeiten = Math.Max(1, (int)Math.Ceiling(_anzahlGesamt / (double)SeitenGroesse));

                    // Example: 250 matching rows give ceiling(2.5) = 3 pages and 0 rows give
                    // Max(1, 0) = 1; a page left out of range, such as 4 after a filter shrank the
                    // result, is pulled back to 3.
                    if (_aktuelleSeite < 1) _aktuelleSeite = 1;
                    if (_aktuelleSeite > _anzahlSeiten) _aktuelleSeite = _anzahlSeiten;

                    // Zeilen der aktuellen Seite abfragen (Paging inkl. Filter).
                    using (SqlCommand cmd = new SqlCommand(string.Empty, conn))
                    {
                        string whereClause = Filter_WhereKlausel(cmd);

                        // Newest rows first; OFFSET/FETCH needs the ORDER BY. Page 3 with 100 rows
                        // per page gives offset 200 and returns rows 201 to 300, or fewer on the
                        // last page.
                        cmd.CommandText = "SELECT * FROM Protocol"
                            + whereClause
                            + " ORDER BY Exportdatum DESC"
                            + " OFFSET @Offset ROWS FETCH NEXT @Anzahl ROWS ONLY";
                        cmd.Parameters.AddWithValue("@Offset", (_aktuelleSeite - 1) * SeitenGroesse);
                        cmd.Parameters.AddWithValue("@Anzahl", SeitenGroesse);

                        using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                        {
                            DataSet ds = new DataSet();
                            adapter.Fill(ds);

                            // An empty page leaves the grid unbound, since DataSource was cleared
                            // above, and the status shows a no-data text instead of the count.
                            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                            {
                                KonfiguriereDgvLogs(ds.Tables[0]);
                                Status_Lbl_Anzahl.Text = _anzahlGesamt + " Protokollzeilen";
                            }
                            else
                            { 
                                Status_Lbl_Anzahl.Text = "Keine Protokolldaten vorhanden.";
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors from either query are shown to the user; the paging controls still
                    // update below with whatever counters were set before the failure.
                    MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Status_Lbl_Anzahl.Text = "Fehler beim Laden der Protokolldaten.";
                }
            }

            Seitennavigation_Aktualisieren();
        }

        /// <summary>
        /// Aktualisiert die Anzeige der Paging-Navigation im Statusbereich.
        /// </summary>
        private void Seitennavigation_Aktualisieren()
        {
            // Buttons toward the first page are enabled only above page 1 and those toward the
            // last only below _anzahlSeiten; with a single page all four are disabled.
            Status_Lbl_Seite.Text = "Seite " + _aktuelleSeite + " / " + _anzahlSeiten;

            Ts_Btn_Seite_Erste.Enabled = _aktuelleSeite > 1;
            Ts_Btn_Seite_Zurueck.Enabled = _aktuelleSeite > 1;
            Ts_Btn_Seite_Vor.Enabled = _aktuelleSeite < _anzahlSeiten;
            Ts_Btn_Seite_Letzte.Enabled = _aktuelleSeite < _anzahlSeiten;
        }

        private void Ts_Btn_Seite_Erste_Click(object sender, EventArgs e)
        {
            _aktuelleSeite = 1;
            Protocol_Laden();
        }

        private void Ts_Btn_Seite_Zurueck_Click(object sender, EventArgs e)
        {
            // The button is enabled only above page 1, so this stays at least 1; Protocol_Laden
            // clamps the value in any case.
            _aktuelleSeite--;
            Protocol_Laden();
        }

        private void Ts_Btn_Seite_Vor_Click(object sender, EventArgs e)
        {
            // The button is disabled on the last page; if rows vanished since the last count, the
            // clamp in Protocol_Laden handles the new, smaller page count.
            _aktuelleSeite++;
            Protocol_Laden();
        }

        private void Ts_Btn_Seite_Letzte_Click(object sender, EventArgs e)
        {
            // Uses the page count from the previous load; Protocol_Laden recounts, so if rows were
            // added since, this lands on the former last page rather than the new one.
            _aktuelleSeite = _anzahlSeiten;
            Protocol_Laden();
        }

        /// <summary>
        /// Erzeugt die Standort-Bedingung der Übersicht anhand der Mandantenbindung
        /// oder des Standort-Filters und hängt den Parameter an das SqlCommand an.
        /// </summary>
        private string Uebersicht_StandortKlausel(SqlCommand cmd)
        {
            // Same precedence as Filter_WhereKlausel: the bound site wins over the overview combo
            // box. Each call adds @OrgIdName to the given command, so it is called once per new
            // command, as every caller here does.
            string orgIdName = string.IsNullOrEmpty(OrgIdName) == true
                ? Ts_Cmb_Uebersicht_OrgId.SelectedItem as string : OrgIdName;

            if (!string.IsNullOrEmpty(orgIdName) && orgIdName != FilterAlle)
            {
                cmd.Parameters.AddWithValue("@OrgIdName", orgIdName);
                return "OrgIdName = @OrgIdName";
            }

            // Empty means no site condition; every caller then omits WHERE entirely.
            return string.Empty;
        }

        /// <summary>
        /// Lädt die Übersicht: den letzten Exportlauf (Zeitpunkt) sowie pro Tabelle den letzten
        /// geschriebenen Zeitpunkt und die Anzahl zuletzt geschriebener Zeilen. Die Ermittlung
        /// erfolgt aus den Protokolldaten (Status = 'Tabelle befüllt').
        /// </summary>
        private void Uebersicht_Laden()
        {
            // Reset before the connection attempt so stale values do not remain after a failure.
            dgv_Uebersicht.DataSource = null;
            lbl_LetzterLauf.Text = "Letzter Lauf: -";

            using (SqlConnection conn = Sql_Helper.ErstelleVerbindung_Datenbank(Server, Database, User, Password, out bool success))
            {
                if (!success)
                {
                    lbl_LetzterLauf.Text = "Letzter Lauf: keine Verbindung zur Datenbank.";
                    return;
                }

                try
                {
                    // Letzter Exportlauf (aktuell gültige Standort-Bindung).
                    using (SqlCommand cmdLauf = new SqlCommand(string.Empty, conn))
                    {
                        string standortKlausel = Uebersicht_StandortKlausel(cmdLauf);

                        // MAX over all Protocol rows of the site, whatever their status; with no
                        // matching rows the result is DBNull, handled below.
                        cmdLauf.CommandText = "SELECT MAX(Exportdatum) FROM Protocol"
                            + (string.IsNullOrEmpty(standortKlausel) == true ? string.Empty
                                : " WHERE " + standortKlausel);

                        object laufObj = cmdLauf.ExecuteScalar();

                        // Shown day first with seconds; DBNull or null means the site has no
                        // Protocol rows yet.
                        lbl_LetzterLauf.Text = laufObj != null && laufObj != DBNull.Value
                            ? "Letzter Lauf: " + Convert.ToDateTime(laufObj).ToString("dd.MM.yyyy HH:mm:ss")
                            : "Letzter Lauf: keine Daten vorhanden.";
                    }

                    // Je Tabelle: letzter geschriebener Zeitpunkt + Anzahl geschriebener/
                    // gelöschter Zeilen aus dem Protokoll (Schreibvorgang je Tabelle).
                    using (SqlCommand cmd = new SqlCommand(string.Empty, conn))
                    {
                        string standortKlausel = Uebersicht_StandortKlausel(cmd);
                        // Only rows marked as filled tables with a real table name count; the N
                        // prefix keeps the umlaut in a Unicode literal.
                        string protokollFilter = " WHERE Status = N'Tabelle befüllt' AND ADD_Beschreibung <> '-'";

                        if (!string.IsNullOrEmpty(standortKlausel))
                        {
                            protokollFilter += " AND " + standortKlausel;
                        }

                        // ROW_NUMBER per table ordered by Exportdatum DESC numbers each table's
                        // newest fill as 1, so rn = 1 keeps exactly one row per table with its
                        // last write time and SqlTableClear value. Rows tied on Exportdatum are
                        // numbered in no defined order.
                        cmd.CommandText = "SELECT t.ADD_Beschreibung AS Tabelle"
                            + ", t.Exportdatum AS LetzteAktualisierung"
                            + ", t.SqlTableClear AS Zeilen"
                            + " FROM ("
                            + "SELECT ADD_Beschreibung, Exportdatum, SqlTableClear"
                            + ", ROW_NUMBER() OVER (PARTITION BY ADD_Beschreibung ORDER BY Exportdatum DESC) AS rn"
                            + " FROM Protocol" + protokollFilter
                            + ") t WHERE t.rn = 1 ORDER BY t.ADD_Beschreibung";

                        using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                        {
                            DataSet ds = new DataSet();
                            adapter.Fill(ds);

                            if (ds.Tables.Count > 0)
                            {
                                // Order matters: missing target tables are added first so the date
                                // and count steps fill their rows too, and the age column must
                                // exist before KonfiguriereDgvUebersicht orders the columns.
                                Uebersicht_AlleTabellenErgaenzen(ds.Tables[0]);
                                Uebersicht_BelegdatumErgaenzen(conn, ds.Tables[0]);
                                Uebersicht_GesamtzeilenErgaenzen(conn, ds.Tables[0]);
                                Aktualisierungsalter_Ergaenzen(ds.Tables[0]);
                                KonfiguriereDgvUebersicht(ds.Tables[0]);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    lbl_LetzterLauf.Text = "Letzter Lauf: Fehler beim Laden der Übersicht.";
                }
            }
        }

        /// <summary>
        /// Ergänzt die Übersichtstabelle um alle Zieltabellen. Fehlt eine Tabelle in den
        /// Protokolldaten, wird eine Zeile angelegt, in der nur der Tabellenname gesetzt ist.
        /// </summary>
        private void Uebersicht_AlleTabellenErgaenzen(DataTable tabelle)
        {
            if (tabelle == null)
            {
                return;
            }

            // Names already present, compared case-insensitively, are kept; new rows have DBNull
            // in every column except Tabelle and therefore show empty dates and counts.
            foreach (string tabellenName in Sql_Helper.GetDataCubeZieltabellen())
            {
                FindeOderErstelleUebersichtsZeile(tabelle, tabellenName);
            }
        }

        /// <summary>
        /// Primärdatums-Spalte je Tabelle, für die das höchste Belegdatum ermittelt wird.
        /// </summary>
        private static readonly Dictionary<string, string> _bekannteBelegdatumSpalten = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "KanzRechnungsausgangsbuch",       "RgDatum"   },
            { "KanzRechnungspositionen",         "RgDatum"   },
            { "KanzLeistungen",                  "LeDatum"   },
            { "KontenblattDebitoren",            "BELEGDATUM" },
            { "KontenblattKreditoren",           "BELEGDATUM" },
            { "KontenblattSachkonten",           "BELEGDATUM" },
            { "OffenePostenDebitoren",           "BELEGDATUM" },
            { "OffenePostenKreditoren",          "BELEGDATUM" },
            { "AusgeziffertePostenDebitoren",    "BELEGDATUM" },
            { "AusgeziffertePostenKreditoren",   "BELEGDATUM" },
            { "Kost1Bewegung",                   "BELEGDATUM" },
            { "Kost2Bewegung",                   "BELEGDATUM" },
        };

        /// <summary>
        /// Ermittelt je Tabelle den höchsten Wert der Primärdatums-Spalte (MAX) aus der Quelltabelle.
        /// Für Tabellen ohne Primärdatums-Spalte bleibt der Wert leer.
        /// </summary>
        private void Uebersicht_BelegdatumErgaenzen(SqlConnection conn, DataTable tabelle)
        {
            if (tabelle == null)
            {
                return;
            }

            // Added only once; a second call on the same table reuses the column.
            if (!tabelle.Columns.Contains("HoechstesBelegdatum"))
            {
                tabelle.Columns.Add("HoechstesBelegdatum", typeof(DateTime));
            }

            // Only tables listed in _bekannteBelegdatumSpalten are queried; a listed table missing
            // from the overview gets a new row here.
            foreach (KeyValuePair<string, string> eintrag in _bekannteBelegdatumSpalten)
            {
                string tabellenName = eintrag.Key;
                string datumsSpalte = eintrag.Value;

                DataRow zeile = FindeOderErstelleUebersichtsZeile(tabelle, tabellenName);

                try
                {
                    object maxObj;

                    using (SqlCommand cmd = new SqlCommand(string.Empty, conn))
                    {
                        string standortKlausel = Uebersicht_StandortKlausel(cmd);

                        // Table and column come from the fixed dictionary and are placed into the
                        // SQL text. With a site selected, the query needs an OrgIdName column in
                        // that table; if it fails, the exception is logged and the cell stays
                        // empty.
                        cmd.CommandText = "SELECT MAX(" + datumsSpalte + ") FROM " + tabellenName
                            + (string.IsNullOrEmpty(standortKlausel) == true ? string.Empty
                                : " WHERE " + standortKlausel);

                        maxObj = cmd.ExecuteScalar();
                    }

                    // MAX over an empty table returns DBNull, which leaves the cell empty.
                    if (maxObj != null && maxObj != DBNull.Value)
                    {
                        zeile["HoechstesBelegdatum"] = Convert.ToDateTime(maxObj);
                    }
                }
                catch (Exception ex)
                {
                    ErrorLogger.Log("Fehler beim Ermitteln des höchsten Belegdatums für " + tabellenName + ": ", ex);
                }
            }

            // Sorts the default view the grid displays, so rows appended by this and the previous
            // step appear in name order instead of at the end.
            tabelle.DefaultView.Sort = "Tabelle ASC";
        }

        /// <summary>
        /// Ermittelt für alle angezeigten Tabellen die Anzahl der Zeilen in der Quelltabelle
        /// (mit der Standort-Bedingung der Übersicht). Kann die Tabelle nicht gezählt werden,
        /// verbleibt der Wert leer.
        /// </summary>
        private void Uebersicht_GesamtzeilenErgaenzen(SqlConnection conn, DataTable tabelle)
        {
            if (tabelle == null)
            {
                return;
            }

            if (!tabelle.Columns.Contains("GesamtZeilen"))
            {
                tabelle.Columns.Add("GesamtZeilen", typeof(long));
            }

            // Covers every row, including those added from GetDataCubeZieltabellen, with one COUNT
            // query per table over the shared open connection.
            foreach (DataRow zeile in tabelle.Rows)
            {
                string tabellenName = Convert.ToString(zeile["Tabelle"]);

                // "-" is the placeholder also excluded from the Protocol query; such rows get no
                // count.
                if (string.IsNullOrEmpty(tabellenName) || tabellenName == "-")
                {
                    continue;
                }

                try
                {
                    object anzahlObj;

                    using (SqlCommand cmd = new SqlCommand(string.Empty, conn))
                    {
                        string standortKlausel = Uebersicht_StandortKlausel(cmd);

                        // The name comes from the grid rows and is bracket-quoted by SqlBezeichner
                        // before it is placed in the SQL; the site condition again needs an
                        // OrgIdName column in that table.
                        cmd.CommandText = "SELECT COUNT(*) FROM " + SqlBezeichner(tabellenName)
                            + (string.IsNullOrEmpty(standortKlausel) == true ? string.Empty
                                : " WHERE " + standortKlausel);

                        anzahlObj = cmd.ExecuteScalar();
                    }

                    if (anzahlObj != null && anzahlObj != DBNull.Value)
                    {
                        // Stored as long to match the column type; Convert widens the int that
                        // COUNT returns.
                        zeile["GesamtZeilen"] = Convert.ToInt64(anzahlObj);
                    }
                }
                catch (Exception ex)
                {
                    ErrorLogger.Log("Fehler beim Ermitteln der Gesamtzeilen für " + tabellenName + ": ", ex);
                }
            }
        }

        /// <summary>
        /// Setzt einen (ggf. schemaqualifizierten) Tabellennamen als SQL-Bezeichner in eckige Klammern.
        /// </summary>
        private static string SqlBezeichner(string name)
        {
            // Each dot-separated part loses its outer brackets, has ] doubled and is wrapped
            // again: "dbo.Kunden" becomes "[dbo].[Kunden]", "[dbo].[Kunden]" stays the same, and
            // "a]b" becomes "[a]]b]".
            return string.Join(".", name.Split('.')
                .Select(teil => "[" + teil.Trim('[', ']').Replace("]", "]]") + "]"));
        }

        /// <summary>
        /// Sucht in der Übersichtstabelle nach der angegebenen Tabelle und erstellt bei Bedarf eine leere Zeile.
        /// </summary>
        private static DataRow FindeOderErstelleUebersichtsZeile(DataTable tabelle, string tabellenName)
        {
            // Linear, case-insensitive search; if a name occurs twice, the first row wins.
            foreach (DataRow zeile in tabelle.Rows)
            {
                if (string.Equals(Convert.ToString(zeile["Tabelle"]), tabellenName, StringComparison.OrdinalIgnoreCase))
                {
                    return zeile;
                }
            }

            // The new row is added to the table at once, so the caller can set further columns on
            // the returned row.
            DataRow neueZeile = tabelle.NewRow();
            neueZeile["Tabelle"] = tabellenName;
            tabelle.Rows.Add(neueZeile);

            return neueZeile;
        }

        /// <summary>
        /// Grunddarstellung zur DataGridView-Control im Übersichtsformular.
        /// </summary>
        private void KonfiguriereDgvUebersicht(DataTable tabelle)
        {
            // Moves the listed columns to the front in this order; a missing one is skipped
            // without taking a position, so without Aktualisierungsalter the column Zeilen becomes
            // the third.
            string[] spaltenReihenfolge = { "Tabelle", "LetzteAktualisierung", "Aktualisierungsalter"
                , "Zeilen", "GesamtZeilen", "HoechstesBelegdatum" };
            int position = 0;

            foreach (string spalte in spaltenReihenfolge)
            {
                if (tabelle.Columns.Contains(spalte))
                {
                    tabelle.Columns[spalte].SetOrdinal(position);
                    position++;
                }
            }

            dgv_Uebersicht.DataSource = tabelle;
            dgv_Uebersicht.RowsDefaultCellStyle.BackColor = Color1;
            dgv_Uebersicht.AlternatingRowsDefaultCellStyle.BackColor = Color2;

            // Spalten ohne automatische Größenanpassung konfigurieren.
            dgv_Uebersicht.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

            if (dgv_Uebersicht.Columns.Contains("Tabelle"))
            {
                dgv_Uebersicht.Columns["Tabelle"].HeaderText = "Tabelle";
                dgv_Uebersicht.Columns["Tabelle"].FillWeight = 260;
                dgv_Uebersicht.Columns["Tabelle"].MinimumWidth = 200;
            }

            if (dgv_Uebersicht.Columns.Contains("LetzteAktualisierung"))
            {
                dgv_Uebersicht.Columns["LetzteAktualisierung"].HeaderText = "Letzte Aktualisierung";
                dgv_Uebersicht.Columns["LetzteAktualisierung"].FillWeight = 180;
                dgv_Uebersicht.Columns["LetzteAktualisierung"].MinimumWidth = 150;
                dgv_Uebersicht.Columns["LetzteAktualisierung"].DefaultCellStyle.Format = "dd.MM.yyyy HH:mm:ss";
            }

            if (dgv_Uebersicht.Columns.Contains("Aktualisierungsalter"))
            {
                dgv_Uebersicht.Columns["Aktualisierungsalter"].HeaderText = "Abweichung zu heute";
                dgv_Uebersicht.Columns["Aktualisierungsalter"].FillWeight = 150;
                dgv_Uebersicht.Columns["Aktualisierungsalter"].MinimumWidth = 120;
            }

            if (dgv_Uebersicht.Columns.Contains("Zeilen"))
            {
                dgv_Uebersicht.Columns["Zeilen"].HeaderText = "Zeilen (zuletzt geschrieben)";
                dgv_Uebersicht.Columns["Zeilen"].FillWeight = 180;
                dgv_Uebersicht.Columns["Zeilen"].MinimumWidth = 120;
                dgv_Uebersicht.Columns["Zeilen"].DefaultCellStyle.Format = "N0";
                dgv_Uebersicht.Columns["Zeilen"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }

            if (dgv_Uebersicht.Columns.Contains("GesamtZeilen"))
            {
                dgv_Uebersicht.Columns["GesamtZeilen"].HeaderText = "Zeilen (gesamt)";
                dgv_Uebersicht.Columns["GesamtZeilen"].FillWeight = 150;
                dgv_Uebersicht.Columns["GesamtZeilen"].MinimumWidth = 110;
                dgv_Uebersicht.Columns["GesamtZeilen"].DefaultCellStyle.Format = "N0";
                dgv_Uebersicht.Columns["GesamtZeilen"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }

            if (dgv_Uebersicht.Columns.Contains("HoechstesBelegdatum"))
            {
                dgv_Uebersicht.Columns["HoechstesBelegdatum"].HeaderText = "Höchstes Belegdatum";
                dgv_Uebersicht.Columns["HoechstesBelegdatum"].FillWeight = 180;
                dgv_Uebersicht.Columns["HoechstesBelegdatum"].MinimumWidth = 140;
                dgv_Uebersicht.Columns["HoechstesBelegdatum"].DefaultCellStyle.Format = "dd.MM.yyyy";
            }

            // Fill is switched on only after the weights and minimum widths are set; the weights
            // then share the width, e.g. Tabelle gets 260 of the 1100 total weight.
            dgv_Uebersicht.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // Removing before adding keeps exactly one subscription; otherwise every
            // Uebersicht_Laden would attach the handler once more.
            dgv_Uebersicht.CellFormatting -= Dgv_Uebersicht_CellFormatting;
            dgv_Uebersicht.CellFormatting += Dgv_Uebersicht_CellFormatting;
        }

        private void KonfiguriereDgvLogs(DataTable tabelle)
        {
            // DataGridView
            dgv_Logs.ReadOnly = true;
            dgv_Logs.DataSource = tabelle;
            dgv_Logs.AllowUserToAddRows = false;
            dgv_Logs.AllowUserToDeleteRows = false;
            dgv_Logs.RowsDefaultCellStyle.BackColor = Color1;
            dgv_Logs.AlternatingRowsDefaultCellStyle.BackColor = Color2;

            // The width and visibility settings by index rely on the column order of SELECT * from
            // Protocol and are skipped when fewer than 8 columns come back.
            if (dgv_Logs.Columns.Count >= 8)
            {
                dgv_Logs.Columns[0].Width = 160;
                dgv_Logs.Columns[1].Width = 120;
                dgv_Logs.Columns[7].Width = 70;
                dgv_Logs.Columns[3].Visible = false;
            }

            // Tabelle = ADD_Beschreibung (z. B. KanzAdressen, KanzKonzepte, KanzPersonal, ...)
            if (dgv_Logs.Columns.Contains("ADD_Beschreibung"))
            {
                // Set by name after the block by index, so this wins if ADD_Beschreibung is the
                // column hidden at index 3.
                dgv_Logs.Columns["ADD_Beschreibung"].Visible = true;
                dgv_Logs.Columns["ADD_Beschreibung"].HeaderText = "Tabelle";
                dgv_Logs.Columns["ADD_Beschreibung"].Width = 200;
            }

            if (dgv_Logs.Columns.Contains("SqlTableClear"))
            {
                dgv_Logs.Columns["SqlTableClear"].HeaderText = "Zeilen (gelöscht/geschrieben)";
                dgv_Logs.Columns["SqlTableClear"].Width = 160;
            }
        }

        /// <summary>
        /// Fügt der übergebenen Datatable eine Spalte mit der berechneten Abweichung zum aktuellen Tag hinzu.
        /// </summary>
        /// <param name="tabelle">Tabelle mit Spalten <c>Tabelle</c> sowie <c>LetzteAktualisierung</c></param>
        private static void Aktualisierungsalter_Ergaenzen(DataTable tabelle)
        {
            // Without LetzteAktualisierung no age column is added, and KonfiguriereDgvUebersicht
            // then skips it.
            if (tabelle == null || !tabelle.Columns.Contains("LetzteAktualisierung"))
            {
                return;
            }

            if (!tabelle.Columns.Contains("Aktualisierungsalter"))
            {
                tabelle.Columns.Add("Aktualisierungsalter", typeof(string));
            }

            // Read once so every row is compared with the same day, even if the loop runs past
            // midnight.
            DateTime heute = DateTime.Today;

            foreach (DataRow zeile in tabelle.Rows)
            {
                // Rows added for tables that were never filled keep an empty age.
                if (zeile["LetzteAktualisierung"] == DBNull.Value)
                {
                    continue;
                }

                // Only dates are compared, so the time of day does not matter: any write yesterday
                // gives 1. A date in the future gives a negative number and reads as "heute".
                int tage = (heute - Convert.ToDateTime(zeile["LetzteAktualisierung"]).Date).Days;

                if (tage <= 0)
                {
                    zeile["Aktualisierungsalter"] = "heute";
                }
                else if (tage == 1)
                {
                    zeile["Aktualisierungsalter"] = "vor 1 Tag";
                }
                else
                {
                    zeile["Aktualisierungsalter"] = "vor " + tage + " Tagen";
                }
            }
        }

        /// <summary>
        /// Färbt die Zelle der Abweichung zu heute anhand des Alters der letzten
        /// Aktualisierung: grün = heute, gelb = vor 8 bis 29 Tagen, rot = vor 30 Tagen oder älter.
        /// </summary>
        private void Dgv_Uebersicht_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells have index -1 and are left alone.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            if (dgv_Uebersicht.Columns[e.ColumnIndex].Name != "Aktualisierungsalter"
                || !dgv_Uebersicht.Columns.Contains("LetzteAktualisierung"))
            {
                return;
            }

            // The colour is computed from the date column, not from the age text, using the
            // current day at paint time.
            object wert = dgv_Uebersicht.Rows[e.RowIndex].Cells["LetzteAktualisierung"].Value;

            if (wert == null || wert == DBNull.Value)
            {
                return;
            }

            int tage = (DateTime.Today - Convert.ToDateTime(wert).Date).Days;

            // Bands are tested from the oldest down: 30 days or more, then 8 to 29, then 0 or
            // less; 1 to 7 days match no branch and keep the alternating row colours.
            if (tage >= 30)
            {
                e.CellStyle.BackColor = Color.FromArgb(255, 199, 206);
                e.CellStyle.ForeColor = Color.FromArgb(156, 0, 6);
            }
            else if (tage >= 8)
            {
                e.CellStyle.BackColor = Color.FromArgb(255, 235, 156);
                e.CellStyle.ForeColor = Color.FromArgb(156, 101, 0);
            }
            else if (tage <= 0)
            {
                e.CellStyle.BackColor = Color.FromArgb(198, 239, 206);
                e.CellStyle.ForeColor = Color.FromArgb(0, 97, 0);
            }
        }

        private void Ts_Btn_Protokoll_Aktualisieren_Click(object sender, EventArgs e)
        {
            // Reloads the current page with whatever filter settings are selected now, which may
            // differ from the last applied ones.
            Protocol_Laden();
        }

        private void Ts_Btn_Filter_Anwenden_Click(object sender, EventArgs e)
        {
            // New filters can shrink the result, so paging restarts at page 1.
            _aktuelleSeite = 1;
            Protocol_Laden();
        }

        private void Ts_Btn_Filter_Reset_Click(object sender, EventArgs e)
        {
            // A locked combo holds the bound site and keeps it.
            if (Ts_Cmb_OrgIdName.Enabled == true)
            {
                Ts_Cmb_OrgIdName.SelectedItem = FilterAlle;
            }

            Ts_Cmb_ApplicationRun.SelectedItem = FilterAlle;
            Ts_Cmb_Profil.SelectedItem = FilterAlle;
            dtp_Datum.Checked = false;
            _aktuelleSeite = 1;
            Protocol_Laden();
        }

        private void Ts_Btn_Uebersicht_Aktualisieren_Click(object sender, EventArgs e)
        {
            Uebersicht_Laden();
        }

        private void Ts_Btn_Uebersicht_Reset_Click(object sender, EventArgs e)
        {
            if (Ts_Cmb_Uebersicht_OrgId.Enabled == true)
            {
                // The flag stops the change event from loading a second time; the explicit call
                // below loads exactly once, even when "(alle)" was already selected.
                _uebersichtFilterFuellen = true;

                try
                {
                    Ts_Cmb_Uebersicht_OrgId.SelectedItem = FilterAlle;
                }
                finally
                {
                    _uebersichtFilterFuellen = false;
                }
            }

            Uebersicht_Laden();
        }

        private void Ts_Cmb_Uebersicht_OrgId_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores changes made by code while the flag is set; selections by the user reload
            // the overview immediately.
            if (_uebersichtFilterFuellen == true)
            {
                return;
            }

            Uebersicht_Laden();
        }

        /// <summary>
        /// Befüllt die Auswahlliste der Logdateien und lädt die ausgewählte Datei.
        /// </summary>
        /// <param name="beizubehaltendeDatei">
        /// Logdatei, die nach dem Neuaufbau der Auswahlliste wieder ausgewählt wird
        /// (z. B. nach dem Aktualisieren); <c>null</c> = neueste Datei.
        /// </param>
        private void ErrorLog_DateienBefuellen(string beizubehaltendeDatei = null)
        {
            // While the list is rebuilt, selection changes must not load a file; clearing the
            // items can already change the selection.
            _errorLogDateienFuellen = true;

            try
            {
                Ts_Cmb_ErrorLog_Datei.Items.Clear();

                string logPfad = Statics.Path_Logfile;

                // A folder that is unset or missing leaves the list empty and leads to the
                // no-files state below.
                if (!string.IsNullOrEmpty(logPfad) && Directory.Exists(logPfad))
                {
                    // Only file names are listed, in descending order; index 0, the default pick,
                    // is the name that sorts highest.
                    foreach (string datei in Directory.GetFiles(logPfad, "logfileDataCube_*.txt")
                        .Select(Path.GetFileName)
                        .OrderByDescending(name => name))
                    {
                        Ts_Cmb_ErrorLog_Datei.Items.Add(datei);
                    }
                }
            }
            finally
            {
                _errorLogDateienFuellen = false;
            }

            if (Ts_Cmb_ErrorLog_Datei.Items.Count == 0)
            {
                // Without any files, the previous table and grid contents are dropped.
                _errorLogTabelle = null;
                dgv_ErrorLog.DataSource = null;
                Ts_Lbl_ErrorLog_Anzahl.Text = "Keine Logdateien gefunden.";
                return;
            }

            int indexNeu = 0;

            // A kept name that no longer exists falls back to index 0.
            if (!string.IsNullOrEmpty(beizubehaltendeDatei))
            {
                int vorhandeneDatei = Ts_Cmb_ErrorLog_Datei.Items.IndexOf(beizubehaltendeDatei);

                if (vorhandeneDatei >= 0)
                {
                    indexNeu = vorhandeneDatei;
                }
            }

            // Assigning the current index raises no change event, so that case loads directly;
            // otherwise the assignment fires Ts_Cmb_ErrorLog_Datei_SelectedIndexChanged, which
            // loads the file once.
            if (Ts_Cmb_ErrorLog_Datei.SelectedIndex == indexNeu)
            {
                ErrorLog_Laden();
            }
            else
            {
                Ts_Cmb_ErrorLog_Datei.SelectedIndex = indexNeu;
            }
        }

        /// <summary>
        /// Lädt die aktuell ausgewählte Logdatei in die Übersicht.
        /// </summary>
        private void ErrorLog_Laden()
        {
            // No selection empties the grid and the count label.
            string datei = Ts_Cmb_ErrorLog_Datei.SelectedItem as string;

            if (string.IsNullOrEmpty(datei))
            {
                _errorLogTabelle = null;
                dgv_ErrorLog.DataSource = null;
                Ts_Lbl_ErrorLog_Anzahl.Text = string.Empty;
                return;
            }

            try
            {
                string pfad = Path.Combine(Statics.Path_Logfile, datei);
                string inhalt = string.Empty;

                if (File.Exists(pfad))
                {
                    // FileShare.ReadWrite allows opening a file that another writer still holds
                    // open; a missing file yields empty content and thus an empty table.
                    using (FileStream fs = new FileStream(pfad, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (StreamReader sr = new StreamReader(fs))
                    {
                        inhalt = sr.ReadToEnd();
                    }
                }

                // Each load creates a new table, so the grid is rebound and the current filter
                // text is applied again.
                _errorLogTabelle = ErrorLog_ParseInhalt(inhalt);

                KonfiguriereDgvErrorLog();
                ErrorLog_FilterAnwenden();
            }
            catch (Exception ex)
            {
                // Read or parse errors are logged, not shown; the grid is cleared and the label
                // reports the failure.
                ErrorLogger.Log("Fehler beim Laden der Logdatei " + datei + ": ", ex);
                _errorLogTabelle = null;
                dgv_ErrorLog.DataSource = null;
                Ts_Lbl_ErrorLog_Anzahl.Text = "Fehler beim Laden der Logdatei.";
            }
        }

        /// <summary>
        /// Zerlegt den Inhalt einer Logdatei in einzelne Einträge (Zeitpunkt, Datei,
        /// Member, Zeilennummer, Meldung). Folgezeilen ohne eigenen Zeitstempel
        /// werden der zuletzt erkannten Meldung zugeordnet; die neuesten Einträge
        /// befinden sich dabei oben.
        /// </summary>
        private DataTable ErrorLog_ParseInhalt(string inhalt)
        {
            // The five string columns exist even for empty content, so the grid always gets the
            // same layout.
            DataTable tabelle = new DataTable();
            tabelle.Columns.Add("Zeitpunkt", typeof(string));
            tabelle.Columns.Add("Datei", typeof(string));
            tabelle.Columns.Add("Member", typeof(string));
            tabelle.Columns.Add("Zeile", typeof(string));
            tabelle.Columns.Add("Meldung", typeof(string));

            if (string.IsNullOrEmpty(inhalt) == true)
            {
                return tabelle;
            }

            // CRLF is reduced to LF before splitting, so files with either line ending give the
            // same lines.
            string[] zeilen = inhalt.Replace("\r\n", "\n").Split('\n');
            List<object[]> eintraege = new List<object[]>();
            object[] aktuellerEintrag = null;

            // Each line either starts a new entry or continues the last one; lines before the
            // first header line and blank lines are dropped.
            foreach (string eintrag in zeilen)
            {
                Match match = _errorLogRegex.Match(eintrag);

                if (match.Success == true)
                {
                    aktuellerEintrag = new object[tabelle.Columns.Count];
                    aktuellerEintrag[0] = match.Groups["zeit"].Value;

                    string quelle = match.Groups["quelle"].Value;
                    // Example: "yyyy-MM-dd HH:mm:ss: [Import.Sync.Run (Zeile 42)] Timeout" yields
                    // Datei "Import.Sync", Member "Run", Zeile "42", because the member may
                    // contain no dot and so the file part extends to the last dot.
                    Match quelleMatch = _errorLogQuelleRegex.Match(quelle);

                    if (quelleMatch.Success == true)
                    {
                        aktuellerEintrag[1] = quelleMatch.Groups["datei"].Value;
                        aktuellerEintrag[2] = quelleMatch.Groups["member"].Value;
                        aktuellerEintrag[3] = quelleMatch.Groups["zeile"].Value;
                    }
                    else
                    {
                        // A source not of the form "Datei.Member (Zeile n)" is kept whole in
                        // Datei, with Member and Zeile empty.
                        aktuellerEintrag[1] = quelle;
                        aktuellerEintrag[2] = string.Empty;
                        aktuellerEintrag[3] = string.Empty;
                    }

                    aktuellerEintrag[4] = match.Groups["meldung"].Value;
                    eintraege.Add(aktuellerEintrag);
                }
                else if (aktuellerEintrag != null && string.IsNullOrWhiteSpace(eintrag) == false)
                {
                    // Stacktrace-/Folgezeilen an die Meldung anhängen
                    aktuellerEintrag[4] = (aktuellerEintrag[4] == null ? string.Empty
                        : aktuellerEintrag[4].ToString()) + " " + eintrag.Trim();
                }
            }

            // Neueste Einträge oben
            foreach (object[] eintrag in eintraege
                .OrderByDescending(e => ErrorLog_ZeitpunktSortierschluessel(e[0] as string)))
            {
                // LINQ ordering is stable, so entries within the same second keep their file
                // order; a timestamp that fails to parse sorts as DateTime.MinValue and ends up
                // last.
                tabelle.Rows.Add(eintrag);
            }

            return tabelle;
        }

        /// <summary>
        /// Wandelt den Zeitpunkt (<c>yyyy-MM-dd HH:mm:ss</c>) in einen sortierbaren Wert.
        /// </summary>
        private static DateTime ErrorLog_ZeitpunktSortierschluessel(string zeitpunkt)
        {
            // Exact invariant-culture parse of the shape the header regex already enforces; a
            // value such as month 13 passes the regex but fails here and returns MinValue.
            DateTime wert;

            if (!string.IsNullOrEmpty(zeitpunkt)
                && DateTime.TryParseExact(zeitpunkt, "yyyy-MM-dd HH:mm:ss"
                    , System.Globalization.CultureInfo.InvariantCulture
                    , System.Globalization.DateTimeStyles.None
                    , out wert) == true)
            {
                return wert;
            }

            return DateTime.MinValue;
        }

        private void KonfiguriereDgvErrorLog()
        {
            // Called after every parse because each load binds a new table; the column layout
            // below is reapplied each time.
            dgv_ErrorLog.DataSource = _errorLogTabelle;
            dgv_ErrorLog.RowsDefaultCellStyle.BackColor = Color1;
            dgv_ErrorLog.AlternatingRowsDefaultCellStyle.BackColor = Color2;

            // Spalten ohne automatische Größenanpassung konfigurieren.
            dgv_ErrorLog.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

            if (dgv_ErrorLog.Columns.Contains("Zeitpunkt"))
            {
                dgv_ErrorLog.Columns["Zeitpunkt"].HeaderText = "Zeitpunkt";
                dgv_ErrorLog.Columns["Zeitpunkt"].FillWeight = 130;
                dgv_ErrorLog.Columns["Zeitpunkt"].MinimumWidth = 130;
            }

            if (dgv_ErrorLog.Columns.Contains("Datei"))
            {
                dgv_ErrorLog.Columns["Datei"].HeaderText = "Datei";
                dgv_ErrorLog.Columns["Datei"].FillWeight = 130;
                dgv_ErrorLog.Columns["Datei"].MinimumWidth = 120;
            }

            if (dgv_ErrorLog.Columns.Contains("Member"))
            {
                dgv_ErrorLog.Columns["Member"].HeaderText = "Member";
                dgv_ErrorLog.Columns["Member"].FillWeight = 150;
                dgv_ErrorLog.Columns["Member"].MinimumWidth = 120;
            }

            if (dgv_ErrorLog.Columns.Contains("Zeile"))
            {
                dgv_ErrorLog.Columns["Zeile"].HeaderText = "Zeile";
                dgv_ErrorLog.Columns["Zeile"].FillWeight = 60;
                dgv_ErrorLog.Columns["Zeile"].MinimumWidth = 60;
                dgv_ErrorLog.Columns["Zeile"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }

            if (dgv_ErrorLog.Columns.Contains("Meldung"))
            {
                dgv_ErrorLog.Columns["Meldung"].HeaderText = "Meldung";
                dgv_ErrorLog.Columns["Meldung"].FillWeight = 600;
                dgv_ErrorLog.Columns["Meldung"].MinimumWidth = 300;
            }

            // Fill is enabled only after the weights are set, as in the overview grid; Meldung
            // gets 600 of the 1070 total weight, more than half the width.
            dgv_ErrorLog.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        /// <summary>
        /// Filtert die Einträge der Übersicht anhand des im Filterfeld angegebenen Textes.
        /// </summary>
        private void ErrorLog_FilterAnwenden()
        {
            // With no file loaded only the count label is cleared.
            if (_errorLogTabelle == null)
            {
                Ts_Lbl_ErrorLog_Anzahl.Text = string.Empty;
                return;
            }

            // The text is trimmed; if nothing remains, the row filter is removed and all entries
            // show.
            string suchtext = (Ts_Txt_ErrorLog_Filter.Text ?? string.Empty).Trim();

            if (string.IsNullOrEmpty(suchtext) == true)
            {
                _errorLogTabelle.DefaultView.RowFilter = string.Empty;
            }
            else
            {
                string wert = ErrorLog_EscapeFilter(suchtext);

                // The same escaped text is searched as a substring in all five string columns;
                // Zeile is stored as text, so line numbers match too.
                _errorLogTabelle.DefaultView.RowFilter = "Zeitpunkt LIKE '%" + wert + "%' OR Datei LIKE '%" + wert + "%'"
                    + " OR Member LIKE '%" + wert + "%' OR Zeile LIKE '%" + wert + "%' OR Meldung LIKE '%" + wert + "%'";
            }

            // DefaultView.Count reflects the filter: 12 of 340 rows matching gives "12 von 340
            // Einträgen", all matching gives "340 Einträge".
            int anzahl = _errorLogTabelle.DefaultView.Count;
            int gesamt = _errorLogTabelle.Rows.Count;

            Ts_Lbl_ErrorLog_Anzahl.Text = anzahl == gesamt
                ? gesamt + " Einträge"
                : anzahl + " von " + gesamt + " Einträgen";
        }

        /// <summary>
        /// Maskiert Sonderzeichen für die DataView-Filterausdrücke.
        /// </summary>
        private static string ErrorLog_EscapeFilter(string wert)
        {
            // [ is replaced first so the brackets added for % and * are not escaped again; inside
            // brackets the wildcards are literal, and quotes are doubled for the string literal.
            // Example: 50%'s becomes 50[%]''s.
            return wert
                .Replace("[", "[[]")
                .Replace("%", "[%]")
                .Replace("*", "[*]")
                .Replace("'", "''");
        }

        private void Ts_Btn_ErrorLog_Aktualisieren_Click(object sender, EventArgs e)
        {
            // Passes the current name so the rebuild selects it again and reloads its latest
            // content.
            string datei = Ts_Cmb_ErrorLog_Datei.SelectedItem as string;
            ErrorLog_DateienBefuellen(datei); // behält die zuvor gewählte Datei bei
        }

        private void Ts_Cmb_ErrorLog_Datei_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips events raised while ErrorLog_DateienBefuellen rebuilds the list; that method
            // loads the file itself.
            if (_errorLogDateienFuellen == true)
            {
                return;
            }
            ErrorLog_Laden();
        }

        private void Ts_Txt_ErrorLog_Filter_TextChanged(object sender, EventArgs e)
        {
            // Runs on every keystroke against the already parsed table; the file is not read
            // again.
            ErrorLog_FilterAnwenden();
        }
    }
}
