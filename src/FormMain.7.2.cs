/*
 * Counts rows in SQL Server tables and shows the counts in labels and a chart, and fills the
 * database grid. Statistik_Datenbank_OrgIdName opens a connection built from the server, database
 * and login boxes plus the stored password, then counts each table for one organization name
 * through the passed WkMsSQL. It writes each count to its label, sums the counts into eight
 * groups, and plots the group totals in Chart_Gesamt. Statistik_Laufzeit_Mandant_Wirtschaftsjahre
 * refreshes only the client and fiscal-year labels, using one query over whole tables. The two
 * SQL_Auslesen methods call a Sql_Helper loader, then bind the grid to Sql_Helper.ListDatabases,
 * so the loader must run before that list is read.
 */
#region Using Directives

using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Text.Json;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using TelroVo.DataCube.Parameter;

#endregion

// ReSharper disable once CheckNamespace
namespace TelroVo.DataCube {
  #region Using Hinweis

#pragma warning disable 8632

  #endregion

  public partial class FormMain {

    /// <summary>
    /// Counts the rows of each table for one organization name and fills the statistics page. All
    /// queries share one open connection. The values are computed first and assigned to labels
    /// afterwards, so no label shows a partial result of this run unless an exception stops it. The
    /// connection values are read from the controls before the try block, so they reflect the
    /// form's state when the call starts.
    /// </summary>
    private void Statistik_Datenbank_OrgIdName(string orgidName,
      WkMsSQL sqlSelect) {
      string? sqlServer = Txt_Sql_Server.Text;
      string? sqlDb = Ts_Main_Txt_SqlDB.Text;
      string? sqlLogin = Ts_Sql_User.Text;
      string? sqlPassword = SqlUserPassword;
      try {
        Statistik_Clear();
        // The wait cursor is set and DoEvents is called so the cursor change is painted before the
        // blocking queries run on the UI thread.
        Cursor = Cursors.WaitCursor;
        Application.DoEvents();
        using SqlConnection? sqlConnection = Sql_Helper.ErstelleVerbindung_Datenbank(
          sqlServer, sqlDb, sqlLogin, sqlPassword, out bool verbunden);
        // A failed connection restores the cursor and returns without any message. The labels keep
        // whatever state they had after Statistik_Clear.
        if (!verbunden) {
          Cursor = Cursors.Default;
          return;
        }
        // Each table is counted in a separate call that passes orgidName. How the filter is
        // applied is decided inside Count_TableRows_OrgIdName.
        long zeilenKanzleiLeistungen = sqlSelect.Count_TableRows_OrgIdName(
          sqlConnection, "KanzLeistungen", orgidName);
        long zeilenKanzleiMitarbeiter =
            sqlSelect.Count_TableRows_OrgIdName(sqlConnection, "KanzMitarbeiter", orgidName);
        long zeilenKanzleiRechnungen = sqlSelect.Count_TableRows_OrgIdName(
          sqlConnection, "KanzRechnungspositionen", orgidName);
        long zeilenKanzleiVorgaenge = sqlSelect.Count_TableRows_OrgIdName(
          sqlConnection, "KanzVorgaenge", orgidName);
        long zeilenKanzleiRab = sqlSelect.Count_TableRows_OrgIdName(
          sqlConnection, "KanzRechnungsausgangsbuch", orgidName);
        // The Elster count stays 0 unless this is the developer edition. It comes from
        // Count_Table_Sysindex, which is not given orgidName, so it is not filtered by
        // organization. Whatever its value, it is shown in its label and added into summeKanzlei.
        long zeilenElster = 0;
        if (Statics.IsDeveloperEdition) {
          zeilenElster = sqlSelect.Count_Table_Sysindex(
            sqlConnection, "TaxElster");
        }
        long zeilenMandanten = sqlSelect.Count_TableRows_OrgIdName(
          sqlConnection, "StammMandant", orgidName);
        long zeilenWirtschaftsjahre = sqlSelect.Count_TableRows_OrgIdName(
          sqlConnection, "Wirtschaftsjahre", orgidName);
        long zeilenDebitoren = sqlSelect.Count_TableRows_OrgIdName(
          sqlConnection, "StammDebitoren", orgidName);
        long zeilenKreditoren = sqlSelect.Count_TableRows_OrgIdName(
          sqlConnection, "StammKreditoren", orgidName);
        long zeilenSachkonten = sqlSelect.Count_TableRows_OrgIdName(
          sqlConnection, "StammSachkonten", orgidName);
        long zeilenUnterkonten = sqlSelect.Count_TableRows_OrgIdName(
          sqlConnection, "StammUnterkonten", orgidName);
        long zeilenSteuerSchluessel = sqlSelect.Count_TableRows_OrgIdName(
          sqlConnection, "SteuerSL", orgidName);
        long zeilenZahlungskonditionen =
            sqlSelect.Count_TableRows_OrgIdName(sqlConnection, "Zahlungskonditionen", orgidName);
        long zeilenKost1 = sqlSelect.Count_TableRows_OrgIdName(
          sqlConnection, "StammKost1", orgidName);
        long zeilenKost1Bewegung = sqlSelect.Count_TableRows_OrgIdName(
          sqlConnection, "Kost1Bewegung", orgidName);
        long zeilenKost1Plan = sqlSelect.Count_TableRows_OrgIdName(
          sqlConnection, "Kost1Plan", orgidName);
        long zeilenKost2 = sqlSelect.Count_TableRows_OrgIdName(sqlConnection, "StammKost2",
          orgidName);
        long zeilenKost2Bewegung = sqlSelect.Count_TableRows_OrgIdName(
          sqlConnection, "Kost2Bewegung", orgidName);
        long zeilenKost2Plan = sqlSelect.Count_TableRows_OrgIdName(
          sqlConnection, "Kost2Plan", orgidName);
        long zeilenBuchungenSachkonten = sqlSelect.Count_TableRows_OrgIdName(
          sqlConnection, "KontenblattSachkonten", orgidName);
        long zeilenBuchungenDebitoren = sqlSelect.Count_TableRows_OrgIdName(
          sqlConnection, "KontenblattDebitoren", orgidName);
        long zeilenBuchungenKreditoren = sqlSelect.Count_TableRows_OrgIdName(
          sqlConnection, "KontenblattKreditoren", orgidName);
        // Posting lines from the three account-sheet tables form the "Kontierzeilen" group. For
        // example, 1,000 + 200 + 300 gives 1,500.
        long zeilenBewegung = zeilenBuchungenSachkonten + zeilenBuchungenDebitoren +
            zeilenBuchungenKreditoren;
        long zeilenSaldenSachkonten = sqlSelect.Count_TableRows_OrgIdName(
          sqlConnection, "SaldenSachkonten", orgidName);
        long zeilenSaldenDebitoren = sqlSelect.Count_TableRows_OrgIdName(
          sqlConnection, "SaldenDebitoren", orgidName);
        long zeilenSaldenKreditoren = sqlSelect.Count_TableRows_OrgIdName(
          sqlConnection, "SaldenKreditoren", orgidName);
        long zeilenSalden = zeilenSaldenSachkonten + zeilenSaldenDebitoren +
            zeilenSaldenKreditoren;
        long zeilenOpenItemsDebitoren = sqlSelect.Count_TableRows_OrgIdName(
          sqlConnection, "OffenePostenDebitoren", orgidName);
        long zeilenOpenItemsKreditoren = sqlSelect.Count_TableRows_OrgIdName(
          sqlConnection, "OffenePostenKreditoren", orgidName);
        long zeilenDunItemsDebitoren = sqlSelect.Count_TableRows_OrgIdName(
          sqlConnection, "AusgeziffertePostenDebitoren", orgidName);
        long zeilenDunItemsKreditoren = sqlSelect.Count_TableRows_OrgIdName(
          sqlConnection, "AusgeziffertePostenKreditoren", orgidName);
        // The open-item group adds open and cleared items for both debtors and creditors: four
        // tables in total.
        long zeilenOpItems = zeilenOpenItemsDebitoren + zeilenOpenItemsKreditoren +
            zeilenDunItemsDebitoren + zeilenDunItemsKreditoren;
        long zeilenPersonal = sqlSelect.Count_TableRows_OrgIdName(
          sqlConnection, "StammPersonal", orgidName);
        long zeilenLohnKrankenkassen = sqlSelect.Count_TableRows_OrgIdName(
          sqlConnection, "LohnKrankenkassen", orgidName);
        long zeilenLohnLohnarten = sqlSelect.Count_TableRows_OrgIdName(
          sqlConnection, "LohnLohnarten", orgidName);
        long zeilenLohnBewegungen = sqlSelect.Count_TableRows_OrgIdName(
          sqlConnection, "LohnBewegungen", orgidName);
        long zeilenLohnKonten = sqlSelect.Count_TableRows_OrgIdName(
          sqlConnection, "LohnKonten", orgidName);
        long zeilenLohnStatus = sqlSelect.Count_TableRows_OrgIdName(
          sqlConnection, "LohnStatus", orgidName);
        // The payroll group includes the StammPersonal count. That table is therefore not part of
        // summeStamm.
        long zeilenLohn = zeilenPersonal + zeilenLohnKrankenkassen + zeilenLohnLohnarten +
            zeilenLohnBewegungen + zeilenLohnKonten + zeilenLohnStatus;
        long zeilenBilanzGuv = sqlSelect.Count_TableRows_OrgIdName(
          sqlConnection, "BilanzGuv", orgidName);
        // "#,##0" with CurrentCulture groups thousands by the user's locale. For example, 1234567
        // becomes "1.234.567" under a German culture and "1,234,567" under en-US. A count of 0
        // shows as "0".
        Lbl_Kanzlei_Leistungen.Text = zeilenKanzleiLeistungen.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        Lbl_Kanzlei_Mitarbeiter.Text = zeilenKanzleiMitarbeiter.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        Lbl_Kanzlei_Rechnungen.Text = zeilenKanzleiRechnungen.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        Lbl_Kanzlei_Vorgaenge.Text = zeilenKanzleiVorgaenge.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        Lbl_Kanzlei_RAB.Text = zeilenKanzleiRab.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        Lbl_Sql_Elster.Text = zeilenElster.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        Lbl_Sql_Mandanten.Text = zeilenMandanten.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        Lbl_Sql_Wirtschaftsjahre.Text = zeilenWirtschaftsjahre.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        Lbl_Sql_Debitoren.Text = zeilenDebitoren.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        Lbl_Sql_Kreditoren.Text = zeilenKreditoren.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        Lbl_Sql_Sachkonten.Text = zeilenSachkonten.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        Lbl_Sql_Unterkonten.Text = zeilenUnterkonten.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        Lbl_Sql_Ssl.Text = zeilenSteuerSchluessel.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        Lbl_Sql_Zkd.Text = zeilenZahlungskonditionen.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        Lbl_Sql_Kost1_Stamm.Text = zeilenKost1.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        Lbl_Sql_Kost1_Bewegung.Text = zeilenKost1Bewegung.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        Lbl_Sql_Kost1_Plan.Text = zeilenKost1Plan.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        Lbl_Sql_Kost2_Stamm.Text = zeilenKost2.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        Lbl_Sql_Kost2_Bewegung.Text = zeilenKost2Bewegung.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        Lbl_Sql_Kost2_Plan.Text = zeilenKost2Plan.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        Lbl_Sql_Buchungen_Debitoren.Text = zeilenBuchungenDebitoren.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        Lbl_Sql_Buchungen_Kreditoren.Text = zeilenBuchungenKreditoren.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        Lbl_Sql_Buchungen_Sachkonten.Text = zeilenBuchungenSachkonten.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        Lbl_Sql_Salden_Debitoren.Text = zeilenSaldenDebitoren.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        Lbl_Sql_Salden_Kreditoren.Text = zeilenSaldenKreditoren.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        Lbl_Sql_Salden_Sachkonten.Text = zeilenSaldenSachkonten.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        Lbl_Sql_OffenePosten_Debitoren.Text = zeilenOpenItemsDebitoren.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        Lbl_Sql_OffenePosten_Kreditoren.Text = zeilenOpenItemsKreditoren.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        Lbl_Sql_Ausgezifferte_Debitoren.Text = zeilenDunItemsDebitoren.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        Lbl_Sql_Ausgezifferte_Kreditoren.Text = zeilenDunItemsKreditoren.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        Lbl_Sql_BilanzGuv.Text = zeilenBilanzGuv.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        Lbl_Sql_Personal.Text = zeilenPersonal.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        Lbl_Sql_Lohn_Krankenkassen.Text = zeilenLohnKrankenkassen.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        Lbl_Sql_Lohn_Bewegungen.Text = zeilenLohnBewegungen.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        Lbl_Sql_Lohn_Lohnarten.Text = zeilenLohnLohnarten.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        Lbl_Sql_Lohn_Konten.Text = zeilenLohnKonten.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        Lbl_Sql_Lohn_Lohnstatus.Text = zeilenLohnStatus.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        // The master-data group adds eight tables: clients, fiscal years, debtors, creditors,
        // ledger accounts, sub-accounts, tax keys and payment terms.
        long summeStamm = zeilenMandanten + zeilenWirtschaftsjahre + zeilenDebitoren +
            zeilenKreditoren + zeilenSachkonten + zeilenUnterkonten + zeilenSteuerSchluessel +
            zeilenZahlungskonditionen;
        // These aliases give each chart slice a named total. Each count belongs to exactly one of
        // the eight groups.
        long summeKontierzeilen = zeilenBewegung;
        long summeSalden = zeilenSalden;
        long summeOp = zeilenOpItems;
        long summeKanzlei = zeilenKanzleiLeistungen + zeilenKanzleiMitarbeiter +
            zeilenKanzleiRab + zeilenKanzleiRechnungen + zeilenKanzleiVorgaenge + zeilenElster;
        long summeControlling = zeilenKost1 + zeilenKost1Bewegung + zeilenKost1Plan +
            zeilenKost2 + zeilenKost2Bewegung + zeilenKost2Plan;
        // The grand total adds the eight group totals, so each table counted above is included
        // once. For example, groups of 10, 1,500, 300, 40, 5, 60, 0 and 2 give 1,917.
        long summeAll = summeStamm + summeKontierzeilen + summeSalden + summeOp + summeKanzlei +
            zeilenLohn + summeControlling + zeilenBilanzGuv;
        Lbl_Sql_ZeilenGesamt.Text = summeAll.ToString("#,##0",
          System.Globalization.CultureInfo.CurrentCulture);
        // A new bold Font is created from the form's font for each of the four header and total
        // labels.
        Lbl_Header_Mandanten.Font = new Font(Font, FontStyle.Bold);
        Lbl_Sql_Mandanten.Font = new Font(Font, FontStyle.Bold);
        Lbl_Header_Gesamt.Font = new Font(Font, FontStyle.Bold);
        Lbl_Sql_ZeilenGesamt.Font = new Font(Font, FontStyle.Bold);
        // The chart is filled only when at least one row was counted. With a total of 0,
        // Chart_Gesamt is left untouched and no points are added.
        if (summeAll > 0) {
          // Points are appended to "Series1" in a fixed order. The label lines below address them
          // by index 0 to 7, so the order of the AddXY calls and of the label assignments must
          // stay matched.
          Chart_Gesamt.Series["Series1"].Points.AddXY("Stammdaten", Convert.ToInt64(summeStamm));
          Chart_Gesamt.Series["Series1"].Points.AddXY("Kontierzeilen",
            Convert.ToInt64(summeKontierzeilen));
          Chart_Gesamt.Series["Series1"].Points.AddXY("Salden", Convert.ToInt64(summeSalden));
          Chart_Gesamt.Series["Series1"].Points.AddXY("Op-Bereich", Convert.ToInt64(summeOp));
          Chart_Gesamt.Series["Series1"].Points.AddXY("Kanzlei", Convert.ToInt64(summeKanzlei));
          Chart_Gesamt.Series["Series1"].Points.AddXY("Lohn", Convert.ToInt64(zeilenLohn));
          Chart_Gesamt.Series["Series1"].Points.AddXY("Controlling",
            Convert.ToInt64(summeControlling));
          Chart_Gesamt.Series["Series1"].Points.AddXY("Bilanzschema", Convert.ToInt64(zeilenBilanzGuv));
          // Convert.ToUInt64 throws OverflowException for a negative value, which the catch below
          // would handle. "N0" formats a whole number with group separators in the current
          // culture, matching the labels.
          Chart_Gesamt.Series["Series1"].Points[0].Label = Convert.ToUInt64(summeStamm).ToString("N0");
          Chart_Gesamt.Series["Series1"].Points[1].Label =
              Convert.ToUInt64(summeKontierzeilen).ToString("N0");
          Chart_Gesamt.Series["Series1"].Points[2].Label = Convert.ToUInt64(summeSalden).ToString("N0");
          Chart_Gesamt.Series["Series1"].Points[3].Label = Convert.ToUInt64(summeOp).ToString("N0");
          Chart_Gesamt.Series["Series1"].Points[4].Label = Convert.ToUInt64(summeKanzlei).ToString("N0");
          Chart_Gesamt.Series["Series1"].Points[5].Label = Convert.ToUInt64(zeilenLohn).ToString("N0");
          Chart_Gesamt.Series["Series1"].Points[6].Label =
              Convert.ToUInt64(summeControlling).ToString("N0");
          Chart_Gesamt.Series["Series1"].Points[7].Label =
            Convert.ToUInt64(zeilenBilanzGuv).ToString("N0");
          Chart_Gesamt.Series["Series1"].IsValueShownAsLabel = true;
          Chart_Gesamt.Series["Series1"].IsVisibleInLegend = false;
          // The axis settings below remove tick marks, grid lines, Y-axis labels and axis lines,
          // and the legend is cleared, so only the data points and their value labels remain. An
          // Interval of 0 lets the chart choose the spacing automatically.
          Chart_Gesamt.ChartAreas[0].AxisX.MajorTickMark.Enabled = false;
          Chart_Gesamt.ChartAreas[0].AxisX.Interval = 0;
          Chart_Gesamt.ChartAreas[0].AxisX.IsLabelAutoFit = true;
          Chart_Gesamt.ChartAreas[0].AxisX.MajorGrid.Enabled = false;
          Chart_Gesamt.ChartAreas[0].AxisX.MinorGrid.Enabled = false;
          Chart_Gesamt.ChartAreas[0].AxisY.Interval = 0;
          Chart_Gesamt.ChartAreas[0].AxisY.LabelStyle.Enabled = false;
          Chart_Gesamt.ChartAreas[0].AxisY.MajorGrid.Enabled = false;
          Chart_Gesamt.ChartAreas[0].AxisY.MinorGrid.Enabled = false;
          Chart_Gesamt.ChartAreas[0].AxisY.MajorTickMark.Enabled = false;
          Chart_Gesamt.ChartAreas[0].AxisY.MinorTickMark.Enabled = false;
          Chart_Gesamt.ChartAreas[0].AxisX.LineWidth = 0;
          Chart_Gesamt.ChartAreas[0].AxisY.LineWidth = 0;
          Chart_Gesamt.Legends.Clear();
        }
        // On success the main SQL tab is brought forward and focused, so the user sees the filled
        // statistics.
        Tc_MsSql.SelectedTab = Tp_Sql_Main;
        Tc_MsSql.Focus();
      } catch (Exception ex) {
        MessageBox.Show(@"Hinweis: " + ex.Message);
        ErrorLogger.Log("Hinweis: ", ex);
        Cursor = Cursors.Default;
        Initialize_FormMain();
        Application.DoEvents();
        return;
      }
      // This is reached only after a normal run or the chart step. The early-return paths reset
      // the cursor themselves.
      Cursor = Cursors.Default;
      Application.DoEvents();
    }

    /// <summary>
    /// Refreshes only the client and fiscal-year counts. One statement with two scalar subqueries
    /// returns a single row. Unlike Statistik_Datenbank_OrgIdName, it counts whole tables with no
    /// organization filter.
    /// </summary>
    private void Statistik_Laufzeit_Mandant_Wirtschaftsjahre() {
      Cursor = Cursors.WaitCursor;
      try {
        string? sqlServer = Txt_Sql_Server.Text;
        string? sqlDb = Ts_Main_Txt_SqlDB.Text;
        string? sqlLogin = Ts_Sql_User.Text;
        string? sqlPassword = SqlUserPassword;
        using SqlConnection? sqlConnection = Sql_Helper.ErstelleVerbindung_Datenbank(
          sqlServer, sqlDb, sqlLogin, sqlPassword, out bool verbunden);
        // The return still passes through finally, so the cursor is restored even though no
        // message is shown.
        if (!verbunden) {
          return;
        }
        // This is a raw string literal. Whitespace beyond the closing delimiter's indentation
        // stays in the SQL text, which SQL Server ignores.
        const string sql = """

                                                                    SELECT 
                                                                        (SELECT COUNT(*) FROM StammMandant) AS CountMandanten,
                                                                        (SELECT COUNT(*) FROM Wirtschaftsjahre) AS CountWirtschaftsjahre
                           """;
        using SqlCommand sqlCommand = new(sql, sqlConnection);
        using SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
        // If no row is read, both labels keep their previous text.
        if (sqlDataReader.Read()) {
          long countMandanten = Convert.ToInt64(sqlDataReader["CountMandanten"]);
          long countWirtschaftsjahre = Convert.ToInt64(sqlDataReader["CountWirtschaftsjahre"]);
          Lbl_Sql_Mandanten.Text =
            countMandanten.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);
          Lbl_Sql_Wirtschaftsjahre.Text =
            countWirtschaftsjahre.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture);
        }
      } catch (Exception ex) {
        // Errors are only shown in a message box here, not written to ErrorLogger, and the form is
        // not reinitialized.
        MessageBox.Show(@"Fehler beim Abrufen der Statistik: " + ex.Message, @"Fehler",
          MessageBoxButtons.OK, MessageBoxIcon.Error);
      } finally {
        Cursor = Cursors.Default;
      }
    }

    /// <summary>
    /// Lists the databases on the server through the validation loader; no database name is used.
    /// The grid is unbound first, so it shows nothing while loading, and SQL_NeuesDashboard runs
    /// before the loader.
    /// </summary>
    private void SQL_Auslesen_Datenbanken_Validierung() {
      Cursor = Cursors.WaitCursor;
      dgv_Datenbanken.DataSource = null;
      string? sqlServer = Txt_Sql_Server.Text;
      string? sqlLogin = Ts_Sql_User.Text;
      string? sqlPassword = SqlUserPassword;
      SQL_NeuesDashboard();
      Sql_Helper.LadeDatenbanken_Validierung(sqlServer, sqlLogin, sqlPassword);
      // An empty list leaves the grid unbound and Statics.SQL_Connection_Server unchanged.
      if (Sql_Helper.ListDatabases.Count > 0) {
        dgv_Datenbanken.DataSource = Sql_Helper.ListDatabases;
        // Columns are styled by position. Column 0 is 300 pixels wide, column 2 is 130 pixels, and
        // column 1 and every column from 3 on are hidden, so only columns 0 and 2 stay visible.
        // This requires at least three columns in the bound list.
        dgv_Datenbanken.Columns[0].Width = 300;
        dgv_Datenbanken.Columns[2].Width = 130;
        dgv_Datenbanken.Columns[1].Visible = false;
        // With exactly three columns the loop body never runs, because the start index 3 already
        // exceeds ColumnCount - 1.
        for (int icount = 3; icount <= dgv_Datenbanken.ColumnCount - 1; icount++) {
          dgv_Datenbanken.Columns[icount].Visible = false;
        }
        dgv_Datenbanken.MultiSelect = false;
        dgv_Datenbanken.ReadOnly = true;
        dgv_Datenbanken.ClearSelection();
        dgv_Datenbanken.RowHeadersVisible = false;
        dgv_Datenbanken.AllowUserToResizeRows = false;
        dgv_Datenbanken.AllowUserToOrderColumns = true;
        // Color1 and Color2 alternate the row shading.
        dgv_Datenbanken.RowsDefaultCellStyle.BackColor = Color1;
        dgv_Datenbanken.AlternatingRowsDefaultCellStyle.BackColor = Color2;
        // Set only after a non-empty list was bound.
        Statics.SQL_Connection_Server = true;
      }
      Cursor = Cursors.Default;
    }

    /// <summary>
    /// Matches SQL_Auslesen_Datenbanken_Validierung except that it calls the runtime loader. Any
    /// change to the grid layout needs to be made in both methods to keep them the same.
    /// </summary>
    private void SQL_Auslesen_Datenbanken_Runtime() {
      Cursor = Cursors.WaitCursor;
      dgv_Datenbanken.DataSource = null;
      string? sqlServer = Txt_Sql_Server.Text;
      string? sqlLogin = Ts_Sql_User.Text;
      string? sqlPassword = SqlUserPassword;
      SQL_NeuesDashboard();
      Sql_Helper.LadeDatenbanken_Runtime(sqlServer, sqlLogin, sqlPassword);
      // As in the validation variant, an empty list leaves the grid unbound and the server flag
      // untouched.
      if (Sql_Helper.ListDatabases.Count > 0) {
        dgv_Datenbanken.DataSource = Sql_Helper.ListDatabases;
        dgv_Datenbanken.Columns[0].Width = 300;
        dgv_Datenbanken.Columns[2].Width = 130;
        dgv_Datenbanken.Columns[1].Visible = false;
        for (int icount = 3; icount <= dgv_Datenbanken.ColumnCount - 1; icount++) {
          dgv_Datenbanken.Columns[icount].Visible = false;
        }
        dgv_Datenbanken.MultiSelect = false;
        dgv_Datenbanken.ReadOnly = true;
        dgv_Datenbanken.ClearSelection();
        dgv_Datenbanken.RowHeadersVisible = false;
        dgv_Datenbanken.AllowUserToResizeRows = false;
        dgv_Datenbanken.AllowUserToOrderColumns = true;
        dgv_Datenbanken.RowsDefaultCellStyle.BackColor = Color1;
        dgv_Datenbanken.AlternatingRowsDefaultCellStyle.BackColor = Color2;
        Statics.SQL_Connection_Server = true;
      }
      // Reached on every path, because this method has no early return. An exception thrown by the
      // loader or the grid calls would still skip this line.
      Cursor = Cursors.Default;
    }
  }
}
