/*
 * Shows records from a factory's list of semicolon-separated strings in a grid, lets the user
 * filter them by one field or by all fields, and returns the numbers of the selected rows.
 * FillGrid splits each string into five shown fields plus an optional sixth field, which it
 * compares with kanzlei to hide rows when a specific kanzlei is given and the environment
 * comparison holds. Searching filters the full mandantenListe again and refills through FillGrid,
 * so the kanzlei rule also applies to search results. Confirm collects column 0 of every selected
 * row, sorts the numbers into List and sets DialogResult.OK; Cancel or Escape leave List unset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TelroVo.DataCube.Parameter;
using TelroVo.DataCube.WkSoftware;

namespace TelroVo.DataCube
{
    /// <summary>
    /// Listet die gefundenen Mandanten auf. Einzelauswahl und Mehrfachauswahl möglich.
    /// </summary>
    public class FormWkMandanten : Form 
    {
        // beziehe die global zu Verfügung gestellten Hauptform-Daten
        private readonly List<String> mandantenListe;
        /// <summary>
        /// Compared, trimmed and case-insensitively, with the sixth field of each record. The value
        /// FormMain.AlleKanzleien turns that filter off.
        /// </summary>
        private readonly String       kanzlei;

        private IContainer components;
        private GroupBox groupBox1;
        private DataGridView dgv_Wk_Mandanten;
        private Button Btn_Cancel;
        private Button Btn_Confirm;

        private ComboBox Cbx_SucheSpalte;
        private TextBox Txt_Suchbegriff;
        private Button  Btn_Search;
        private Button  Btn_Clear;

        // Eigenschaften eines Mandantendatensatz und verfügbare Suchparameter
        private const string Sp_Alle = "ALLE";
        /// <summary>
        /// Each constant serves as combo box entry, grid column name, column header and switch
        /// label at once, so renaming one changes all four uses.
        /// </summary>
        private const string Sp_Mandant = "Mandant (Nummer)";
        private const string Sp_Kurzbeschreibung = "Kurzbezeichnung";
        private const string Sp_Name = "Name";
        private const string Sp_Name2 = "Zusatz";
        private const string Sp_Aktiv = "Aktiv";

        /// <summary>
        /// Bietet den/die Ausgewählten Mandanten als Liste.
        /// </summary>
        public List<long> List { get; private set; }

        

        /// <summary>
        /// Konstruktor dieser Klasse.
        /// </summary>
        public  FormWkMandanten(Factory_WK factory_WK, String kanzlei)
        {
            // Variablen setzen
            this.mandantenListe = factory_WK.List_Mandanten_Auswahl;
            this.kanzlei        = kanzlei;

            InitializeComponent();

            // Filterung mit einer ComboBox, je nach Suchspalte
            Cbx_SucheSpalte.Items.Add(Sp_Alle);                  // index[0]
            Cbx_SucheSpalte.Items.Add(Sp_Mandant);               // index[1]
            Cbx_SucheSpalte.Items.Add(Sp_Kurzbeschreibung);      // index[2]
            Cbx_SucheSpalte.Items.Add(Sp_Name);                  // index[3]
            Cbx_SucheSpalte.Items.Add(Sp_Name2);                 // index[4]
            Cbx_SucheSpalte.Items.Add(Sp_Aktiv);                 // index[5]

            // Index 0 is "ALLE", which searches the whole record string. DropDownList blocks typed
            // text, so the combo text is always one of the six switch cases.
            Cbx_SucheSpalte.SelectedIndex = 0;
            Cbx_SucheSpalte.DropDownStyle = ComboBoxStyle.DropDownList;
            // Stays disabled until SelectionChanged sees at least one selected row.
            Btn_Confirm.Enabled = false;
            Cursor = Cursors.WaitCursor;

            // The columns must exist before FillGrid, because Rows.Add places its five values by
            // position into these columns.
            dgv_Wk_Mandanten.Columns.Add(Sp_Mandant, Sp_Mandant);
            dgv_Wk_Mandanten.Columns.Add(Sp_Kurzbeschreibung, Sp_Kurzbeschreibung);
            dgv_Wk_Mandanten.Columns.Add(Sp_Name, Sp_Name);
            dgv_Wk_Mandanten.Columns.Add(Sp_Name2, Sp_Name2);
            dgv_Wk_Mandanten.Columns.Add(Sp_Aktiv, Sp_Aktiv);

            FillGrid(mandantenListe);

            // The five widths add up to 780 pixels, and only the number column is centred.
            dgv_Wk_Mandanten.Columns[0].Width = 80;
            dgv_Wk_Mandanten.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv_Wk_Mandanten.Columns[1].Width = 150;
            dgv_Wk_Mandanten.Columns[2].Width = 250;
            dgv_Wk_Mandanten.Columns[3].Width = 240;
            dgv_Wk_Mandanten.Columns[4].Width = 60;

            dgv_Wk_Mandanten.ReadOnly = true;
            // MultiSelect together with FullRowSelect means SelectedRows holds every highlighted
            // row, which Btn_Confirm_Click reads.
            dgv_Wk_Mandanten.MultiSelect = true;
            dgv_Wk_Mandanten.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv_Wk_Mandanten.AllowUserToResizeRows = false;
            dgv_Wk_Mandanten.AllowUserToResizeColumns = false;
            dgv_Wk_Mandanten.AllowUserToAddRows = false;

            dgv_Wk_Mandanten.RowsDefaultCellStyle.BackColor = Color.LightSteelBlue;
            dgv_Wk_Mandanten.AlternatingRowsDefaultCellStyle.BackColor = Color.White;

            // Attached only after the first fill. Later refills from searching can raise it and
            // re-evaluate the Confirm button.
            dgv_Wk_Mandanten.SelectionChanged += Dgv_Wk_Mamdanten_SelectionChanged;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Methode zum Befüllen des DataGridView mit Daten.
        /// </summary>
        private void FillGrid(List<string> liste)
        {
            // Clearing first makes each call replace the grid content instead of appending to it.
            dgv_Wk_Mandanten.Rows.Clear();

            foreach (string s in liste)
            { 
                // Example: "12; AB ;Name;X;J;K1" gives mNr 12, kBezg "AB" and Kzl "K1". A record
                // with only five fields gets an empty Kzl. A first field that is not an integer
                // makes Convert.ToInt32 throw.
                string[] arrayRow = s.Split(';');
                int      mNr      = Convert.ToInt32(arrayRow[0]);
                string   kBezg    = arrayRow[1].Trim();
                string   name     = arrayRow[2].Trim();
                string   Name2    = arrayRow[3].Trim();
                string   aktiv    = arrayRow[4].Trim();
                string   Kzl      = arrayRow.Length > 5 ? arrayRow[5].Trim() : string.Empty;

                // Nur Mandanten der Kanzlei anzeigen,
                // die vorher bei der Lizenzprüfung gefunden wurde.
                if (kanzlei != FormMain.AlleKanzleien)
                {
                    // Vergleiche nur in dieser Umgebung, sonst alle zeigen!
                    if (DataCubeEnvironment.SubEnv == Statics.DataCubeEnvironment)
                    {                       
                        // Example: kanzlei " K1 " matches Kzl "k1". A null kanzlei never equals a
                        // string, not even an empty one, so every row is skipped in that case.
                        if (!string.Equals(kanzlei?.Trim(), Kzl, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                    }
                }

                // The number is stored as an int, and Btn_Confirm_Click later parses its formatted
                // text back into a long.
                dgv_Wk_Mandanten.Rows.Add(mNr, kBezg, name, Name2, aktiv);
            }
        }

        /// <summary>
        /// Funktion, die bei Änderung der Auswahl im DataGridView die Schaltfläche zum Übernehmen freigibt oder sperrt.
        /// </summary>
        private void Dgv_Wk_Mamdanten_SelectionChanged(object sender, EventArgs e)
        {
            Btn_Confirm.Enabled = dgv_Wk_Mandanten.SelectedRows.Count > 0;
        }

        /// <summary>
        ///  Funktion, die vom Benutzer durch Betätigung der [Escape] Taste aufgerufen wird und den Dialog schliesst.
        /// </summary>
        private void FormWkMandanten_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form catch Escape even while the grid or text box has focus.
            if (e.KeyCode == Keys.Escape) { Close(); }
        }

        /// <summary>
        /// Schliesst den Dialog und gibt kein Ergebnis zurück!
        /// </summary>
        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
            // No DialogResult is set, so List keeps its default of null.
            Close();
        }

        /// <summary>
        /// Button <see cref="Btn_Confirm"/> durch Benutzer betätigt.
        /// Speicherung WK-Mandantenliste.
        /// </summary>
        private void Btn_Confirm_Click(object sender, EventArgs e)
        {            
            // Checked again even though the button is disabled without a selection.
            if (dgv_Wk_Mandanten.SelectedRows.Count > 0)
            {
                // bilde Mandanten-Liste aus Selektion
                List<long> list = new List<long>();

                foreach (DataGridViewRow dataGridViewRow in dgv_Wk_Mandanten.SelectedRows)
                {
                    // The formatted value is the displayed text of the int, so for example "12"
                    // becomes 12L.
                    list.Add(long.Parse(dataGridViewRow.Cells[0].FormattedValue.ToString()));
                }

                // nach Mandanten-Nr sortieren
                List = list.OrderBy(x => x).ToList();
                // Setting DialogResult on a modal form already ends ShowDialog. The Close below
                // also covers the path with an empty selection.
                DialogResult = DialogResult.OK;
            }

            Close();
        }

        /// <summary>
        /// Funktion, welche die Eingaben in die Suchparameter überprüft und den Suchlauf entsprechend startet.
        /// </summary>
        private void Btn_Search_Click(object sender, EventArgs e)
        {
            // The search term is trimmed and lowercased. An empty term acts like Reset and shows
            // the full list again.
            String txt = Txt_Suchbegriff.Text.Trim().ToLower();

            if (txt.Length < 1)
            {
                Btn_Clear_Click(sender, e);
                return;
            }

            List<string> filteredList = new List<string>();
            // The keys 0 to Count-1 match the positions in mandantenListe, so FilterSuche can map
            // a matching split record back to its original string.
            Dictionary<int, List<string>> mandantenDict = new Dictionary<int, List<string>>();

            for (int i = 0; i < mandantenListe.Count; i++)
            {
                mandantenDict.Add(i, mandantenListe[i].Split(';').ToList());
            }

            switch (Cbx_SucheSpalte.Text)
            {
                // Semicolons are removed before matching, so a term can span adjacent fields. For
                // example "12;AB;..." becomes "12ab...", which matches "2a". The sixth field is
                // searched as well.
                case Sp_Alle : filteredList = mandantenListe.Where(x => x.Replace(";", "").ToLower().Contains(txt)).ToList();
                                break;

                // The numbers passed are the split positions: 0 number, 1 short description, 2
                // name, 3 addition, 4 active flag.
                case Sp_Aktiv : FilterSuche(4, txt, filteredList, mandantenDict);
                                break;

                case Sp_Kurzbeschreibung : FilterSuche(1, txt, filteredList, mandantenDict);
                                          break;

                // This is a text substring match, so "2" finds 2, 12 and 20.
                case Sp_Mandant : FilterSuche(0, txt, filteredList, mandantenDict);
                                    break;

                case Sp_Name : FilterSuche(2, txt, filteredList, mandantenDict);
                                break;

                case Sp_Name2 : FilterSuche(3, txt, filteredList, mandantenDict);
                                break;
            }

            // FillGrid applies the kanzlei rule again, so matches belonging to other kanzlei
            // values stay hidden.
            FillGrid(filteredList);
        }

        /// <summary>
        /// Filter-Suchmethode, welche auf Basis der Spalten-Nr. und des Filterbegriffes die neue Verzeichnisliste für das DataGridView füllt.
        /// </summary>
        private void FilterSuche(int column, string txt, List<string> list, Dictionary<int, List<string>> dict)
        {
            // Walks the keys in ascending order, so the results keep the order of mandantenListe.
            for (int i = 0; i < dict.Count; i++)
            {
                // The field is trimmed and lowercased in the same way as the search term before
                // the substring test.
                if (dict[i][column].Trim().ToLower().Contains(txt))
                {
                    list.Add(mandantenListe[i]);
                }
            }
        }

        private void Btn_Clear_Click(object sender, EventArgs e)
        {
            // Shows the full list again but leaves the search text in the text box.
            FillGrid(mandantenListe);
        }

        private void Txt_Suchbegriff_KeyUp(object sender, KeyEventArgs e)
        {
            // Pressing Return in the text box starts the same search as the Suchen button.
            if (e.KeyCode == Keys.Return) 
            {
                Btn_Search_Click(sender, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls and wires the click, KeyUp and KeyDown handlers. The
        /// grid columns and the SelectionChanged handler are added in the constructor instead.
        /// </summary>
        private void InitializeComponent()
        {
            groupBox1 = new GroupBox();
            dgv_Wk_Mandanten = new DataGridView();
            Btn_Cancel = new Button();
            Btn_Confirm = new Button();
            Cbx_SucheSpalte = new ComboBox();
            Txt_Suchbegriff = new TextBox();
            Btn_Search = new Button();
            Btn_Clear = new Button();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgv_Wk_Mandanten).BeginInit();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(dgv_Wk_Mandanten);
            groupBox1.Location = new Point(4, 2);
            groupBox1.Margin = new Padding(4);
            groupBox1.Name = "groupBox1";
            groupBox1.Padding = new Padding(4);
            groupBox1.Size = new Size(1136, 689);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            // 
            // dgv_Wk_Mandanten
            // 
            dgv_Wk_Mandanten.BackgroundColor = SystemColors.ButtonFace;
            dgv_Wk_Mandanten.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgv_Wk_Mandanten.Dock = DockStyle.Fill;
            dgv_Wk_Mandanten.Location = new Point(4, 19);
            dgv_Wk_Mandanten.Margin = new Padding(4);
            dgv_Wk_Mandanten.Name = "dgv_Wk_Mandanten";
            dgv_Wk_Mandanten.RowHeadersWidth = 51;
            dgv_Wk_Mandanten.Size = new Size(1128, 666);
            dgv_Wk_Mandanten.TabIndex = 1;
            // 
            // Btn_Cancel
            // 
            Btn_Cancel.Location = new Point(912, 695);
            Btn_Cancel.Margin = new Padding(4);
            Btn_Cancel.Name = "Btn_Cancel";
            Btn_Cancel.Size = new Size(100, 28);
            Btn_Cancel.TabIndex = 7;
            Btn_Cancel.Text = "Abbruch";
            Btn_Cancel.UseVisualStyleBackColor = true;           
            Btn_Cancel.Click += Btn_Cancel_Click;
            // 
            // Btn_Confirm
            // 
            Btn_Confirm.Location = new Point(1020, 695);
            Btn_Confirm.Margin = new Padding(4);
            Btn_Confirm.Name = "Btn_Confirm";
            Btn_Confirm.Size = new Size(116, 28);
            Btn_Confirm.TabIndex = 8;
            Btn_Confirm.Text = "Übernehmen";
            Btn_Confirm.UseVisualStyleBackColor = true;
            Btn_Confirm.Click += Btn_Confirm_Click;          
            // 
            // Cbx_SucheSpalte
            // 
            Cbx_SucheSpalte.FormattingEnabled = true;
            Cbx_SucheSpalte.Location = new Point(8, 698);
            Cbx_SucheSpalte.Name = "Cbx_SucheSpalte";
            Cbx_SucheSpalte.Size = new Size(144, 24);
            Cbx_SucheSpalte.TabIndex = 9;
            // 
            // Txt_Suchbegriff
            // 
            Txt_Suchbegriff.Location = new Point(158, 698);
            Txt_Suchbegriff.Name = "Txt_Suchbegriff";
            Txt_Suchbegriff.Size = new Size(405, 22);
            Txt_Suchbegriff.TabIndex = 10;
            Txt_Suchbegriff.KeyUp += Txt_Suchbegriff_KeyUp;
            // 
            // Btn_Search
            // 
            Btn_Search.Location = new Point(569, 695);
            Btn_Search.Name = "Btn_Search";
            Btn_Search.Size = new Size(75, 28);
            Btn_Search.TabIndex = 11;
            Btn_Search.Text = "Suchen";
            Btn_Search.UseVisualStyleBackColor = true;
            Btn_Search.Click += Btn_Search_Click;
            // 
            // Btn_Clear
            // 
            Btn_Clear.Location = new Point(650, 695);
            Btn_Clear.Name = "Btn_Clear";
            Btn_Clear.Size = new Size(97, 28);
            Btn_Clear.TabIndex = 12;
            Btn_Clear.Text = "Zurücksetzen";
            Btn_Clear.UseVisualStyleBackColor = true;
            Btn_Clear.Click += Btn_Clear_Click;
            // 
            // FormWkMandanten
            // 
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1144, 728);
            Controls.Add(Btn_Clear);
            Controls.Add(Btn_Search);
            Controls.Add(Txt_Suchbegriff);
            Controls.Add(Cbx_SucheSpalte);
            Controls.Add(Btn_Confirm);
            Controls.Add(Btn_Cancel);
            Controls.Add(groupBox1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            KeyPreview = true;
            Margin = new Padding(4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormWkMandanten";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "TelroVo Mandanten";
            KeyDown += FormWkMandanten_KeyDown;
            groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgv_Wk_Mandanten).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
