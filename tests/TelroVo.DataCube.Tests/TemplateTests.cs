/*
 * Applies option templates to the main window's checkboxes and combo boxes and checks the
 * resulting state, either by choosing a template in the window's list or by handing the window's
 * own controls to Factory.CreateTemplateConfigurator. Licence flags and the environment in Statics
 * decide which areas a template may check, so the tests that change them save the old value first
 * and restore it in finally. VorlageWaehlen, ControlsDesFensters, Box and Feld reach the private
 * fields of FormMain through reflection, so a renamed field makes GetField return null and the
 * test fails.
 */
using System.Reflection;
using System.Windows.Forms;
using TelroVo.DataCube.Parameter;
using Xunit;

namespace TelroVo.DataCube.Tests
{
    /// <summary>
    /// Option templates of the main window, applied the way the program does it: by choosing the
    /// template in the window's template list (cbx_Vorlage → Vorlagen_SetControls →
    /// Factory.CreateTemplateConfigurator), or through the Factory with the window's own controls.
    /// </summary>
    [StaticsZuruecksetzen]
    public class TemplateTests
    {
        /// <summary>
        /// Instance fields of any access, since the window's controls are private fields.
        /// </summary>
        private const BindingFlags Felder = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        [Fact]
        public void MustervorlageKreuztIhreBereicheAnUndAndereAb()
        {
            using (var dialoge = new Dialoge())
            using (FormMain f = Factory.CreateFormMain())
            {
                f.Show();
                Application.DoEvents();

                // An area outside the template and the update mode, both to be replaced.
                Box(f, "Chk_Auto_Kblatt_Debitoren").Checked = true;
                Feld<ToolStripComboBox>(f, "Ts_Cbx_Sql_Aktualisieren").SelectedIndex = 1;

                VorlageWaehlen(f, "Mustervorlage");

                foreach (string name in new[]
                {
                    "Chk_Auto_Mandant", "Chk_Auto_Debitoren", "Chk_Auto_Kreditoren", "Chk_Auto_Sachkonten",
                    "Chk_Auto_Kblatt_Sachkonten", "Chk_Auto_Salden_Sachkonten", "Chk_Auto_Op_Debitoren",
                    "Chk_Auto_Op_Kreditoren", "Chk_Lohn_Personalstamm"
                })
                {
                    Assert.True(Box(f, name).Checked, name);
                }

                // Areas outside the template end up unchecked, the update mode returns to index 0,
                // and the previous-years box reads "1".
                Assert.False(Box(f, "Chk_Auto_Kblatt_Debitoren").Checked);
                Assert.False(Box(f, "Chk_BilanzGuv").Checked);
                Assert.Equal(0, Feld<ToolStripComboBox>(f, "Ts_Cbx_Sql_Aktualisieren").SelectedIndex);
                Assert.Equal("1", Feld<TextBox>(f, "Txt_VorJahre_Fibu").Text);

                f.Close();
            }
        }

        [Fact]
        public void LohnbereicheNurMitLohnlizenz()
        {
            bool lizenzVorher = Statics.Datacube_Lizenz_Lohn;
            string[] lohnBereiche =
            {
                "Chk_Lohn_Krankenkassen", "Chk_Lohn_Lohnarten", "Chk_Lohn_Lohnkonten",
                "Chk_Lohn_Lohnbewegungen", "Chk_Lohn_Lohnstatus"
            };

            using (var dialoge = new Dialoge())
            using (FormMain f = Factory.CreateFormMain())
            {
                f.Show();
                Application.DoEvents();

                // Enabled as for a licensed installation, so only the licence flag decides.
                foreach (string name in lohnBereiche)
                {
                    // The boxes are enabled by hand, so only the licence flag decides whether the
                    // template checks them.
                    Box(f, name).Enabled = true;
                }

                try
                {
                    // Without the licence, the template still checks Personalstamm but none of the
                    // licensed payroll areas.
                    Statics.Datacube_Lizenz_Lohn = false;
                    VorlageWaehlen(f, "Lohn und Gehalt");

                    Assert.True(Box(f, "Chk_Lohn_Personalstamm").Checked);
                    foreach (string name in lohnBereiche)
                    {
                        Assert.False(Box(f, name).Checked, name);
                    }

                    // With the licence, the same template checks all payroll areas, leaves
                    // Sachkonten unchecked and sets update mode index 1, unlike Mustervorlage's 0.
                    Statics.Datacube_Lizenz_Lohn = true;
                    VorlageWaehlen(f, "Lohn und Gehalt");

                    foreach (string name in lohnBereiche)
                    {
                        Assert.True(Box(f, name).Checked, name);
                    }

                    Assert.False(Box(f, "Chk_Auto_Sachkonten").Checked);
                    Assert.Equal(1, Feld<ToolStripComboBox>(f, "Ts_Cbx_Sql_Aktualisieren").SelectedIndex);
                }
                finally
                {
                    Statics.Datacube_Lizenz_Lohn = lizenzVorher;
                }

                f.Close();
            }
        }

        [Fact]
        public void ControllingBewegungenNurMitControllinglizenz()
        {
            bool lizenzVorher = Statics.Datacube_Lizenz_Controlling;

            using (var dialoge = new Dialoge())
            using (FormMain f = Factory.CreateFormMain())
            {
                f.Show();
                Application.DoEvents();

                // Controls are passed straight to the configurator, bypassing the template list.
                TemplateControls controls = ControlsDesFensters(f);
                controls.Chk_Kost1_Bewegungen.Enabled = true;
                controls.Chk_Kost2_Bewegungen.Enabled = true;

                try
                {
                    Statics.Datacube_Lizenz_Controlling = false;
                    // Without the licence, the template checks the Kost1 and balance areas but
                    // leaves both movement boxes unchecked.
                    Factory.CreateTemplateConfigurator(controls).ApplyTemplate("Controlling-Cockpit");

                    Assert.True(controls.Chk_Auto_Kost1.Checked);
                    Assert.True(controls.Chk_Auto_Salden_Sachkonten.Checked);
                    Assert.False(controls.Chk_Kost1_Bewegungen.Checked);
                    Assert.False(controls.Chk_Kost2_Bewegungen.Checked);

                    Statics.Datacube_Lizenz_Controlling = true;
                    Factory.CreateTemplateConfigurator(controls).ApplyTemplate("Controlling-Cockpit");

                    Assert.True(controls.Chk_Kost1_Bewegungen.Checked);
                    Assert.True(controls.Chk_Kost2_Bewegungen.Checked);
                }
                finally
                {
                    Statics.Datacube_Lizenz_Controlling = lizenzVorher;
                }

                f.Close();
            }
        }

        [Fact]
        public void AkteVorlagenLassenLohnUndExpandierenAus()
        {
            DataCubeEnvironment umgebungVorher = Statics.DataCubeEnvironment;

            using (var dialoge = new Dialoge())
            using (FormMain f = Factory.CreateFormMain())
            {
                f.Show();
                Application.DoEvents();

                TemplateControls controls = ControlsDesFensters(f);
                // Index 1 is set beforehand, so the template must leave it unchanged for the
                // assert to hold.
                controls.Cbx_Expandieren.SelectedIndex = 1;

                try
                {
                    Statics.DataCubeEnvironment = DataCubeEnvironment.AKTE;
                    TemplateConfigurator configurator = Factory.CreateTemplateConfigurator(controls);
                    // Under AKTE the factory returns a different configurator type, checked by
                    // name.
                    Assert.Equal("TemplateConfiguratorAKTE", configurator.GetType().Name);

                    configurator.ApplyTemplate("Mustervorlage");

                    Assert.True(controls.Chk_Auto_Debitoren.Checked);
                    Assert.True(controls.Chk_Auto_Kblatt_Sachkonten.Checked);
                    // The AKTE variant checks the Fibu areas but leaves Personalstamm unchecked
                    // and Expandieren unchanged.
                    Assert.False(controls.Chk_Lohn_Personalstamm.Checked);
                    Assert.Equal(1, controls.Cbx_Expandieren.SelectedIndex);
                }
                finally
                {
                    Statics.DataCubeEnvironment = umgebungVorher;
                }

                f.Close();
            }
        }

        [Fact]
        public void KeineNimmtAlleBereicheAbLeererEintragAendertNichts()
        {
            using (var dialoge = new Dialoge())
            using (FormMain f = Factory.CreateFormMain())
            {
                f.Show();
                Application.DoEvents();

                Box(f, "Chk_Auto_Kblatt_Debitoren").Checked = true;
                // Sachkonten is cleared here to show later that the empty entry does not restore
                // it.
                Box(f, "Chk_Auto_Sachkonten").Checked = false;

                VorlageWaehlen(f, "Keine");
                Assert.False(Box(f, "Chk_Auto_Kblatt_Debitoren").Checked);
                // "Keine" clears the other areas but keeps Mandant checked.
                Assert.True(Box(f, "Chk_Auto_Mandant").Checked);

                Box(f, "Chk_Auto_Kblatt_Debitoren").Checked = true;
                // Index 0 is the empty entry, so choosing it must leave both boxes as the test
                // last set them.
                Feld<ComboBox>(f, "cbx_Vorlage").SelectedIndex = 0;
                Application.DoEvents();

                Assert.True(Box(f, "Chk_Auto_Kblatt_Debitoren").Checked);
                Assert.False(Box(f, "Chk_Auto_Sachkonten").Checked);

                f.Close();
            }
        }

        /// <summary>
        /// Chooses the template in the window's list; the empty entry first, so choosing the same
        /// template again still raises the change event.
        /// </summary>
        private static void VorlageWaehlen(FormMain f, string vorlage)
        {
            ComboBox cbx = Feld<ComboBox>(f, "cbx_Vorlage");
            cbx.SelectedIndex = 0;
            cbx.SelectedItem = vorlage;
            // A name missing from the list fails here, which is clearer than a later assert on a
            // box.
            Assert.Equal(vorlage, cbx.SelectedItem);
            // Lets the work queued by the selection change run before the caller checks the boxes.
            Application.DoEvents();
        }

        /// <summary>
        /// The window's controls, filled in as FormMain.Vorlagen_SetControls does.
        /// </summary>
        private static TemplateControls ControlsDesFensters(FormMain f)
        {
            TemplateControls controls = new TemplateControls();
            foreach (PropertyInfo property in typeof(TemplateControls).GetProperties())
            {
                // This is the one property whose field name in FormMain differs; every other
                // property maps to the field of the same name.
                string feld = property.Name == "Cbx_Sql_Aktualisieren" ? "Ts_Cbx_Sql_Aktualisieren" : property.Name;
                // GetField returns null for a missing field, so GetValue then throws and the test
                // fails.
                property.SetValue(controls, typeof(FormMain).GetField(feld, Felder).GetValue(f));
            }

            return controls;
        }

        private static CheckBox Box(FormMain f, string name)
        {
            return Feld<CheckBox>(f, name);
        }

        private static T Feld<T>(FormMain f, string name) where T : class
        {
            return (T)typeof(FormMain).GetField(name, Felder).GetValue(f);
        }
    }
}
