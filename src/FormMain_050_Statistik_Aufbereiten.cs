/*
 * Rebuilds and resets the statistics display. Statistiken_Aufbereiten runs a database analysis
 * followed by a protocol analysis while the SQL group is locked. Statistik_Clear zeroes every
 * count label and empties the chart so a new run starts from a blank display.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using TelroVo.DataCube.Parameter;

namespace TelroVo.DataCube
{
    public partial class FormMain
    {
        private void Statistiken_Aufbereiten()
        {
            // Each status change is followed by Application.DoEvents so the label repaints before
            // the next blocking call, which runs on the UI thread.
            try
            {
                Grp_MsSQL.Enabled = false;
                Ts_Status_Lbl_2.Text = "Analyse Datenbank";
                Application.DoEvents();
                Cursor = Cursors.WaitCursor;
                // A fresh WkMsSQL instance is created for each run. The database analysis
                // completes before the protocol step starts.
                Statistik_Datenbank(new WkMsSQL());
                Ts_Status_Lbl_2.Text = "Analyse Protokoll";
                Application.DoEvents();
                Cursor = Cursors.WaitCursor;
                Protocol_Select_Database();
                // Reached only when both steps succeed. After a failure the group is not
                // re-enabled here; the catch block calls Initialize_FormMain instead.
                Grp_MsSQL.Enabled = true;
                Ts_Status_Lbl_2.Text = string.Empty;
                Application.DoEvents();
            }
            catch (Exception e)
            {
                // An exception from either step is shown with the method name as caption, and then
                // the status text is cleared.
                MessageBox.Show(e.Message, "Statistiken_Aufbereiten");

                Ts_Status_Lbl_2.Text = string.Empty;
                Initialize_FormMain();
                Application.DoEvents();
            }
        }


        private void Statistik_Clear()
        {
            // New Font objects derived from the form's Font replace any other style on the client
            // and total labels.
            Lbl_Header_Mandanten.Font = new Font(Font, FontStyle.Regular);
            Lbl_Sql_Mandanten.Font = new Font(Font, FontStyle.Regular);
            Lbl_Header_Gesamt.Font = new Font(Font, FontStyle.Regular);
            Lbl_Sql_ZeilenGesamt.Font = new Font(Font, FontStyle.Regular);
            Lbl_Sql_Ausgezifferte_Debitoren.Text = "0";
            Lbl_Sql_Ausgezifferte_Kreditoren.Text = "0";
            Lbl_Sql_Buchungen_Debitoren.Text = "0";
            Lbl_Sql_Buchungen_Kreditoren.Text = "0";
            Lbl_Sql_Buchungen_Sachkonten.Text = "0";
            Lbl_Sql_Debitoren.Text = "0";
            Lbl_Sql_Kost1_Stamm.Text = "0";
            Lbl_Sql_Kost2_Stamm.Text = "0";
            Lbl_Sql_Kost1_Bewegung.Text = "0";
            Lbl_Sql_Kost1_Plan.Text = "0";
            Lbl_Sql_Kost2_Bewegung.Text = "0";
            Lbl_Sql_Kost2_Plan.Text = "0";
            Lbl_Sql_Kreditoren.Text = "0";
            Lbl_Sql_Mandanten.Text = "0";
            Lbl_Sql_OffenePosten_Debitoren.Text = "0";
            Lbl_Sql_OffenePosten_Kreditoren.Text = "0";
            Lbl_Sql_Personal.Text = "0";
            Lbl_Sql_Lohn_Bewegungen.Text = "0";
            Lbl_Sql_Lohn_Krankenkassen.Text = "0";
            Lbl_Sql_Lohn_Lohnarten.Text = "0";
            Lbl_Sql_Lohn_Konten.Text = "0";
            Lbl_Sql_Lohn_Lohnstatus.Text = "0";
            Lbl_Sql_Sachkonten.Text = "0";
            Lbl_Sql_Salden_Debitoren.Text = "0";
            Lbl_Sql_Salden_Kreditoren.Text = "0";
            Lbl_Sql_Salden_Sachkonten.Text = "0";
            Lbl_Sql_Ssl.Text = "0";
            Lbl_Sql_Unterkonten.Text = "0";
            Lbl_Sql_Wirtschaftsjahre.Text = "0";
            Lbl_Sql_ZeilenGesamt.Text = "0";
            Lbl_Sql_Zkd.Text = "0";
            Lbl_Kanzlei_Leistungen.Text = "0";
            Lbl_Kanzlei_Mitarbeiter.Text = "0";
            Lbl_Kanzlei_Rechnungen.Text = "0";
            Lbl_Kanzlei_Vorgaenge.Text = "0";
            Lbl_Kanzlei_RAB.Text = "0";
            Lbl_Sql_Elster.Text = "0";
            Lbl_Sql_BilanzGuv.Text = "0";
            // Only the points are cleared, so each series and its settings remain for the next
            // fill.
            foreach (Series series in Chart_Gesamt.Series)
            {
                series.Points.Clear();
            }
            Application.DoEvents();
        }
    }
}
