using System.Windows.Forms;

namespace TelroVo.DataCube.Parameter
{
    /// <summary>
    /// References to the live controls of the main window that an option template
    /// (TemplateConfigurator) may set. FormMain fills every member before it applies a template;
    /// the configurator changes the controls themselves, so the window shows the result at once.
    /// </summary>
    public class TemplateControls
    {
        #region Bereiche Fibu

        public CheckBox Chk_Auto_Mandant { get; set; }
        public CheckBox Chk_Auto_Debitoren { get; set; }
        public CheckBox Chk_Auto_Kreditoren { get; set; }
        public CheckBox Chk_Auto_Sachkonten { get; set; }
        public CheckBox Chk_Auto_Unterkonten { get; set; }
        public CheckBox Chk_Auto_SslZkd { get; set; }
        public CheckBox Chk_BilanzGuv { get; set; }
        public CheckBox Chk_Auto_Kblatt_Debitoren { get; set; }
        public CheckBox Chk_Auto_Kblatt_Kreditoren { get; set; }
        public CheckBox Chk_Auto_Kblatt_Sachkonten { get; set; }
        public CheckBox Chk_Auto_Salden_Debitoren { get; set; }
        public CheckBox Chk_Auto_Salden_Kreditoren { get; set; }
        public CheckBox Chk_Auto_Salden_Sachkonten { get; set; }
        public CheckBox Chk_Auto_Op_Debitoren { get; set; }
        public CheckBox Chk_Auto_Op_Kreditoren { get; set; }
        public CheckBox Chk_Auto_Ausgez_Debitoren { get; set; }
        public CheckBox Chk_Auto_Ausgez_Kreditoren { get; set; }

        #endregion

        #region Bereiche Controlling, Kanzlei, Elster

        public CheckBox Chk_Auto_Kost1 { get; set; }
        public CheckBox Chk_Auto_Kost2 { get; set; }
        public CheckBox Chk_Kost1_Bewegungen { get; set; }
        public CheckBox Chk_Kost2_Bewegungen { get; set; }
        public CheckBox Chk_Auto_Kanzlei { get; set; }
        public CheckBox Chk_Tax_Elster { get; set; }

        #endregion

        #region Bereiche Lohn

        public CheckBox Chk_Lohn_Personalstamm { get; set; }
        public CheckBox Chk_Lohn_Krankenkassen { get; set; }
        public CheckBox Chk_Lohn_Lohnarten { get; set; }
        public CheckBox Chk_Lohn_Lohnkonten { get; set; }
        public CheckBox Chk_Lohn_Lohnbewegungen { get; set; }
        public CheckBox Chk_Lohn_Lohnstatus { get; set; }

        #endregion

        #region Einstellungen

        /// <summary>
        /// Transfer mode in the SQL toolbar: 0 = Initial, 1 = Update.
        /// </summary>
        public ToolStripComboBox Cbx_Sql_Aktualisieren { get; set; }

        /// <summary>
        /// 0 = all clients, 1 = active clients only.
        /// </summary>
        public ComboBox Cbx_AktiveMandanten { get; set; }

        /// <summary>
        /// 0 = Nein (account sheets are condensed), 1 = Ja.
        /// </summary>
        public ComboBox Cbx_Expandieren { get; set; }

        /// <summary>
        /// 0 = Nein, 1 = Kost1, 2 = Kost2.
        /// </summary>
        public ComboBox Cbx_Kostaufteilung { get; set; }

        public RadioButton Opt_Automatik_Mandanten_Alle { get; set; }
        public RadioButton Opt_Automatik_Mandanten_Auswahl { get; set; }
        public TextBox Txt_VorJahre_Fibu { get; set; }
        public TextBox Txt_AeltestesJahr_Fibu { get; set; }
        public TextBox Txt_VorJahre_Ausgezifferte { get; set; }
        public TextBox Txt_BuKrSaldenliste { get; set; }

        /// <summary>
        /// Group of the payroll year fields; enabled only with the payroll licence.
        /// </summary>
        public GroupBox Grp_Lohnbewegungen { get; set; }

        public TextBox Txt_JuengstesJahr_Lohn { get; set; }
        public TextBox Txt_VorJahre_Lohn { get; set; }

        #endregion
    }
}
