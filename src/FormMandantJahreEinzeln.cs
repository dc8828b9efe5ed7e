/*
 * Shows, for one client id, per-fiscal-year record counts from a fixed list of tables, both in a
 * grid and in two charts. The constructor stores the connection settings and then runs two steps
 * in a fixed order. Get_Mdt_Einzeln fills tableWirtschaftsjahre with the client's fiscal-year
 * start dates, newest first. Mandanten_Einzeln_Jahre then walks those rows, asks WkMsSQL for one
 * count per table and year, and plots some of the counts. It collects one OneMandantAllYears per
 * year and binds the list to the grid. Everything is loaded inside the constructor, so the data is
 * in place before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using TelroVo.DataCube.Parameter;

namespace TelroVo.DataCube
{
    public class FormMandantJahreEinzeln : Form
    {
        private IContainer components;
        private DataGridView dgv_FormStat_MandantEinzeln;
        private Chart chart_Stammdaten;
        private Chart chart_Buchungen;

        private string _Dbo { get; set; }
        private string _Password { get; set; }
        private string _Server { get; set; }
        private string _User { get; set; }
        private string _Mdt_Id { get; set; }
        private string _Mdt_Name { get; set; }

        /// <summary>
        /// Holds a single column of distinct fiscal-year start dates, already in newest-first row
        /// order. It is written by Get_Mdt_Einzeln and iterated by Mandanten_Einzeln_Jahre, so it
        /// must be set before the second method runs.
        /// </summary>
        private DataTable tableWirtschaftsjahre { get; set; }

        public FormMandantJahreEinzeln(string database, string server, string user, string password, string MdtId)
        {
            InitializeComponent();

            _Dbo = database;
            _Mdt_Id = MdtId;
            _Password = password;
            _Server = server;
            _User = user;

            this.Text = "Mandant: " + _Mdt_Id;

            // The order matters here: the year table must exist before the counting loop iterates
            // it. On a load failure the table is empty, so the loop runs zero times.
            Get_Mdt_Einzeln();
            Mandanten_Einzeln_Jahre();

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Loads the client's distinct fiscal-year start dates, newest first. A failure shows a
        /// message box and leaves tableWirtschaftsjahre empty.
        /// </summary>
        private void Get_Mdt_Einzeln()
        {
            try
            {
                // The connection string is assembled from the stored server, database and SQL
                // login. The using block disposes the connection once the fill is done, and
                // SqlDataAdapter.Fill opens and closes it itself.
                SqlConnection DB_Conn_Dbo = new SqlConnection("Server = " + _Server + " ; Database = " + _Dbo + " ; User Id = " + _User + " ; Password = " + _Password);

                using (DB_Conn_Dbo)
                {
                    string strabfrage = "SELECT DISTINCT WirtschaftsjahrAnfang FROM Wirtschaftsjahre WHERE MandantId = @MandantId";

                    SqlDataAdapter a = new SqlDataAdapter(strabfrage, DB_Conn_Dbo);
                    // A null client id is sent as an empty string rather than DBNull.
                    a.SelectCommand.Parameters.AddWithValue("@MandantId", _Mdt_Id ?? string.Empty);
                    DataSet ds = new DataSet();
                    a.Fill(ds);
                    tableWirtschaftsjahre = new DataTable();
                    tableWirtschaftsjahre = ds.Tables[0];
                    // Sorting only the DefaultView does not reorder Rows. ToTable copies the rows
                    // in view order, so later iteration sees the newest year first.
                    tableWirtschaftsjahre.DefaultView.Sort = "WirtschaftsjahrAnfang DESC";
                    tableWirtschaftsjahre = tableWirtschaftsjahre.DefaultView.ToTable();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                tableWirtschaftsjahre = new DataTable();
            }
        }

        private void Mandanten_Einzeln_Jahre()
        {
            // Clears any earlier binding before the list is rebuilt.
            dgv_FormStat_MandantEinzeln.DataSource = null;

            WkMsSQL sql = new WkMsSQL();

            // This one connection object is passed to every count call in the loop below.
            SqlConnection DB_Conn_Dbo = new SqlConnection("Server = " + _Server + " ; Database = " + _Dbo + " ; User Id = " + _User + " ; Password = " + _Password);

            List<OneMandantAllYears> list = new List<OneMandantAllYears>();

            this.Cursor = Cursors.WaitCursor;

            // iCounter is zero only for the first row, which is the newest year because of the
            // descending sort. It gates the year-independent counts.
            int iCounter = 0;
            foreach (DataRow r in tableWirtschaftsjahre.Rows)
            {
                string iTab = string.Empty;
                // iYear keeps the full culture-formatted date and time and is passed to the
                // queries unchanged. Only the display label is shortened.
                string iYear = r.ItemArray[0].ToString();

                OneMandantAllYears oneMdtAllYears = new OneMandantAllYears();
                // If the date renders as "01.01.2024 00:00:00", the label becomes "01.01.2024 ",
                // keeping the trailing space.
                oneMdtAllYears.Wirtschaftsjahr = iYear.Replace("00:00:00", string.Empty);

                iTab = "StammDebitoren";
                oneMdtAllYears.Debitoren = sql.Count_Mandant_Einzeln_ValuesPerRows(DB_Conn_Dbo, _Mdt_Id, iTab, iYear);
                // Series are looked up by name, so these strings must match the series names
                // created in InitializeComponent. For example, Uktos is plotted under
                // "Unterkonten".
                chart_Stammdaten.Series["Debitoren"].Points.AddXY(oneMdtAllYears.Wirtschaftsjahr, oneMdtAllYears.Debitoren);

                iTab = "StammKreditoren";
                oneMdtAllYears.Kreditoren = sql.Count_Mandant_Einzeln_ValuesPerRows(DB_Conn_Dbo, _Mdt_Id, iTab, iYear);
                chart_Stammdaten.Series["Kreditoren"].Points.AddXY(oneMdtAllYears.Wirtschaftsjahr, oneMdtAllYears.Kreditoren);

                iTab = "StammSachkonten";
                oneMdtAllYears.Sachkonten = sql.Count_Mandant_Einzeln_ValuesPerRows(DB_Conn_Dbo, _Mdt_Id, iTab, iYear);
                chart_Stammdaten.Series["Sachkonten"].Points.AddXY(oneMdtAllYears.Wirtschaftsjahr, oneMdtAllYears.Sachkonten);

                iTab = "StammUnterkonten";
                oneMdtAllYears.Uktos = sql.Count_Mandant_Einzeln_ValuesPerRows(DB_Conn_Dbo, _Mdt_Id, iTab, iYear);
                chart_Stammdaten.Series["Unterkonten"].Points.AddXY(oneMdtAllYears.Wirtschaftsjahr, oneMdtAllYears.Uktos);

                iTab = "KontenblattSachkonten";
                oneMdtAllYears.BuSach = sql.Count_Mandant_Einzeln_ValuesPerRows(DB_Conn_Dbo, _Mdt_Id, iTab, iYear);
                chart_Buchungen.Series["Bu-Sach"].Points.AddXY(oneMdtAllYears.Wirtschaftsjahr, oneMdtAllYears.BuSach);

                iTab = "KontenblattDebitoren";
                oneMdtAllYears.BuDeb = sql.Count_Mandant_Einzeln_ValuesPerRows(DB_Conn_Dbo, _Mdt_Id, iTab, iYear);
                chart_Buchungen.Series["Bu-Deb"].Points.AddXY(oneMdtAllYears.Wirtschaftsjahr, oneMdtAllYears.BuDeb);

                iTab = "KontenblattKreditoren";
                oneMdtAllYears.BuKred = sql.Count_Mandant_Einzeln_ValuesPerRows(DB_Conn_Dbo, _Mdt_Id, iTab, iYear);
                chart_Buchungen.Series["Bu-Kred"].Points.AddXY(oneMdtAllYears.Wirtschaftsjahr, oneMdtAllYears.BuKred);

                // The Salden, OffenePosten and AusgeziffertePosten counts appear only in the grid;
                // they are never charted.
                iTab = "SaldenDebitoren";
                oneMdtAllYears.SusaDeb = sql.Count_Mandant_Einzeln_ValuesPerRows(DB_Conn_Dbo, _Mdt_Id, iTab, iYear);
                iTab = "SaldenKreditoren";
                oneMdtAllYears.SusaKred = sql.Count_Mandant_Einzeln_ValuesPerRows(DB_Conn_Dbo, _Mdt_Id, iTab, iYear);
                iTab = "SaldenSachkonten";
                oneMdtAllYears.SusaSach = sql.Count_Mandant_Einzeln_ValuesPerRows(DB_Conn_Dbo, _Mdt_Id, iTab, iYear);
                iTab = "OffenePostenDebitoren";
                oneMdtAllYears.OpDeb = sql.Count_Mandant_Einzeln_ValuesPerRows(DB_Conn_Dbo, _Mdt_Id, iTab, iYear);
                iTab = "OffenePostenKreditoren";
                oneMdtAllYears.OpKred = sql.Count_Mandant_Einzeln_ValuesPerRows(DB_Conn_Dbo, _Mdt_Id, iTab, iYear);
                iTab = "AusgeziffertePostenDebitoren";
                oneMdtAllYears.AusgDeb = sql.Count_Mandant_Einzeln_ValuesPerRows(DB_Conn_Dbo, _Mdt_Id, iTab, iYear);
                iTab = "AusgeziffertePostenKreditoren";
                oneMdtAllYears.AusgKred = sql.Count_Mandant_Einzeln_ValuesPerRows(DB_Conn_Dbo, _Mdt_Id, iTab, iYear);
                // The Kost1, Kost2 and StammPersonal counts use the variant without a year and are
                // fetched only for the newest year. In all other rows Kost1, Kost2 and AN stay 0.
                iTab = "StammKost1";
                if (iCounter == 0)
                {
                    oneMdtAllYears.Kost1 = sql.Count_Mandant_Einzeln_ValuesPerRows_OhneJahr(DB_Conn_Dbo, _Mdt_Id, iTab);
                }
                iTab = "StammKost2";
                if (iCounter == 0)
                {
                    oneMdtAllYears.Kost2 = sql.Count_Mandant_Einzeln_ValuesPerRows_OhneJahr(DB_Conn_Dbo, _Mdt_Id, iTab);
                }
                iTab = "StammPersonal";
                if (iCounter == 0)
                {
                    oneMdtAllYears.AN = sql.Count_Mandant_Einzeln_ValuesPerRows_OhneJahr(DB_Conn_Dbo, _Mdt_Id, iTab);
                }

                // Gesamt sums all 17 counts. For the newest row it includes Kost1, Kost2 and AN.
                // For older rows those are 0, so in effect only the 14 year-bound counts add up.
                oneMdtAllYears.Gesamt = (oneMdtAllYears.Debitoren + oneMdtAllYears.Kreditoren + oneMdtAllYears.Sachkonten + oneMdtAllYears.Uktos +
                    oneMdtAllYears.BuDeb + oneMdtAllYears.BuKred + oneMdtAllYears.BuSach + oneMdtAllYears.SusaDeb + oneMdtAllYears.SusaKred + oneMdtAllYears.SusaSach + oneMdtAllYears.OpDeb +
                    oneMdtAllYears.OpKred + oneMdtAllYears.AusgDeb + oneMdtAllYears.AusgKred + oneMdtAllYears.Kost1 + oneMdtAllYears.Kost2 + oneMdtAllYears.AN);
                list.Add(oneMdtAllYears);

                iCounter++;
            }

            // An interval of 1 puts a label on every fiscal-year point. The same axis settings are
            // applied to both charts.
            chart_Stammdaten.ChartAreas[0].AxisX.Interval = 1;
            chart_Stammdaten.ChartAreas[0].AxisX.IsLabelAutoFit = true;
            chart_Stammdaten.ChartAreas[0].AxisX.MajorGrid.Enabled = false;
            chart_Stammdaten.ChartAreas[0].AxisX.MinorGrid.Enabled = false;
            chart_Stammdaten.ChartAreas[0].AxisY.MajorGrid.Enabled = false;
            chart_Stammdaten.ChartAreas[0].AxisY.MinorGrid.Enabled = false;
            chart_Buchungen.ChartAreas[0].AxisX.Interval = 1;
            chart_Buchungen.ChartAreas[0].AxisX.IsLabelAutoFit = true;
            chart_Buchungen.ChartAreas[0].AxisX.MajorGrid.Enabled = false;
            chart_Buchungen.ChartAreas[0].AxisX.MinorGrid.Enabled = false;
            chart_Buchungen.ChartAreas[0].AxisY.MajorGrid.Enabled = false;
            chart_Buchungen.ChartAreas[0].AxisY.MinorGrid.Enabled = false;

            // The column indices below assume columns follow the property order of
            // OneMandantAllYears: 0 is Wirtschaftsjahr, 1 to 17 are Gesamt through Kost2, and 18
            // is AN.
            dgv_FormStat_MandantEinzeln.DataSource = list;

            dgv_FormStat_MandantEinzeln.ReadOnly = true;
            dgv_FormStat_MandantEinzeln.AllowUserToAddRows = false;
            dgv_FormStat_MandantEinzeln.RowsDefaultCellStyle.BackColor = Color.White;
            dgv_FormStat_MandantEinzeln.AlternatingRowsDefaultCellStyle.BackColor = Color.Beige;
            dgv_FormStat_MandantEinzeln.Columns[0].Width = 80;
            for (int i = 1; i <= 17; i++)
            {
                // "#,##0" adds group separators from the current culture, so 12345 shows as
                // "12.345" under a German culture or "12,345" under the invariant culture.
                dgv_FormStat_MandantEinzeln.Columns[i].DefaultCellStyle.Format = "#,##0";
                dgv_FormStat_MandantEinzeln.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgv_FormStat_MandantEinzeln.Columns[i].Width = 70;
            }
            // The last column, AN, gets the same number format but a slightly narrower width.
            dgv_FormStat_MandantEinzeln.Columns[18].Width = 65;
            dgv_FormStat_MandantEinzeln.Columns[18].DefaultCellStyle.Format = "#,##0";
            dgv_FormStat_MandantEinzeln.Columns[18].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Disposes the designer container when one exists, then lets the base form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the grid across the top and the two charts side by side beneath it. Each chart
        /// gets one chart area and one legend, and the series names created here are the ones the
        /// counting loop looks up.
        /// </summary>
        private void InitializeComponent()
        {
            ChartArea chartArea3 = new ChartArea();
            Legend legend3 = new Legend();
            Series series9 = new Series();
            Series series10 = new Series();
            Series series11 = new Series();
            Series series12 = new Series();
            ChartArea chartArea4 = new ChartArea();
            Legend legend4 = new Legend();
            Series series13 = new Series();
            Series series14 = new Series();
            Series series15 = new Series();
            dgv_FormStat_MandantEinzeln = new DataGridView();
            chart_Stammdaten = new Chart();
            chart_Buchungen = new Chart();
            ((ISupportInitialize)dgv_FormStat_MandantEinzeln).BeginInit();
            ((ISupportInitialize)chart_Stammdaten).BeginInit();
            ((ISupportInitialize)chart_Buchungen).BeginInit();
            SuspendLayout();
            dgv_FormStat_MandantEinzeln.BackgroundColor = SystemColors.ButtonFace;
            dgv_FormStat_MandantEinzeln.BorderStyle = BorderStyle.None;
            dgv_FormStat_MandantEinzeln.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgv_FormStat_MandantEinzeln.Location = new Point(1, 2);
            dgv_FormStat_MandantEinzeln.Name = "dgv_FormStat_MandantEinzeln";
            dgv_FormStat_MandantEinzeln.Size = new Size(1380, 249);
            dgv_FormStat_MandantEinzeln.TabIndex = 0;
            chartArea3.Name = "ChartArea0";
            chart_Stammdaten.ChartAreas.Add(chartArea3);
            legend3.Name = "Legend1";
            chart_Stammdaten.Legends.Add(legend3);
            chart_Stammdaten.Location = new Point(12, 257);
            chart_Stammdaten.Name = "chart_Stammdaten";
            series9.ChartArea = "ChartArea0";
            series9.Legend = "Legend1";
            series9.Name = "Debitoren";
            series10.ChartArea = "ChartArea0";
            series10.Legend = "Legend1";
            series10.Name = "Kreditoren";
            series11.ChartArea = "ChartArea0";
            series11.Legend = "Legend1";
            series11.Name = "Sachkonten";
            series12.ChartArea = "ChartArea0";
            series12.Legend = "Legend1";
            series12.Name = "Unterkonten";
            chart_Stammdaten.Series.Add(series9);
            chart_Stammdaten.Series.Add(series10);
            chart_Stammdaten.Series.Add(series11);
            chart_Stammdaten.Series.Add(series12);
            chart_Stammdaten.Size = new Size(683, 375);
            chart_Stammdaten.TabIndex = 4;
            chart_Stammdaten.Text = "chart1";
            chartArea4.Name = "ChartArea0";
            chart_Buchungen.ChartAreas.Add(chartArea4);
            legend4.Name = "Legend1";
            chart_Buchungen.Legends.Add(legend4);
            chart_Buchungen.Location = new Point(698, 257);
            chart_Buchungen.Name = "chart_Buchungen";
            chart_Buchungen.Palette = ChartColorPalette.SeaGreen;
            series13.ChartArea = "ChartArea0";
            series13.Legend = "Legend1";
            series13.Name = "Bu-Deb";
            series13.YValuesPerPoint = 2;
            series14.ChartArea = "ChartArea0";
            series14.Legend = "Legend1";
            series14.Name = "Bu-Kred";
            series15.ChartArea = "ChartArea0";
            series15.Legend = "Legend1";
            series15.Name = "Bu-Sach";
            chart_Buchungen.Series.Add(series13);
            chart_Buchungen.Series.Add(series14);
            chart_Buchungen.Series.Add(series15);
            chart_Buchungen.Size = new Size(683, 375);
            chart_Buchungen.TabIndex = 5;
            chart_Buchungen.Text = "chart1";
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1384, 638);
            Controls.Add(dgv_FormStat_MandantEinzeln);
            Controls.Add(chart_Buchungen);
            Controls.Add(chart_Stammdaten);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormMandantJahreEinzeln";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "FormMandantJahreEinzeln";
            ((ISupportInitialize)dgv_FormStat_MandantEinzeln).EndInit();
            ((ISupportInitialize)chart_Stammdaten).EndInit();
            ((ISupportInitialize)chart_Buchungen).EndInit();
            ResumeLayout(false);
        }
    }
}
