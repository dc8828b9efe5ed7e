/*
 * Shows the entries of the factory's List_Mandanten_Auswahl in a read-only grid. The constructor
 * parses each semicolon-separated string into one row, then fixes widths and styling. Escape
 * closes the window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelroVo.DataCube.WkSoftware;

namespace TelroVo.DataCube
{
    public partial class FormWkMandanten : Form
    {
        /// <summary>
        /// Each entry needs at least five semicolon-separated fields, the first an integer. For
        /// example, 12;AB;Name;Zusatz;J becomes the row 12, AB, Name, Zusatz, J, and any further
        /// fields are ignored.
        /// </summary>
        public FormWkMandanten(Factory_WK factory_WK)
        {
            InitializeComponent();
           
            // Cursor die Sanduhr anzeigen lassen
            this.Cursor = Cursors.WaitCursor;

            // Vorbereitung des DataGridViews

            dgv_Wk_Mamdanten.Columns.Add("Mandant", "Mandant");
            dgv_Wk_Mamdanten.Columns.Add("Kurzbezeichnung", "Kurzbezeichnung");
            dgv_Wk_Mamdanten.Columns.Add("Name", "Name");
            dgv_Wk_Mamdanten.Columns.Add("Name2", "Name2");
            dgv_Wk_Mamdanten.Columns.Add("Aktiv", "Aktiv");

            // display something in the DataGridView
            foreach (String list in factory_WK.List_Mandanten_Auswahl)
            {
                // Fewer than five fields makes an index access throw, and a non-numeric first
                // field makes Convert.ToInt32 throw FormatException. Neither is caught here.
                String[]        strings = list.Split(';');
                Int32           int_Mandant_Id      = Convert.ToInt32(strings[0]);
                String          string_Kurzbez      = strings[1].ToString();
                String          string_MandantName  = strings[2].ToString();
                String          string_MandantName_2  = strings[3].ToString();
                String          string_Aktiv        = strings[4].ToString();

                dgv_Wk_Mamdanten.Rows.Add(new object[] { int_Mandant_Id, string_Kurzbez, string_MandantName, string_MandantName_2, string_Aktiv });
            }

            // Widths are set by index, matching the order of the Add calls above: 0 Mandant
            // through 4 Aktiv.
            dgv_Wk_Mamdanten.Columns[0].Width = 80;
            dgv_Wk_Mamdanten.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv_Wk_Mamdanten.Columns[1].Width = 150;
            dgv_Wk_Mamdanten.Columns[2].Width = 250;
            dgv_Wk_Mamdanten.Columns[3].Width = 240;
            dgv_Wk_Mamdanten.Columns[4].Width = 60;

            // Verarbeitung des DataGridView
            dgv_Wk_Mamdanten.ReadOnly = true;
            dgv_Wk_Mamdanten.MultiSelect = false;
            dgv_Wk_Mamdanten.AllowUserToResizeRows = false;
            dgv_Wk_Mamdanten.AllowUserToResizeColumns = false;
            dgv_Wk_Mamdanten.AllowUserToAddRows = false;


            // Rows alternate between light steel blue and white.
            dgv_Wk_Mamdanten.RowsDefaultCellStyle.BackColor = Color.LightSteelBlue;
            dgv_Wk_Mamdanten.AlternatingRowsDefaultCellStyle.BackColor = Color.White;

            // Cursor die Sanduhr nicht mehr anzeigen
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// KeyPreview is set in the designer, so Escape reaches the form even while the grid has
        /// focus.
        /// </summary>
        private void FormWkMandanten_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
    }
}
