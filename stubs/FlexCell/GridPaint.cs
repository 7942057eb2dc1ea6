// Stand-in for the FlexCell grid control that the demo forms use: layout and painting.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace FlexCell
{
	public partial class Grid
	{
		/// <summary>Left edges of the shown columns (fixed column first) and their widths.</summary>
		internal List<KeyValuePair<int, Rectangle>> ColumnLayout()
		{
			var list = new List<KeyValuePair<int, Rectangle>>();
			int x = 0, lastVisible = -1;
			for (int c = 0; c < cols.Count; c++)
			{
				if (!cols[c].Visible) continue;
				list.Add(new KeyValuePair<int, Rectangle>(c, new Rectangle(x, 0, cols[c].Width, 0)));
				x += cols[c].Width;
				lastVisible = list.Count - 1;
			}
			if (ExtendLastCol && lastVisible >= 0 && x < ClientSize.Width)
			{
				Rectangle r = list[lastVisible].Value;
				r.Width += ClientSize.Width - x;
				list[lastVisible] = new KeyValuePair<int, Rectangle>(list[lastVisible].Key, r);
			}
			return list;
		}

		/// <summary>Top edges of the shown rows: the fixed rows, then from TopRow down.</summary>
		internal List<KeyValuePair<int, Rectangle>> RowLayout()
		{
			var list = new List<KeyValuePair<int, Rectangle>>();
			int y = 0;
			for (int r = 0; r < rows.Count && y < ClientSize.Height; r++)
			{
				if (r >= FixedRows && r < TopRow) continue;
				if (!rows[r].Visible) continue;
				int h = RowHeight(r);
				list.Add(new KeyValuePair<int, Rectangle>(r, new Rectangle(0, y, 0, h)));
				y += h;
			}
			return list;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (!autoRedraw) return;
			Graphics g = e.Graphics;
			g.Clear(BackColorBkg);
			var colLayout = ColumnLayout();
			using (Pen gridPen = new Pen(GridColor))
			{
				foreach (var row in RowLayout())
				{
					foreach (var col in colLayout)
					{
						Rectangle bounds = new Rectangle(col.Value.X, row.Value.Y, col.Value.Width, row.Value.Height);
						PaintCell(g, row.Key, col.Key, bounds);
						g.DrawLine(gridPen, bounds.Left, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
						g.DrawLine(gridPen, bounds.Right - 1, bounds.Top, bounds.Right - 1, bounds.Bottom - 1);
					}
				}
			}
		}

		private void PaintCell(Graphics g, int row, int col, Rectangle bounds)
		{
			using (SolidBrush back = new SolidBrush(CellBackColor(row, col)))
				g.FillRectangle(back, bounds);
			string text = GetData(row, col, false)?.Text ?? "";
			if (text.Length == 0) return;
			TextRenderer.DrawText(g, text, CellFont(row, col), Rectangle.Inflate(bounds, -2, 0), CellForeColor(row, col),
				TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
		}
	}
}
