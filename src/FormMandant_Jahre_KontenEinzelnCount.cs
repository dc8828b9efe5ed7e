/*
 * For one client and one fiscal-year start, builds a read-only grid with one row per account found
 * in KontenblattSachkonten. The constructor stores the connection details and year, then runs
 * Konten_Count under a wait cursor. Konten_Count reads the distinct account numbers and asks
 * WkMsSQL, per account, for counts, a balance from SaldenSachkonten and a name from
 * StammSachkonten. It then binds the collected KontoValuesCount rows to the grid. Column widths
 * and formats are set by index after binding, so they depend on the property order of
 * KontoValuesCount.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TelroVo.DataCube.Parameter;

namespace TelroVo.DataCube
{
    public partial class FormMandant_Jahre_KontenEinzelnCount : Form
    {
        /// <summary>
        /// Connection parts, concatenated into a SQL Server connection string each time
        /// Konten_Count builds a connection.
        /// </summary>
        private string _Dbo { get; set; }
        private string _Password { get; set; }
        private string _Server { get; set; }
        private string _User { get; set; }
        private string _Mdt_Id { get; set; }
        private string _Jahr { get; set; }
        private DateTime _DateWj { get; set; }

        /// <summary>
        /// Background colors for normal and alternating grid rows.
        /// </summary>
        private readonly Color Color1 = Color.White;
        private readonly Color Color2 = Color.Beige;

        public FormMandant_Jahre_KontenEinzelnCount(string database, string server, string user, string password, string MdtId, string Jahr)
        {
            InitializeComponent();
            _Dbo = database;
            _Mdt_Id = MdtId;
            _Password = password;
            _Server = server;
            _User = user;
            // DateTime.Parse uses the current culture and throws FormatException on a string it
            // cannot read, so a bad Jahr fails the constructor before any query runs; the queries
            // receive the raw string, not the parsed date.
            _DateWj = DateTime.Parse(Jahr);
            _Jahr = Jahr;
            this.Text = "Kontenliste Anzahl für Mandant: " + _Mdt_Id + "  Wirtschaftsjahrbeginn: " + Jahr;
            // Lets pending window messages be handled before the blocking database work that
            // follows.
            Application.DoEvents();
            this.Cursor = Cursors.WaitCursor;
            Konten_Count();
            this.Cursor = Cursors.Default;
        }

        private void Konten_Count()
        {
            DataTable dt = new();
            dgv_AnzahlBuchungenKonto.DataSource = null;
            WkMsSQL wkSQL = new();
            List<KontoValuesCount> list_Konto_Values = new();
            SqlConnection DataConnection = new(@"Server = " + _Server + " ; Database = " + _Dbo + " ; User Id = " + _User + " ; Password = " + _Password);

            try
            {
                DataConnection = new(@"Server = " + _Server + " ; Database = " + _Dbo + " ; User Id = " + _User + " ; Password = " + _Password);
                using (DataConnection)
                {
                    SqlDataAdapter sadapter = new("SELECT DISTINCT KONTO FROM KontenblattSachkonten WHERE WirtschaftsjahrAnfang = @Jahr AND MandantId = @MandantId", DataConnection);
                    // A null year or client id is sent as an empty string rather than null.
                    sadapter.SelectCommand.Parameters.AddWithValue("@Jahr", _Jahr ?? string.Empty);
                    sadapter.SelectCommand.Parameters.AddWithValue("@MandantId", _Mdt_Id ?? string.Empty);

                    DataSet dSet = new();
                    sadapter.Fill(dSet);
                    dt = new();
                    dt = dSet.Tables[0];
                    // Sorting the DefaultView and copying it with ToTable yields a new table
                    // ordered by KONTO, which replaces dt.
                    dt.DefaultView.Sort = "KONTO";
                    dt = dt.DefaultView.ToTable();
                }
            }
            catch (Exception ex)
            {
                // If the connection or query fails before the result is assigned, the message is
                // shown and dt is still an empty table, so the loop below adds no rows.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }

            this.Cursor = Cursors.WaitCursor;
            DataConnection = new(@"Server = " + _Server + " ; Database = " + _Dbo + " ; User Id = " + _User + " ; Password = " + _Password);
            foreach (DataRow dr in dt.Rows)
            {
                KontoValuesCount konto_values = new();
                string tabellenName = "KontenblattSachkonten";
                // Convert.ToInt64 throws on a DBNull or non-numeric KONTO, which stops the whole
                // listing.
                konto_values.Nummer = Convert.ToInt64(dr[0]);
                // Each account needs eight lookups across three tables; tabellenName is switched
                // before the balance and description calls.
                konto_values.Anzahl = wkSQL.Count_KONTO_ValuesPerRows(DataConnection, _Mdt_Id, tabellenName, konto_values.Nummer, _Jahr);
                konto_values.BuKr_Alle = wkSQL.Count_KONTO_Kontenblatt_Kreise_Alle(DataConnection, _Mdt_Id, tabellenName, konto_values.Nummer, _Jahr);
                konto_values.BuKr_0 = wkSQL.Count_KONTO_Kontenblatt_Kreise_X(DataConnection, _Mdt_Id, tabellenName, konto_values.Nummer, _Jahr, 0);
                konto_values.BuKr_1 = wkSQL.Count_KONTO_Kontenblatt_Kreise_X(DataConnection, _Mdt_Id, tabellenName, konto_values.Nummer, _Jahr, 1);
                konto_values.BuKr_2 = wkSQL.Count_KONTO_Kontenblatt_Kreise_X(DataConnection, _Mdt_Id, tabellenName, konto_values.Nummer, _Jahr, 2);
                // BuKr_0 to BuKr_2 come from the _X lookup run with 0, 1 and 2; BuKr_X comes from
                // the XplusY lookup run with 3.
                konto_values.BuKr_X = wkSQL.Count_KONTO_Kontenblatt_Kreise_XplusY(DataConnection, _Mdt_Id, tabellenName, konto_values.Nummer, _Jahr, 3);
                tabellenName = "SaldenSachkonten";
                konto_values.Saldo_BK_0 = wkSQL.Count_KONTO_Saldenliste_Endsaldo(DataConnection, _Mdt_Id, tabellenName, konto_values.Nummer, _Jahr);
                tabellenName = "StammSachkonten";
                konto_values.Bezeichnung = wkSQL.Count_KONTO_Bezeichnung(DataConnection, _Mdt_Id, tabellenName, konto_values.Nummer, _Jahr);
                list_Konto_Values.Add(konto_values);
            }
            // If KONTO is stored as text, the earlier sort is lexical ("10000" before "2000");
            // ordering by the parsed long puts 2000 first.
            list_Konto_Values = list_Konto_Values.OrderBy(k => k.Nummer).ToList();
            this.dgv_AnzahlBuchungenKonto.DataSource = list_Konto_Values;
            this.dgv_AnzahlBuchungenKonto.ReadOnly = true;
            dgv_AnzahlBuchungenKonto.AllowUserToAddRows = false;
            this.dgv_AnzahlBuchungenKonto.RowsDefaultCellStyle.BackColor = Color1;
            dgv_AnzahlBuchungenKonto.AlternatingRowsDefaultCellStyle.BackColor = Color2;
            // Indices assume the property order of KontoValuesCount: 0 Nummer, 1 Bezeichnung, 2
            // Anzahl, then 3 to 8 Saldo_BK_0 and the five BuKr values.
            this.dgv_AnzahlBuchungenKonto.Columns[0].Width = 90;
            this.dgv_AnzahlBuchungenKonto.Columns[1].Width = 250;
            this.dgv_AnzahlBuchungenKonto.Columns[2].Width = 80;
            // #,##0 shows Anzahl as a whole number with the current culture's group separators,
            // e.g. 12345 as 12,345 under en-US.
            this.dgv_AnzahlBuchungenKonto.Columns[2].DefaultCellStyle.Format = "#,##0";
            this.dgv_AnzahlBuchungenKonto.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            for (int i = 3; i <= 8; i++)
            {
                this.dgv_AnzahlBuchungenKonto.Columns[i].Width = 90;
                // Two fixed decimals with group separators, e.g. 1234.5 as 1,234.50 under en-US.
                this.dgv_AnzahlBuchungenKonto.Columns[i].DefaultCellStyle.Format = "##,##0.00";
                this.dgv_AnzahlBuchungenKonto.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
            this.Cursor = Cursors.Default;
        }
    }

    internal class KontoValuesCount
    {
        public long Nummer { get; set; }
        public string Bezeichnung { get; set; }
        public long Anzahl { get; set; }
        public double Saldo_BK_0 { get; set; }
        public double BuKr_0 { get; set; }
        public double BuKr_1 { get; set; }
        public double BuKr_2 { get; set; }
        public double BuKr_X { get; set; }
        public double BuKr_Alle { get; set; }
    }
}
