/*
 * Runs the data retrievals selected in a Faktoren object, one after another on the UI thread. When
 * Chk_SBS_Lohn is set, only client, personnel and payroll retrievals run, through factorySBS.
 * Otherwise the retrievals go through factory_WK, and most of them are gated on the first year of
 * the range. Before each call the step name is written to Ts_Status_Lbl_4, and
 * Application.DoEvents repaints the status bar because the calls block. Health-insurance funds and
 * wage types are imported only if the SQL database has no rows yet for the org name in
 * Ts_Wk_Txt_OrgIdName.
 */
using System.IO;
using System.Data.SqlClient;
using System.Windows.Forms;
using TelroVo.DataCube.Parameter;

namespace TelroVo.DataCube
{
    public partial class FormMain
    {
        /// <summary>
        /// The order of the if blocks is the order of retrieval. Each block is independent, so any
        /// combination of flags may run, and nothing runs when every flag is false.
        /// </summary>
        private void Action_Einzelabrufe(Faktoren faktoren)
        {
            // The SBS branch never sets the wait cursor and applies no year gate.
            if (faktoren.Chk_SBS_Lohn)
            {
                // In this branch Ts_Status_Lbl_3 is cleared before each step, so no date range
                // from an earlier run stays visible.
                if (faktoren.Chk_Auto_Mandant)
                {
                    Ts_Status_Lbl_3.Text = string.Empty;
                    Ts_Status_Lbl_4.Text = "Mandantenstamm";
                    Application.DoEvents();
                    factorySBS.Get_Mandantenstamm(faktoren);
                }
                if (faktoren.Chk_Auto_Personal)
                {
                    Ts_Status_Lbl_3.Text = string.Empty;
                    Application.DoEvents();
                    Ts_Status_Lbl_4.Text = "Personalstamm";
                    Application.DoEvents();
                    factorySBS.Get_Personalstamm(faktoren);
                }
                if (faktoren.Chk_Lohn_Krankenkassen)
                {
                    Ts_Status_Lbl_3.Text = string.Empty;
                    Application.DoEvents();
                    // The connection is built only to count rows. A null control text or password
                    // is replaced by an empty string before it is given to the builder.
                    string msSQLServer = Txt_Sql_Server.Text;
                    string msSQLDB = Ts_Main_Txt_SqlDB.Text;
                    string msUser = Ts_Sql_User.Text;
                    string msSQLPassword = SqlUserPassword;
                    string orgIdName = Ts_Wk_Txt_OrgIdName.Text;
                    WkMsSQL clsWkMsSQL = new WkMsSQL();
                    SqlConnection dbConnect = new SqlConnection(new SqlConnectionStringBuilder { DataSource = msSQLServer ?? string.Empty, InitialCatalog = msSQLDB ?? string.Empty, UserID = msUser ?? string.Empty, Password = msSQLPassword ?? string.Empty }.ConnectionString);
                    // The import runs only when LohnKrankenkassen has zero rows for the org name.
                    // A second run for the same org therefore skips it.
                    if (clsWkMsSQL.Count_TableRows_OrgIdName(dbConnect, "LohnKrankenkassen", orgIdName) == 0)
                    {
                        factorySBS.Get_Lohn_KrankenKassen(faktoren);
                    }
                }
                // The connection values are read again from the controls rather than reused from
                // the block above, so this check sees the current form input.
                if (faktoren.Chk_Lohn_Lohnarten)
                {
                    Ts_Status_Lbl_3.Text = string.Empty;
                    Application.DoEvents();
                    string msSQLServer = Txt_Sql_Server.Text;
                    string msSQLDB = Ts_Main_Txt_SqlDB.Text;
                    string msUser = Ts_Sql_User.Text;
                    string msSQLPassword = SqlUserPassword;
                    string orgIdName = Ts_Wk_Txt_OrgIdName.Text;
                    WkMsSQL clsWkMsSQL = new WkMsSQL();
                    SqlConnection dbConnect = new SqlConnection(new SqlConnectionStringBuilder { DataSource = msSQLServer ?? string.Empty, InitialCatalog = msSQLDB ?? string.Empty, UserID = msUser ?? string.Empty, Password = msSQLPassword ?? string.Empty }.ConnectionString);
                    // The same zero-row check is applied to LohnLohnarten. The status text changes
                    // only when the import actually runs.
                    if (clsWkMsSQL.Count_TableRows_OrgIdName(dbConnect, "LohnLohnarten", orgIdName) == 0)
                    {
                        Ts_Status_Lbl_4.Text = "Lohnarten";
                        Application.DoEvents();
        			    factorySBS.Get_Lohn_LohnArten(faktoren);
                    }
                }
                // Payroll movements, accounts and status are fetched whenever flagged, with no
                // row-count check.
                if (faktoren.Chk_Lohn_Lohnbewegung)
                {
                    Ts_Status_Lbl_3.Text = string.Empty;
                    Application.DoEvents();
                    Ts_Status_Lbl_4.Text = "Lohnbewegung";
                    Application.DoEvents();
                    factorySBS.Get_Lohn_LohnBewegungen(faktoren);
                }
                if (faktoren.Chk_Lohn_Lohnkonten)
                {
                    Ts_Status_Lbl_3.Text = string.Empty;
                    Application.DoEvents();
                    Ts_Status_Lbl_4.Text = "Lohnkonten";
                    Application.DoEvents();
                    factorySBS.Get_Lohn_LohnKontenn(faktoren);
                }
                if (faktoren.Chk_Lohn_LohnStatus)
                {
                    Ts_Status_Lbl_3.Text = string.Empty;
                    Application.DoEvents();
                    Ts_Status_Lbl_4.Text = "LohnStatus";
                    Application.DoEvents();
                    factorySBS.Get_Lohn_LohnStatus(faktoren);
                }
            }
            else
            {
                // Non-SBS branch. Client master data is fetched first, and
                // Statistik_Laufzeit_Mandant_Wirtschaftsjahre is called directly after it.
                if (faktoren.Chk_Auto_Mandant)
                {
                    Ts_Status_Lbl_3.Text = string.Empty;
                    Ts_Status_Lbl_4.Text = "Mandant";
                    Cursor = Cursors.WaitCursor;
                    Application.DoEvents();
                    factory_WK.Get_Mandantenstamm(faktoren);
                    Statistik_Laufzeit_Mandant_Wirtschaftsjahre();
                }
                // Both project flags must be true. The & operator on bools evaluates both operands
                // but gives the same result as &&.
                if (faktoren.Projekt_Fibu & faktoren.Projekt_ZMIS)
                {
                    // This is the year gate used by most steps below. Example: JahrVon =
                    // 2019-01-01 with AlterWjMax = 2020 gives 2019 >= 2020, which is false, so the
                    // step is skipped. With AlterWjMax = 2019 the step runs.
                    if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                    {
                        // Shows the selected range in the current culture's short date format.
                        // This text stays in Ts_Status_Lbl_3 through later steps until a payroll
                        // step clears it.
                        Ts_Status_Lbl_3.Text = faktoren.JahrVon.ToShortDateString() + "-" + faktoren.JahrBis.ToShortDateString(); ;
                        Ts_Status_Lbl_4.Text = "Wirtschaftsjahre";
                        Cursor = Cursors.WaitCursor;
                        Application.DoEvents();
                        factory_WK.Get_Wirtschaftsjahre(faktoren);
                    }
                }
                // Chk_Auto_SslZkd drives two separate retrievals: tax keys here and payment terms
                // in the next block.
                if (faktoren.Chk_Auto_SslZkd)
                {
                    if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                    {
                        Ts_Status_Lbl_4.Text = "Steuerschlüssel";
                        Cursor = Cursors.WaitCursor;
                        Application.DoEvents();
                        factory_WK.Get_Steuerschluessel(faktoren);
                    }
                }
                // Payment terms share the flag and year gate with the tax keys and run immediately
                // after them.
                if (faktoren.Chk_Auto_SslZkd)
                {
                    if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                    {
                        Ts_Status_Lbl_4.Text = "ZKD";
                        Cursor = Cursors.WaitCursor;
                        Application.DoEvents();
                        factory_WK.Get_Zahlungskonditionen(faktoren);
                    }
                }
                // From here on, ?.Clear() empties a non-null factory result and then discards it.
                // It does nothing when the result is null.
                if (faktoren.Chk_Auto_Debitoren == true)
                {
                    if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                    {
                        Ts_Status_Lbl_4.Text = "Debitoren";
                        Cursor = Cursors.WaitCursor;
                        Application.DoEvents();
                        factory_WK.Get_Debitoren(faktoren)?.Clear();
                    }
                }
                // Writing == true on a bool flag is the same as testing the flag directly, so this
                // gate matches the debtor block.
                if (faktoren.Chk_Auto_Kreditoren == true)
                {
                    if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                    {
                        Ts_Status_Lbl_4.Text = "Kreditoren";
                        Cursor = Cursors.WaitCursor;
                        Application.DoEvents();
                        factory_WK.Get_Kreditoren(faktoren)?.Clear();
                    }
                }
                if (faktoren.Chk_Auto_Sachkonten == true)
                {
                    if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                    {
                        Ts_Status_Lbl_4.Text = "Sachkonten";
                        Cursor = Cursors.WaitCursor;
                        Application.DoEvents();
                        factory_WK.Get_Sachkonten(faktoren)?.Clear();
                    }
                }
                if (faktoren.Chk_Auto_Unterkonten == true)
                {
                    if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                    {
                        Ts_Status_Lbl_4.Text = "Unterkonten";
                        Cursor = Cursors.WaitCursor;
                        Application.DoEvents();
                        factory_WK.Get_Unterkonten(faktoren)?.Clear();
                    }
                }
                // The Kblatt flags drive the account-sheet retrievals for debtors, creditors and
                // general-ledger accounts, each under the same year gate.
                if (faktoren.Chk_Auto_Kblatt_Debitoren == true)
                {
                    if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                    {
                        Ts_Status_Lbl_4.Text = "Konten Debitoren";
                        Cursor = Cursors.WaitCursor;
                        Application.DoEvents();
                        factory_WK.Get_Konten_Debitoren(faktoren)?.Clear();
                    }
                }
                if (faktoren.Chk_Auto_Kblatt_Kreditoren == true)
                {
                    if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                    {
                        Ts_Status_Lbl_4.Text = "Konten Kreditoren";
                        Cursor = Cursors.WaitCursor;
                        Application.DoEvents();
                        factory_WK.Get_Konten_Kreditoren(faktoren)?.Clear();
                    }
                }
                if (faktoren.Chk_Auto_Kblatt_Sachkonten == true)
                {
                    if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                    {
                        Ts_Status_Lbl_4.Text = "Konten Sachkonten";
                        Cursor = Cursors.WaitCursor;
                        Application.DoEvents();
                        factory_WK.Get_Konten_Sachkonten(faktoren)?.Clear();
                    }
                }
                // Balance lists, open items and cleared items all follow the same pattern: flag,
                // year gate, status text, then the factory call.
                if (faktoren.Chk_Auto_Salden_Debitoren == true)
                {
                    if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                    {
                        Ts_Status_Lbl_4.Text = "Salden Debitoren";
                        Cursor = Cursors.WaitCursor;
                        Application.DoEvents();
                        factory_WK.Get_SaldenlisteDebitoren(faktoren)?.Clear();
                    }
                }
                if (faktoren.Chk_Auto_Salden_Kreditoren == true)
                {
                    if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                    {
                        Ts_Status_Lbl_4.Text = "Salden Kreditoren";
                        Cursor = Cursors.WaitCursor;
                        Application.DoEvents();
                        factory_WK.Get_SaldenlisteKreditoren(faktoren)?.Clear();
                    }
                }
                if (faktoren.Chk_Auto_Salden_Sachkonten == true)
                {
                    if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                    {
                        Ts_Status_Lbl_4.Text = "Salden Sachkonten";
                        Cursor = Cursors.WaitCursor;
                        Application.DoEvents();
                        factory_WK.Get_SaldenlisteSachkonten(faktoren)?.Clear();
                    }
                }
                if (faktoren.Chk_Auto_Op_Debitoren == true)
                {
                    if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                    {
                        Ts_Status_Lbl_4.Text = "Op-Debitoren";
                        Cursor = Cursors.WaitCursor;
                        Application.DoEvents();
                        factory_WK.Get_Op_Debitoren(faktoren)?.Clear();
                    }
                }
                if (faktoren.Chk_Auto_Op_Kreditoren == true)
                {
                    if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                    {
                        Ts_Status_Lbl_4.Text = "Op-Kreditoren";
                        Cursor = Cursors.WaitCursor;
                        Application.DoEvents();
                        factory_WK.Get_Op_Kreditoren(faktoren)?.Clear();
                    }
                }
                if (faktoren.Chk_Auto_Ausgez_Debitoren == true)
                {
                    if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                    {
                        Ts_Status_Lbl_4.Text = "Ausgezifferte-Debitoren";
                        Cursor = Cursors.WaitCursor;
                        Application.DoEvents();
                        factory_WK.Get_Ausgezifferte_Debitoren(faktoren)?.Clear();
                    }
                }
                if (faktoren.Chk_Auto_Ausgez_Kreditoren == true)
                {
                    if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                    {
                        Ts_Status_Lbl_4.Text = "Ausgezifferte-Kreditoren";
                        Cursor = Cursors.WaitCursor;
                        Application.DoEvents();
                        factory_WK.Get_Ausgezifferte_Kreditoren(faktoren)?.Clear();
                    }
                }
                // The balance-sheet report is gated by Chk_BilanzGuv plus the year check.
                if (faktoren.Chk_BilanzGuv)
                {
                    if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                    {
                        Ts_Status_Lbl_4.Text = "Bilanz";
                        Cursor = Cursors.WaitCursor;
                        Application.DoEvents();
                        factory_WK.Get_Report_Bilanz(faktoren)?.Clear();
                    }
                }
                // Kost1 master data has no year gate and runs whenever Chk_Auto_Kost1 is set.
                if (faktoren.Chk_Auto_Kost1)
                {
                    Ts_Status_Lbl_4.Text = "Kost1";
                    Cursor = Cursors.WaitCursor;
                    Application.DoEvents();
                    factory_WK.Get_Kost1_Stamm(faktoren)?.Clear();
                }
                // This parses as (Chk_Kost1_Bewegungen & Projekt_Fibu) && Directory.Exists(...)
                // because & binds tighter than &&. The directory is checked only when both flags
                // are true, and a missing directory skips the step with no message.
                if (faktoren.Chk_Kost1_Bewegungen & faktoren.Projekt_Fibu && Directory.Exists(faktoren.Path_DorrinexData))
                {
                    if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                    {
                        Ts_Status_Lbl_4.Text = "Kost1 Bewegung";
                        Cursor = Cursors.WaitCursor;
                        Application.DoEvents();
                        factory_WK.Get_Kost1_Bewegung(faktoren)?.Clear();
                    }
                }
                // Kost1 plan data reuses the movement flag and the same conditions, so plan and
                // movements are fetched together or not at all.
                if (faktoren.Chk_Kost1_Bewegungen & faktoren.Projekt_Fibu && Directory.Exists(faktoren.Path_DorrinexData))
                {
                    if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                    {
                        Ts_Status_Lbl_4.Text = "Kost1 Plan";
                        Cursor = Cursors.WaitCursor;
                        Application.DoEvents();
                        factory_WK.Get_Kost1_Plan(faktoren)?.Clear();
                    }
                }
                // Kost2 repeats the Kost1 sequence: master data with no year gate, then movements
                // and plan under the flag, project, directory and year checks.
                if (faktoren.Chk_Auto_Kost2)
                {
                    Ts_Status_Lbl_4.Text = "Kost2";
                    Cursor = Cursors.WaitCursor;
                    Application.DoEvents();
                    factory_WK.Get_Kost2_Stamm(faktoren)?.Clear();
                }
                if (faktoren.Chk_Kost2_Bewegungen & faktoren.Projekt_Fibu && Directory.Exists(faktoren.Path_DorrinexData))
                {
                    if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                    {
                        Ts_Status_Lbl_4.Text = "Kost2 Bewegung";
                        Cursor = Cursors.WaitCursor;
                        Application.DoEvents();
                        factory_WK.Get_Kost2_Bewegung(faktoren)?.Clear();
                    }
                }
                // Kost2 plan data is also controlled by Chk_Kost2_Bewegungen, not by a plan flag
                // of its own.
                if (faktoren.Chk_Kost2_Bewegungen & faktoren.Projekt_Fibu && Directory.Exists(faktoren.Path_DorrinexData))
                {
                    if (faktoren.JahrVon.Year >= faktoren.AlterWjMax)
                    {
                        Ts_Status_Lbl_4.Text = "Kost2 Plan";
                        Cursor = Cursors.WaitCursor;
                        Application.DoEvents();
                        factory_WK.Get_Kost2_Plan(faktoren)?.Clear();
                    }
                }
                // The payroll steps in this branch have no year gate, so personnel and payroll
                // accounts run whenever flagged.
                if (faktoren.Chk_Auto_Personal)
                {
                    Ts_Status_Lbl_3.Text = string.Empty;
                    Application.DoEvents();
                    Ts_Status_Lbl_4.Text = "Personal";
                    Cursor = Cursors.WaitCursor;
                    Application.DoEvents();
                    factory_WK.Get_Lohn_Personalstamm(faktoren)?.Clear();
                }
                if (faktoren.Chk_Lohn_Lohnkonten)
                {
                    Ts_Status_Lbl_3.Text = string.Empty;
                    Application.DoEvents();
                    Ts_Status_Lbl_4.Text = "Lohnkonten";
                    Cursor = Cursors.WaitCursor;
                    Application.DoEvents();
                    factory_WK.Get_Lohn_Lohnkonten(faktoren)?.Clear();
                }
                // Same zero-row check against LohnKrankenkassen as in the SBS branch, but here the
                // import goes through factory_WK.
                if (faktoren.Chk_Lohn_Krankenkassen)
                {
                    Ts_Status_Lbl_3.Text = string.Empty;
                    Application.DoEvents();
                    string msSQLServer = Txt_Sql_Server.Text;
                    string msSQLDB = Ts_Main_Txt_SqlDB.Text;
                    string msUser = Ts_Sql_User.Text;
                    string msSQLPassword = SqlUserPassword;
                    string orgIdName = Ts_Wk_Txt_OrgIdName.Text;
                    WkMsSQL clsWkMsSQL = new WkMsSQL();
                    SqlConnection dbConnect = new SqlConnection(new SqlConnectionStringBuilder { DataSource = msSQLServer ?? string.Empty, InitialCatalog = msSQLDB ?? string.Empty, UserID = msUser ?? string.Empty, Password = msSQLPassword ?? string.Empty }.ConnectionString);
                    if (clsWkMsSQL.Count_TableRows_OrgIdName(dbConnect, "LohnKrankenkassen", orgIdName) == 0)
                    {
                        Ts_Status_Lbl_4.Text = "Krankenkassen";
                        Cursor = Cursors.WaitCursor;
                        Application.DoEvents();
                        factory_WK.Get_Lohn_KrankenKassen(faktoren)?.Clear();
                    }
                }
                // Lohnarten are likewise imported only when no rows exist yet for the org name.
                if (faktoren.Chk_Lohn_Lohnarten)
                {
                    Ts_Status_Lbl_3.Text = string.Empty;
                    Application.DoEvents();
                    string msSQLServer = Txt_Sql_Server.Text;
                    string msSQLDB = Ts_Main_Txt_SqlDB.Text;
                    string msUser = Ts_Sql_User.Text;
                    string msSQLPassword = SqlUserPassword;
                    string orgIdName = Ts_Wk_Txt_OrgIdName.Text;
                    WkMsSQL clsWkMsSQL = new WkMsSQL();
                    SqlConnection dbConnect = new SqlConnection(new SqlConnectionStringBuilder { DataSource = msSQLServer ?? string.Empty, InitialCatalog = msSQLDB ?? string.Empty, UserID = msUser ?? string.Empty, Password = msSQLPassword ?? string.Empty }.ConnectionString);
                    if (clsWkMsSQL.Count_TableRows_OrgIdName(dbConnect, "LohnLohnarten", orgIdName) == 0)
                    {
                        Ts_Status_Lbl_4.Text = "Lohnarten";
                        Cursor = Cursors.WaitCursor;
                        Application.DoEvents();
                        factory_WK.Get_Lohn_LohnArten(faktoren)?.Clear();
                    }
                }
                // Payroll movements and status are fetched on every run when flagged, with no
                // existence check.
                if (faktoren.Chk_Lohn_Lohnbewegung)
                {
                    Ts_Status_Lbl_3.Text = string.Empty;
                    Application.DoEvents();
                    Ts_Status_Lbl_4.Text = "Lohnbewegung";
                    Cursor = Cursors.WaitCursor;
                    Application.DoEvents();
                    factory_WK.Get_Lohn_Bewegungen(faktoren)?.Clear();
                }
                if (faktoren.Chk_Lohn_LohnStatus)
                {
                    Ts_Status_Lbl_3.Text = string.Empty;
                    Application.DoEvents();
                    Ts_Status_Lbl_4.Text = "LohnStatus";
                    Cursor = Cursors.WaitCursor;
                    Application.DoEvents();
                    factory_WK.Get_Lohn_LohnStatus(faktoren)?.Clear();
                }
            }
            // Restores the normal cursor after either branch. Nothing in this method catches
            // exceptions, so this line is reached only when no retrieval throws.
            Cursor = Cursors.Default;
        }
    }
}
