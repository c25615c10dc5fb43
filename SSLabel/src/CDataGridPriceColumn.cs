using System.Drawing;
using System.Windows.Forms;

namespace SSLabel
{
	/// <summary>
	/// Grid column that shows a price as currency, or "n/a" when no price is set.
	/// </summary>
	public class CDataGridPriceColumn : DataGridTextBoxColumn
	{
		public Font Font;

		public CDataGridPriceColumn()
		{
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			try
			{
				// The background is painted for every row, so a null value leaves an empty cell.
				g.FillRectangle(backBrush, bounds);
				object value = GetColumnValueAtRow(source, rowNum);
				if(value != null)
				{
					string text = value.ToString();
					// Zero, "None" and empty text are shown as "n/a"; any other value is cast to
					// decimal, and a value of another type throws and the cell is left blank.
					if(text == "0" || text == "None" || text == "")
					{
						text = "n/a";
					}
					else
					{
						text = string.Format("{0:C}", (decimal)value);
					}
					g.DrawString(text, Font, foreBrush, bounds.Left, bounds.Top);
				}
			}
			catch
			{
			}
		}
	}
}
