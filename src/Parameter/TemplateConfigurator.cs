using System;
using System.Windows.Forms;

namespace TelroVo.DataCube.Parameter
{
    /// <summary>
    /// Applies the option templates of the main window's template list to its controls. A
    /// template replaces the whole area selection: it ticks its own areas and unticks all others,
    /// except the client master data (Chk_Auto_Mandant), which the main window keeps ticked at all
    /// times. A template never ticks an area its licence does not cover, nor one that is disabled
    /// (the main window disables areas without licence or without a right of the login), just as
    /// FormMain.Set_Controls unticks such areas when a profile is loaded.
    /// <para>
    /// Templates that transfer only part of the data switch the transfer mode to Update, because
    /// an initial transfer deletes all data of the location before it writes. Only the complete
    /// templates (Mustervorlage, Sql-Express) choose the initial transfer and set the client
    /// choice and the fiscal years; Mandantenstamm Update limits the transfer to the newest
    /// fiscal year. "Keine" only unticks the areas. Names outside the list, and the empty entry,
    /// change nothing. Txt_BuKrSaldenliste is left as it is.
    /// </para>
    /// Factory.CreateTemplateConfigurator returns the AKTE variant, which overrides the virtual
    /// members below where that edition differs.
    /// </summary>
    public class TemplateConfigurator
    {
        /// <summary>Index of "Initial" in the transfer mode list.</summary>
        protected const int ModusInitial = 0;

        /// <summary>Index of "Update" in the transfer mode list.</summary>
        protected const int ModusUpdate = 1;

        protected TemplateControls Controls { get; }

        public TemplateConfigurator(TemplateControls controls)
        {
            Controls = controls;
        }

        /// <summary>
        /// Sets the controls for the template of this name, as listed in the main window:
        /// "Mustervorlage", "Mandantenstamm Update", "Kanzlei Update", "Fibu-Abschluss",
        /// "Lohn und Gehalt", "Journal Entry Test", "Controlling-Cockpit", "Elster", "Sql-Express"
        /// and "Keine". Any other name leaves the controls unchanged.
        /// </summary>
        public void ApplyTemplate(string templateName)
        {
            switch (templateName)
            {
                case "Mustervorlage":
                    Mustervorlage();
                    break;
                case "Mandantenstamm Update":
                    MandantenstammUpdate();
                    break;
                case "Kanzlei Update":
                    KanzleiUpdate();
                    break;
                case "Fibu-Abschluss":
                    FibuAbschluss();
                    break;
                case "Lohn und Gehalt":
                    LohnUndGehalt();
                    break;
                case "Journal Entry Test":
                    JournalEntryTest();
                    break;
                case "Controlling-Cockpit":
                    ControllingCockpit();
                    break;
                case "Elster":
                    Elster();
                    break;
                case "Sql-Express":
                    SqlExpress();
                    break;
                case "Keine":
                    Keine();
                    break;
                default:
                    break;
            }
        }

        #region Vorlagen

        /// <summary>
        /// The standard selection for the standard Power BI report, the same areas and settings
        /// as the standard profile that is written on first start: master data of clients,
        /// accounts, debtors and creditors, balances and account sheets of the general ledger,
        /// open items and staff master data; all active clients, one previous year, initial
        /// transfer.
        /// </summary>
        private void Mustervorlage()
        {
            Bereiche_Setzen(
                Controls.Chk_Auto_Debitoren,
                Controls.Chk_Auto_Kreditoren,
                Controls.Chk_Auto_Sachkonten,
                Controls.Chk_Auto_Kblatt_Sachkonten,
                Controls.Chk_Auto_Salden_Sachkonten,
                Controls.Chk_Auto_Op_Debitoren,
                Controls.Chk_Auto_Op_Kreditoren,
                Controls.Chk_Lohn_Personalstamm);

            Controls.Cbx_Sql_Aktualisieren.SelectedIndex = ModusInitial;
            Controls.Opt_Automatik_Mandanten_Alle.Checked = true;
            Controls.Opt_Automatik_Mandanten_Auswahl.Checked = false;
            Controls.Cbx_AktiveMandanten.SelectedIndex = 1;
            Expandieren_Setzen(0);
            Controls.Cbx_Kostaufteilung.SelectedIndex = 0;

            Jahre_Setzen(1, 0, JahrFibu(10));
            Lohnjahre_Setzen(1);
        }

        /// <summary>
        /// Master data only: accounts, sub-accounts, debtors, creditors, tax keys and payment
        /// terms, cost centres and cost objects, for the newest fiscal year.
        /// </summary>
        private void MandantenstammUpdate()
        {
            Bereiche_Setzen(
                Controls.Chk_Auto_Sachkonten,
                Controls.Chk_Auto_Unterkonten,
                Controls.Chk_Auto_Debitoren,
                Controls.Chk_Auto_Kreditoren,
                Controls.Chk_Auto_SslZkd,
                Controls.Chk_Auto_Kost1,
                Controls.Chk_Auto_Kost2);

            Controls.Cbx_Sql_Aktualisieren.SelectedIndex = ModusUpdate;
            Jahre_Setzen(0, 0, null);
        }

        /// <summary>
        /// The firm's own data only (staff, services, invoices, processes, free fields).
        /// </summary>
        private void KanzleiUpdate()
        {
            Bereiche_Setzen(Controls.Chk_Auto_Kanzlei);

            Controls.Cbx_Sql_Aktualisieren.SelectedIndex = ModusUpdate;
        }

        /// <summary>
        /// What the year-end closing needs: ledger master data, all balances, the general ledger
        /// account sheets, balance sheet and P&amp;L, and the open items.
        /// </summary>
        private void FibuAbschluss()
        {
            Bereiche_Setzen(
                Controls.Chk_Auto_Sachkonten,
                Controls.Chk_Auto_Unterkonten,
                Controls.Chk_Auto_Debitoren,
                Controls.Chk_Auto_Kreditoren,
                Controls.Chk_Auto_Salden_Sachkonten,
                Controls.Chk_Auto_Salden_Debitoren,
                Controls.Chk_Auto_Salden_Kreditoren,
                Controls.Chk_Auto_Kblatt_Sachkonten,
                Controls.Chk_BilanzGuv,
                Controls.Chk_Auto_Op_Debitoren,
                Controls.Chk_Auto_Op_Kreditoren);

            Controls.Cbx_Sql_Aktualisieren.SelectedIndex = ModusUpdate;
        }

        /// <summary>
        /// Payroll only: staff master data and, with the payroll licence, health insurers, wage
        /// types, payroll accounts, movements and status.
        /// </summary>
        private void LohnUndGehalt()
        {
            Bereiche_Setzen(
                Controls.Chk_Lohn_Personalstamm,
                Controls.Chk_Lohn_Krankenkassen,
                Controls.Chk_Lohn_Lohnarten,
                Controls.Chk_Lohn_Lohnkonten,
                Controls.Chk_Lohn_Lohnbewegungen,
                Controls.Chk_Lohn_Lohnstatus);

            Controls.Cbx_Sql_Aktualisieren.SelectedIndex = ModusUpdate;
        }

        /// <summary>
        /// The journal entries for the Journal Entry Test report: the account sheets of the
        /// general ledger, debtors and creditors with their master data, not condensed
        /// (Expandieren "Ja"), so every posting line arrives on its own.
        /// </summary>
        private void JournalEntryTest()
        {
            Bereiche_Setzen(
                Controls.Chk_Auto_Sachkonten,
                Controls.Chk_Auto_Debitoren,
                Controls.Chk_Auto_Kreditoren,
                Controls.Chk_Auto_Kblatt_Sachkonten,
                Controls.Chk_Auto_Kblatt_Debitoren,
                Controls.Chk_Auto_Kblatt_Kreditoren);

            Controls.Cbx_Sql_Aktualisieren.SelectedIndex = ModusUpdate;
            Expandieren_Setzen(1);
        }

        /// <summary>
        /// The data of the Controlling-Cockpit report: accounts and their balances, cost centres
        /// and cost objects and, with the controlling licence, their movements and plans.
        /// </summary>
        private void ControllingCockpit()
        {
            Bereiche_Setzen(
                Controls.Chk_Auto_Sachkonten,
                Controls.Chk_Auto_Salden_Sachkonten,
                Controls.Chk_Auto_Kost1,
                Controls.Chk_Auto_Kost2,
                Controls.Chk_Kost1_Bewegungen,
                Controls.Chk_Kost2_Bewegungen);

            Controls.Cbx_Sql_Aktualisieren.SelectedIndex = ModusUpdate;
        }

        /// <summary>
        /// The Elster tax data only (offered in the developer edition).
        /// </summary>
        private void Elster()
        {
            Bereiche_Setzen(Controls.Chk_Tax_Elster);

            Controls.Cbx_Sql_Aktualisieren.SelectedIndex = ModusUpdate;
        }

        /// <summary>
        /// The standard selection cut down for a SQL Server Express instance, whose databases are
        /// limited in size: no account sheets, active clients only, the newest fiscal year only,
        /// postings condensed, no previous payroll years.
        /// </summary>
        private void SqlExpress()
        {
            Bereiche_Setzen(
                Controls.Chk_Auto_Debitoren,
                Controls.Chk_Auto_Kreditoren,
                Controls.Chk_Auto_Sachkonten,
                Controls.Chk_Auto_Salden_Sachkonten,
                Controls.Chk_Auto_Op_Debitoren,
                Controls.Chk_Auto_Op_Kreditoren,
                Controls.Chk_Lohn_Personalstamm);

            Controls.Cbx_Sql_Aktualisieren.SelectedIndex = ModusInitial;
            Controls.Cbx_AktiveMandanten.SelectedIndex = 1;
            Expandieren_Setzen(0);

            Jahre_Setzen(0, 0, JahrFibu(1));
            Lohnjahre_Setzen(0);
        }

        /// <summary>
        /// Unticks every area; only the client master data stays ticked.
        /// </summary>
        private void Keine()
        {
            Bereiche_Setzen();
        }

        #endregion

        #region Hilfsfunktionen

        /// <summary>
        /// Ticks the given areas that IstFreigegeben allows and unticks every other area.
        /// Chk_Auto_Mandant is always ticked.
        /// </summary>
        protected void Bereiche_Setzen(params CheckBox[] anzukreuzen)
        {
            foreach (CheckBox bereich in Alle_Bereiche())
            {
                bereich.Checked = Array.IndexOf(anzukreuzen, bereich) >= 0 && IstFreigegeben(bereich);
            }

            Controls.Chk_Auto_Mandant.Checked = true;
        }

        /// <summary>
        /// Every area check box except Chk_Auto_Mandant.
        /// </summary>
        protected CheckBox[] Alle_Bereiche()
        {
            return new[]
            {
                Controls.Chk_Auto_Debitoren,
                Controls.Chk_Auto_Kreditoren,
                Controls.Chk_Auto_Sachkonten,
                Controls.Chk_Auto_Unterkonten,
                Controls.Chk_Auto_SslZkd,
                Controls.Chk_BilanzGuv,
                Controls.Chk_Auto_Kblatt_Debitoren,
                Controls.Chk_Auto_Kblatt_Kreditoren,
                Controls.Chk_Auto_Kblatt_Sachkonten,
                Controls.Chk_Auto_Salden_Debitoren,
                Controls.Chk_Auto_Salden_Kreditoren,
                Controls.Chk_Auto_Salden_Sachkonten,
                Controls.Chk_Auto_Op_Debitoren,
                Controls.Chk_Auto_Op_Kreditoren,
                Controls.Chk_Auto_Ausgez_Debitoren,
                Controls.Chk_Auto_Ausgez_Kreditoren,
                Controls.Chk_Auto_Kost1,
                Controls.Chk_Auto_Kost2,
                Controls.Chk_Kost1_Bewegungen,
                Controls.Chk_Kost2_Bewegungen,
                Controls.Chk_Auto_Kanzlei,
                Controls.Chk_Tax_Elster,
                Controls.Chk_Lohn_Personalstamm,
                Controls.Chk_Lohn_Krankenkassen,
                Controls.Chk_Lohn_Lohnarten,
                Controls.Chk_Lohn_Lohnkonten,
                Controls.Chk_Lohn_Lohnbewegungen,
                Controls.Chk_Lohn_Lohnstatus
            };
        }

        /// <summary>
        /// Whether a template may tick this area. The licence rules are those of
        /// FormMain.Set_Controls: payroll beyond the staff master data needs the payroll licence,
        /// cost centre movements the controlling licence, the firm's data the tax office
        /// installation (TAA), and Elster both TAA and the Elster licence. A disabled box (no
        /// licence, or no right of the login in WkBBS) is never ticked either.
        /// </summary>
        protected virtual bool IstFreigegeben(CheckBox bereich)
        {
            if (!bereich.Enabled)
            {
                return false;
            }

            if (bereich == Controls.Chk_Lohn_Krankenkassen
                || bereich == Controls.Chk_Lohn_Lohnarten
                || bereich == Controls.Chk_Lohn_Lohnkonten
                || bereich == Controls.Chk_Lohn_Lohnbewegungen
                || bereich == Controls.Chk_Lohn_Lohnstatus)
            {
                return Statics.Datacube_Lizenz_Lohn;
            }

            if (bereich == Controls.Chk_Kost1_Bewegungen || bereich == Controls.Chk_Kost2_Bewegungen)
            {
                return Statics.Datacube_Lizenz_Controlling;
            }

            if (bereich == Controls.Chk_Auto_Kanzlei)
            {
                return Statics.TAA;
            }

            if (bereich == Controls.Chk_Tax_Elster)
            {
                return Statics.TAA && Statics.Datacube_Lizenz_Elster;
            }

            return true;
        }

        /// <summary>
        /// Sets "Expandieren" (0 = Nein, the account sheets are condensed; 1 = Ja).
        /// </summary>
        protected virtual void Expandieren_Setzen(int index)
        {
            Controls.Cbx_Expandieren.SelectedIndex = index;
        }

        /// <summary>
        /// Value for Txt_AeltestesJahr_Fibu. In this edition the field holds the oldest fiscal
        /// year that is transferred (FormMain skips the ledger steps of earlier years), so the
        /// value is the current year minus jahreZurueck; 10 is what the main window shows for an
        /// unset year.
        /// </summary>
        protected virtual string JahrFibu(int jahreZurueck)
        {
            return Convert.ToString(DateTime.Now.Year - jahreZurueck);
        }

        /// <summary>
        /// Sets the number of previous fiscal years, then the previous years for settled items
        /// (in this order, because the main window pulls the settled-items years down to the
        /// fiscal years), and the year field when one is given.
        /// </summary>
        protected void Jahre_Setzen(int vorjahre, int vorjahreAusgezifferte, string jahrFibu)
        {
            Controls.Txt_VorJahre_Fibu.Text = vorjahre.ToString();
            Controls.Txt_VorJahre_Ausgezifferte.Text = vorjahreAusgezifferte.ToString();

            if (jahrFibu != null)
            {
                Controls.Txt_AeltestesJahr_Fibu.Text = jahrFibu;
            }
        }

        /// <summary>
        /// Sets the payroll years (newest year = current year) while their group is enabled, that
        /// is with the payroll licence.
        /// </summary>
        protected void Lohnjahre_Setzen(int vorjahre)
        {
            if (Controls.Grp_Lohnbewegungen.Enabled)
            {
                Controls.Txt_JuengstesJahr_Lohn.Text = Convert.ToString(DateTime.Now.Year);
                Controls.Txt_VorJahre_Lohn.Text = vorjahre.ToString();
            }
        }

        #endregion
    }
}
