/*
 * Drives the report dialog built by Factory.CreateForm_PowerBI against a temporary folder that
 * each test instance creates and Dispose deletes. The constructor points Statics.Path_PowerBI_Data
 * at its Berichte subfolder. Dispose restores that setting, and also the working directory, which
 * VorlagenBereitstellen changes. Controls are read through Feld from the form's instance fields by
 * name. Licence properties of Statics are read and written by name through reflection and restored
 * in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TelroVo.DataCube.Parameter;
using Xunit;

namespace TelroVo.DataCube.Tests
{
    /// <summary>
    /// The Power BI dialog (Factory.CreateForm_PowerBI): existing reports of the data folder, the
    /// template options and a new report made from a template. The data folder
    /// (Statics.Path_PowerBI_Data) is a temporary folder of each test.
    /// </summary>
    [StaticsZuruecksetzen]
    public class PowerBiTests : IDisposable
    {
        /// <summary>
        /// Includes non-public instance fields, which is where the controls are looked up.
        /// </summary>
        private const BindingFlags Felder = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        private readonly string ordner = Path.Combine(Path.GetTempPath(), "PowerBiTests_" + Guid.NewGuid().ToString("N"));
        private readonly string datenOrdner;
        /// <summary>
        /// Field initializers run before the constructor body, so these keep the values from before
        /// this test changed them.
        /// </summary>
        private readonly string datenOrdnerVorher = Statics.Path_PowerBI_Data;
        private readonly string arbeitsOrdnerVorher = Environment.CurrentDirectory;

        public PowerBiTests()
        {
            datenOrdner = Path.Combine(ordner, "Berichte");
            Directory.CreateDirectory(datenOrdner);
            Statics.Path_PowerBI_Data = datenOrdner;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = arbeitsOrdnerVorher;
            Statics.Path_PowerBI_Data = datenOrdnerVorher;
            // The recursive delete removes the reports and the copied templates together with the
            // folder.
            Directory.Delete(ordner, true);
        }

        [Fact]
        public void ListetDieBerichteDesDatenordners()
        {
            File.WriteAllText(Path.Combine(datenOrdner, "Umsatz.pbix"), "");
            File.WriteAllText(Path.Combine(datenOrdner, "Bilanz.pbix"), "");
            // The .txt file checks that only .pbix files get listed.
            File.WriteAllText(Path.Combine(datenOrdner, "Notiz.txt"), "");

            using (var dialoge = new Dialoge())
            using (Form_PowerBI f = Factory.CreateForm_PowerBI(new Faktoren()))
            {
                f.Show();
                Application.DoEvents();

                Assert.Contains(Feld<TabPage>(f, "Tp_PowerBiIndividual"), Feld<TabControl>(f, "Tc_PowerBiAblage").TabPages.Cast<TabPage>());
                DataGridView grid = Feld<DataGridView>(f, "dgv_PowerBI_Individual");
                // Rows come sorted by name, Bilanz before Umsatz, though they were written the
                // other way round. Cell 2 holds the full path.
                Assert.Equal(new[] { "Bilanz.pbix", "Umsatz.pbix" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
                Assert.Equal(Path.Combine(datenOrdner, "Bilanz.pbix"), grid.Rows[0].Cells[2].Value);
                Assert.Empty(dialoge.Meldungen);

                f.Close();
            }
        }

        [Fact]
        public void VorlagenNurMitIhrerLizenz()
        {
            var lizenzen = new Dictionary<string, string>
            {
                { "Opt_PowerBi_Standard", "Datacube_Lizenz_Standardvorlage" },
                { "Opt_PowerBi_DatabaseStatistik", "Datacube_Lizenz_Datenbankstatistik" },
                { "Opt_PowerBi_Fibu", "Datacube_Lizenz_Fibu" },
                { "Opt_PowerBi_Kanzlei", "Datacube_Lizenz_Kanzlei" },
                { "Opt_PowerBi_Lohn", "Datacube_Lizenz_Lohn" },
                { "Opt_PowerBi_Controlling", "Datacube_Lizenz_Controlling" },
                { "Opt_PowerBi_JournalEntryTest", "Datacube_Lizenz_JournalEntryTest" },
                { "Opt_PowerBi_Elster", "Datacube_Lizenz_Elster" },
                { "Opt_PowerBi_Bilanzanalyse", "Datacube_Lizenz_Bilanzanalyse" },
                { "Opt_PowerBi_Mandantenanalyse", "Datacube_Lizenz_Mandantenanalyse" },
                { "Opt_PowerBi_Steuern", "Datacube_Lizenz_Steuern" },
                { "Opt_PowerBi_DigitalDashboard", "Datacube_Lizenz_DigitalDashboard" }
            };
            var gesetzt = new HashSet<string> { "Datacube_Lizenz_Fibu", "Datacube_Lizenz_Controlling", "Datacube_Lizenz_Steuern" };
            // Saves every licence's current value before any change, for the finally block.
            Dictionary<string, bool> vorher = lizenzen.Values.ToDictionary(l => l, Lizenz);

            try
            {
                foreach (string lizenz in lizenzen.Values)
                {
                    // Sets each licence by reflection, true only for the three in gesetzt.
                    typeof(Statics).GetProperty(lizenz).SetValue(null, gesetzt.Contains(lizenz));
                }

                using (var dialoge = new Dialoge())
                using (Form_PowerBI f = Factory.CreateForm_PowerBI(new Faktoren()))
                {
                    foreach (KeyValuePair<string, string> option in lizenzen)
                    {
                        // An option must be enabled exactly when its licence is set. The form is
                        // never shown, so this is the state after construction. The option name is
                        // the failure text.
                        Assert.True(gesetzt.Contains(option.Value) == Feld<RadioButton>(f, option.Key).Enabled, option.Key);
                    }
                }
            }
            finally
            {
                foreach (KeyValuePair<string, bool> lizenz in vorher)
                {
                    typeof(Statics).GetProperty(lizenz.Key).SetValue(null, lizenz.Value);
                }
            }
        }

        [Fact]
        public void ErstelltBerichtAusDerGewaehltenVorlage()
        {
            // Copies the templates first. The new report must have the same text as the Fibu
            // template.
            string vorlage = VorlagenBereitstellen("WkVorlage_Fibu_AKTE.pbix");
            // The name typed below plus .pbix, in the data folder.
            string bericht = Path.Combine(datenOrdner, "Umsatz 2025.pbix");
            bool lizenzVorher = Statics.Datacube_Lizenz_Fibu;

            try
            {
                Statics.Datacube_Lizenz_Fibu = true;

                using (var dialoge = new Dialoge { Antwort = DialogResult.Yes })
                using (Form_PowerBI f = Factory.CreateForm_PowerBI(new Faktoren()))
                {
                    // The save dialog is confirmed with its save button and the proposed name.
                    dialoge.Andere = d => d.AcceptButton.PerformClick();
                    f.Show();
                    Application.DoEvents();

                    Feld<RadioButton>(f, "Opt_PowerBi_Fibu").Checked = true;
                    Feld<TextBox>(f, "TxtNamePowerBI").Text = "Umsatz 2025";
                    Feld<ToolStripButton>(f, "Ts_Btn_New_PowerBI").PerformClick();

                    Assert.Equal(File.ReadAllText(vorlage), File.ReadAllText(bericht));
                    // The first message is the confirmation question, answered Yes through
                    // Antwort.
                    Assert.Equal("Möchten Sie auf Basis der ausgewählten Vorlage eine Datei erstellen?", dialoge.Meldungen[0]);

                    // The new file is handed to the operating system: the form closes when that
                    // works; without a program for .pbix (as under Mono here) the error is shown.
                    Assert.True(f.IsDisposed || dialoge.Meldungen.Count == 2, string.Join(" | ", dialoge.Meldungen));
                }
            }
            finally
            {
                Statics.Datacube_Lizenz_Fibu = lizenzVorher;
            }
        }

        [Fact]
        public void LehntLeerenUndVorhandenenNamenAb()
        {
            string vorhanden = Path.Combine(datenOrdner, "Umsatz.pbix");
            // An existing report with known content shows that it is neither overwritten nor
            // copied.
            File.WriteAllText(vorhanden, "alt");

            using (var dialoge = new Dialoge { Antwort = DialogResult.No })
            using (Form_PowerBI f = Factory.CreateForm_PowerBI(new Faktoren()))
            {
                f.Show();
                Application.DoEvents();
                ToolStripButton neu = Feld<ToolStripButton>(f, "Ts_Btn_New_PowerBI");

                Feld<TextBox>(f, "TxtNamePowerBI").Text = "";
                neu.PerformClick();
                Feld<TextBox>(f, "TxtNamePowerBI").Text = "Umsatz";
                neu.PerformClick();

                // Antwort No declines opening the existing file, so neither click leaves a new
                // file behind.
                Assert.Equal(new[] { "Der Name darf nicht leer sein.", "Umsatz.pbix existiert bereits.\r\n\r\nMöchten Sie die Datei öffnen?" }, dialoge.Meldungen);
                Assert.Equal("alt", File.ReadAllText(vorhanden));
                Assert.Single(Directory.GetFiles(datenOrdner));

                f.Close();
            }
        }

        /// <summary>
        /// The standard dialog reads its templates from C:\welvetor_daten\NG\Master\Config\Datacube,
        /// which under Mono is a folder of that name in the working directory. Copies the
        /// repository's placeholders (stubs/PowerBiVorlagen) there, with the test folder as working
        /// directory, and returns the path of the named template.
        /// </summary>
        private string VorlagenBereitstellen(string name)
        {
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Walks up from the test binaries to the first folder that holds
            // stubs/PowerBiVorlagen. If no ancestor has it, dir becomes null and the next check
            // throws.
            while (!Directory.Exists(Path.Combine(dir.FullName, "stubs", "PowerBiVorlagen")))
            {
                dir = dir.Parent;
            }

            string quelle = Path.Combine(dir.FullName, "stubs", "PowerBiVorlagen", "Master", "Config", "Datacube");
            // The working directory is set first because GetFullPath resolves a path the platform
            // doesn't treat as rooted against it, so the copy lands inside the test folder.
            Environment.CurrentDirectory = ordner;
            string ziel = Path.GetFullPath(Path.Combine(@"C:\welvetor_daten\NG", "Master", "Config", "Datacube"));
            Directory.CreateDirectory(ziel);
            foreach (string datei in Directory.GetFiles(quelle))
            {
                // Copies only the top-level files of the source folder, keeping their names.
                File.Copy(datei, Path.Combine(ziel, Path.GetFileName(datei)));
            }

            return Path.Combine(ziel, name);
        }

        private static bool Lizenz(string name)
        {
            // A wrong name makes GetProperty return null and the call fails. A property that isn't
            // a bool fails the cast.
            return (bool)typeof(Statics).GetProperty(name).GetValue(null);
        }

        private static T Feld<T>(Form f, string name)
        {
            // Looks the field up on Form_PowerBI itself, so private fields declared only in a base
            // class aren't found.
            return (T)typeof(Form_PowerBI).GetField(name, Felder).GetValue(f);
        }
    }
}
