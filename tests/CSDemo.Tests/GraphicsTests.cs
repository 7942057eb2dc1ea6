using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZXing;
using static CSDemo.Tests.Forms;

namespace CSDemo.Tests
{
	/// <summary>Charts drawn from the cells, and barcodes that read back.</summary>
	public class GraphicsTests
	{
		[Fact]
		public void ColumnChartGrowsWithAnEditedValue()
		{
			using (frmDemo5 form = new frmDemo5())
			{
				Render(form);
				FlexCell.Grid grid = Grid(form);
				System.Func<int> firstSeries = () =>
				{
					grid.TopRow = 28;   // the column chart fills rows 28 to 37
					int pixels = Count(Render(form), new Rectangle(0, 0, grid.Width - 20, grid.Height), c => Is(c, 79, 129, 189));
					grid.TopRow = 1;
					return pixels;
				};
				int before = firstSeries();
				Enter(grid, 3, 2, "20");   // the largest value stays 196, so the scale stays and the bar shrinks
				Assert.Equal("20", grid.Cell(3, 2).Text);
				Assert.True(firstSeries() < before - 200);
			}
		}

		[Fact]
		public void BarcodesReadBackAndTheTextToggleRedraws()
		{
			using (frmDemo12 form = new frmDemo12())
			{
				Bitmap bitmap = Render(form);
				Rectangle ean13 = new Rectangle(1 + 18 + 120, 21, 300, 50), qr = new Rectangle(1 + 18 + 120 + 300, 21, 160, 350);
				var reader = new BarcodeReader { Options = { TryHarder = true } };
				// A reader wants a quiet zone round the symbol: the cell goes onto a white sheet.
				System.Func<Rectangle, Bitmap> cut = area =>
				{
					Bitmap sheet = new Bitmap(area.Width + 80, area.Height + 80);
					using (Graphics g = Graphics.FromImage(sheet)) { g.Clear(Color.White); g.DrawImage(bitmap, new Rectangle(40, 40, area.Width, area.Height), area, GraphicsUnit.Pixel); }
					return sheet;
				};
				Assert.Equal("1234567890128", reader.Decode(cut(Rectangle.Inflate(ean13, -2, -2)))?.Text);
				Assert.Equal("http://www.sample.example", reader.Decode(cut(Rectangle.Inflate(qr, -2, -2)))?.Text);
				// Each CODE128 cell is encoded in its own code set: its bars open with Start A, B or C (module widths).
				FlexCell.Grid grid = Grid(form);
				System.Func<int, string> startCode = row =>
				{
					Point p = CellPoint(grid, row, 2);
					int x = p.X - grid.Column(2).Width / 2, y = p.Y - 8;
					while (!Dark(bitmap.GetPixel(x, y))) x++;
					var runs = new System.Collections.Generic.List<int>();
					for (bool dark = true; runs.Count < 6; dark = !dark)
					{
						int start = x;
						while (Dark(bitmap.GetPixel(x, y)) == dark) x++;
						runs.Add(x - start);
					}
					return string.Concat(runs.Select(run => run / runs.Min()));
				};
				Assert.Equal(new[] { "211412", "211214", "211232" }, new[] { startCode(3), startCode(4), startCode(5) });
				int withText = Count(bitmap, ean13, Dark);
				Call(form, "mnuDisplayBarcodeText_Click", form, System.EventArgs.Empty);
				Assert.NotEqual(withText, Count(Render(form), ean13, Dark));
			}
		}
	}
}
