using System;
using System.Windows.Forms;
using TelroVo.DataCube.Parameter;

namespace TelroVo.DataCube.AKTE
{
    /// <summary>
    /// Option templates for the AKTE edition. The templates are those of the standard edition;
    /// what differs is what this edition can transfer and which settings FormMainAKTE fixes.
    /// </summary>
    internal class TemplateConfiguratorAKTE : TemplateConfigurator
    {
        public TemplateConfiguratorAKTE(TemplateControls controls)
            : base(controls)
        {
        }

        /// <summary>
        /// AktedatenInDataCube transfers client, account, debtor and creditor master data,
        /// balances, open and settled items, account sheets, cost centres and cost objects and
        /// the firm's data. Tax keys and payment terms, balance sheet and P&amp;L, cost centre
        /// movements, payroll and Elster have no AKTE source, so a template never ticks them here.
        /// </summary>
        protected override bool IstFreigegeben(CheckBox bereich)
        {
            if (bereich == Controls.Chk_Auto_SslZkd
                || bereich == Controls.Chk_BilanzGuv
                || bereich == Controls.Chk_Kost1_Bewegungen
                || bereich == Controls.Chk_Kost2_Bewegungen
                || bereich == Controls.Chk_Tax_Elster
                || bereich == Controls.Chk_Lohn_Personalstamm
                || bereich == Controls.Chk_Lohn_Krankenkassen
                || bereich == Controls.Chk_Lohn_Lohnarten
                || bereich == Controls.Chk_Lohn_Lohnkonten
                || bereich == Controls.Chk_Lohn_Lohnbewegungen
                || bereich == Controls.Chk_Lohn_Lohnstatus)
            {
                return false;
            }

            return base.IstFreigegeben(bereich);
        }

        /// <summary>
        /// FormMainAKTE fixes "Expandieren" at "Ja" and disables it, so templates leave it alone.
        /// </summary>
        protected override void Expandieren_Setzen(int index)
        {
        }

        /// <summary>
        /// In this edition Txt_AeltestesJahr_Fibu holds the newest fiscal year and the previous
        /// years are counted back from it (AktedatenInDataCube: WJVon = AlterWjMax -
        /// AnzahlVorjahre), so templates set the current year, as FormMainAKTE does for an unset
        /// year.
        /// </summary>
        protected override string JahrFibu(int jahreZurueck)
        {
            return Convert.ToString(DateTime.Now.Year);
        }
    }
}
