/*
 * Nested helper types of FormMain: a status-strip label that paints its own progress bar, an
 * immutable record of a table name, a flag and a row count, and two small structs whose ToString
 * returns only Name. The label keeps Value within 0 to Maximum and repaints only on change, so its
 * OnPaint can scale the green fill directly from those two numbers.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Encodings.Web;
using System.Windows.Forms;

namespace TelroVo.DataCube
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Stands in for a progress bar inside a status strip, drawing a grey track, a green fill
        /// for Value out of Maximum, a border and its Text on top.
        /// </summary>
        private sealed class ControllingProgressLabel : ToolStripStatusLabel
        {
            private int _value;
            private int _maximum = 100;

            public ControllingProgressLabel()
            {
                // With AutoSize off, the owner must set the width, which the fill is scaled to.
                AutoSize = false;
                BorderSides = ToolStripStatusLabelBorderSides.None;
                DisplayStyle = ToolStripItemDisplayStyle.Text;
                TextAlign = ContentAlignment.MiddleCenter;
            }

            public int Maximum
            {
                get { return _maximum; }
                set
                {
                    // Kept at least 1 so the division in OnPaint can never be by zero.
                    _maximum = Math.Max(1, value);
                    Invalidate();
                }
            }

            public int Value
            {
                get { return _value; }
                set
                {
                    // Out-of-range input is clamped rather than rejected, so -5 becomes 0 and 150
                    // with Maximum 100 becomes 100.
                    int v = value;
                    if (v < 0) v = 0;
                    if (v > _maximum) v = _maximum;
                    if (v != _value)
                    {
                        _value = v;
                        Invalidate();
                    }
                }
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                Graphics g = e.Graphics;
                Rectangle r = new Rectangle(Point.Empty, Size);
                // A label one pixel or smaller has nothing useful to draw.
                if (r.Width <= 1 || r.Height <= 1) return;

                using (SolidBrush back = new SolidBrush(Color.FromArgb(230, 230, 230)))
                {
                    g.FillRectangle(back, r);
                }

                if (_value > 0 && _maximum > 0)
                {
                    // The long cast keeps Width times Value from overflowing int; for example,
                    // width 200, value 30 and maximum 120 give 6000 / 120 = 50 pixels.
                    int fillWidth = (int)(((long)r.Width * _value) / _maximum);
                    if (fillWidth > 0)
                    {
                        using (SolidBrush fill = new SolidBrush(Color.FromArgb(6, 176, 37)))
                        {
                            g.FillRectangle(fill, new Rectangle(r.X, r.Y, fillWidth, r.Height));
                        }
                    }
                }

                using (Pen border = new Pen(Color.FromArgb(160, 160, 160)))
                {
                    // One is subtracted because a one-pixel pen outline covers its right and
                    // bottom edge, which would otherwise fall outside the item.
                    g.DrawRectangle(border, new Rectangle(r.X, r.Y, r.Width - 1, r.Height - 1));
                }

                // Leading blanks are dropped so the text centres on its visible characters;
                // NoPrefix shows an ampersand literally and EndEllipsis shortens text that does
                // not fit.
                string text = Text == null ? null : Text.TrimStart();
                if (!string.IsNullOrEmpty(text))
                {
                    Rectangle textRect = new Rectangle(r.X + 2, r.Y, r.Width - 4, r.Height);
                    TextRenderer.DrawText(
                        g,
                        text,
                        Font,
                        textRect,
                        Color.Black,
                        TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter);
                }
            }
        }

        /// <summary>
        /// All three values are fixed by the constructor; the setters are private.
        /// </summary>
        internal sealed class TabellenZaehlung
        {
            public TabellenZaehlung(string tabelle, bool vorhanden, long zeilen)
            {
                this.Tabelle = tabelle;
                this.Vorhanden = vorhanden;
                this.Zeilen = zeilen;
            }

            public string Tabelle { get; private set; }
            public bool Vorhanden { get; private set; }
            public long Zeilen { get; private set; }
        }

        /// <summary>
        /// Because ToString returns Name, a list control shows only the name while Sort travels
        /// with the item.
        /// </summary>
        private struct IpsItem
        {
            public int Sort;
            public string Name;
            public IpsItem(int sort, string name) { Sort = sort; Name = name; }
            public override string ToString() { return Name; }
        }
        /// <summary>
        /// Like IpsItem, shown by Name, with Nummer carried alongside Sort.
        /// </summary>
        private struct ApItem
        {
            public int Sort;
            public int Nummer;
            public string Name;
            public ApItem(int sort, int nummer, string name) { Sort = sort; Nummer = nummer; Name = name; }
            public override string ToString() { return Name; }
        }
    }
}
