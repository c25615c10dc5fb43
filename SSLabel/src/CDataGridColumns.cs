/*
 * Holds custom cell painters for a Windows Forms DataGrid, each deriving from
 * DataGridTextBoxColumn and overriding Paint. Every painter fills the cell with the back brush,
 * reads the row's value through the currency manager and draws text or images at the cell's
 * top-left corner. Exceptions are swallowed, so a value that cannot be drawn leaves only the
 * background. Font, and where used Images or itemdata, are public fields the caller sets before
 * painting.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SSLabel
{
    /// <summary>
    /// Draws the value as plain text; "0", which the result getters return for an empty field, is left blank.
    /// </summary>
    public class CDataGridFilteredTextColumn : DataGridTextBoxColumn
    {
        /// <summary>
        /// Set by the caller; DrawString throws without a font, and the cell then shows only its
        /// background.
        /// </summary>
        public Font Font;

        public CDataGridFilteredTextColumn() : base()
        {
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            try
            {
                g.FillRectangle(backBrush, bounds);
                object obj = this.GetColumnValueAtRow(source, rowNum);
                // alignToRight is not used; text always starts at the cell's left edge.
                if (obj != null && obj.ToString() != "0")
                {
                    g.DrawString(obj.ToString(), Font, foreBrush, bounds.Left, bounds.Top);
                }
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Draws a comma list of bloom colour ids as overlapping swatches; None (6) and Unknown (13) are skipped.
    /// </summary>
    public class CDataGridBloomColorColumn : DataGridTextBoxColumn
    {
        /// <summary>
        /// Must hold at least 15 images, since id n uses image n - 1.
        /// </summary>
        public ImageList Images;
        public Font Font;

        public CDataGridBloomColorColumn() : base()
        {
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            try
            {
                g.FillRectangle(backBrush, bounds);
                object obj = this.GetColumnValueAtRow(source, rowNum);
                if (obj == null)
                {
                    return;
                }
                int nCurrentLeft = bounds.Left;
                foreach (string color in obj.ToString().Split(new char[] { ',' }))
                {
                    int nID;
                    // Values that are not numbers and ids outside 1 to 15 are skipped as well.
                    if (!int.TryParse(color, out nID) || nID < 1 || nID > 15 || nID == 6 || nID == 13)
                    {
                        continue;
                    }
                    // For "2,6,9", image 1 is drawn at the left edge and image 8 ten pixels to its
                    // right; each 16-pixel swatch overlaps the previous one by 6 pixels.
                    g.DrawImage(Images.Images[nID - 1], nCurrentLeft, bounds.Top, 16, 16);
                    nCurrentLeft += 10;
                }
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Draws a comma list of plant type ids as their short names, e.g. "10,12" reads "Shr, Tre".
    /// </summary>
    public class CDataGridPlantTypeColumn : DataGridTextBoxColumn
    {
        public Font Font;
        /// <summary>
        /// The index is the id minus one, so ids run from 1 to 14 and 14 reads "Pal".
        /// </summary>
        private string[] _sValues = new string[] { "Ann", "Bie", "Con", "Fer", "Gra", "Gro", "Her", "Int", "Per", "Shr", "Suc", "Tre", "Vin", "Pal" };

        public CDataGridPlantTypeColumn() : base()
        {
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            try
            {
                g.FillRectangle(backBrush, bounds);
                object obj = this.GetColumnValueAtRow(source, rowNum);
                if (obj == null)
                {
                    return;
                }
                List<string> names = new List<string>();
                foreach (string type in obj.ToString().Split(new char[] { ',' }))
                {
                    int nID;
                    // Unparsable or out-of-range ids are dropped and the rest keep their order.
                    if (int.TryParse(type, out nID) && nID >= 1 && nID <= _sValues.Length)
                    {
                        names.Add(_sValues[nID - 1]);
                    }
                }
                // A value with no valid ids draws an empty string.
                g.DrawString(string.Join(", ", names), Font, foreBrush, bounds.Left, bounds.Top);
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Draws a custom category id as its name from itemdata; an unknown id is left blank.
    /// </summary>
    public class CDataGridCustomTypeColumn : DataGridTextBoxColumn
    {
        public Font Font;
        /// <summary>
        /// Maps a category id to its display name; while null, every cell is left blank.
        /// </summary>
        public Dictionary<int, string> itemdata;

        public CDataGridCustomTypeColumn() : base()
        {
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            try
            {
                g.FillRectangle(backBrush, bounds);
                object obj = this.GetColumnValueAtRow(source, rowNum);
                if (obj != null && itemdata != null)
                {
                    // A value that is not a number makes int.Parse throw, which also leaves the
                    // cell blank.
                    string name = itemdata[int.Parse(obj.ToString())];
                    g.DrawString(name, Font, foreBrush, bounds.Left, bounds.Top);
                }
            }
            catch
            {
            }
        }
    }
}
