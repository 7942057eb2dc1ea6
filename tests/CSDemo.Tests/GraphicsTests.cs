using System;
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
		public void PieLabelsSitInTheirOwnSlices()
		{
			using (frmDemo5 form = new frmDemo5())
			{
				FlexCell.Grid grid = Grid(form);
				Bitmap labelled = Render(form);
				grid.Chart(6, 1).DisplayDataLabels = false;
				grid.Refresh();
				Bitmap plain = Render(form);
				// The labels are the pixels the two drawings differ in, grouped where they touch; under the middle
				// of each group the plain pie shows one slice, and every slice gets its own label.
				var ink = new System.Collections.Generic.List<Point>();
				for (int x = 0; x < plain.Width - 20; x++)
					for (int y = 0; y < plain.Height; y++)
						if (labelled.GetPixel(x, y) != plain.GetPixel(x, y)) ink.Add(new Point(x, y));
				var groups = new System.Collections.Generic.List<System.Collections.Generic.List<Point>>();
				foreach (Point p in ink)
				{
					var near = groups.Where(group => group.Any(q => Math.Abs(q.X - p.X) <= 3 && Math.Abs(q.Y - p.Y) <= 3)).ToList();
					var joined = new System.Collections.Generic.List<Point> { p };
					foreach (var group in near) { joined.AddRange(group); groups.Remove(group); }
					groups.Add(joined);
				}
				var slices = groups.Select(group => plain.GetPixel((group.Min(q => q.X) + group.Max(q => q.X)) / 2, (group.Min(q => q.Y) + group.Max(q => q.Y)) / 2).ToArgb()).ToList();
				var palette = new[] { Color.FromArgb(79, 129, 189), Color.FromArgb(192, 80, 77), Color.FromArgb(155, 187, 89), Color.FromArgb(128, 100, 162), Color.FromArgb(75, 172, 198), Color.FromArgb(247, 150, 70) };
				Assert.Equal(palette.Select(c => c.ToArgb()).OrderBy(c => c), slices.OrderBy(c => c));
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
				// The widths of a cell's bars and spaces along a line, each edge placed inside its pixel by the pixel's ink.
				FlexCell.Grid grid = Grid(form);
				System.Func<Bitmap, int, double[]> runs = (image, row) =>
				{
					Point p = CellPoint(grid, row, 2);
					var edges = new System.Collections.Generic.List<double>();
					bool bar = false;
					for (int x = p.X - grid.Column(2).Width / 2 + 2; x < p.X + grid.Column(2).Width / 2 - 2; x++)
					{
						double ink = 1 - image.GetPixel(x, p.Y - 8).GetBrightness();
						if (!bar && ink > 0.02) { edges.Add(x + 1 - ink); bar = true; }
						else if (bar && ink < 0.98) { edges.Add(x + ink); bar = false; }
					}
					return edges.Zip(edges.Skip(1), (a, b) => b - a).ToArray();
				};
				// Each CODE128 cell is encoded in its own code set: its bars open with Start A, B or C (module widths).
				System.Func<Bitmap, int, string> startCode = (image, row) =>
				{
					double[] widths = runs(image, row);
					return string.Concat(widths.Take(6).Select(run => Math.Round(run / widths.Min())));
				};
				Assert.Equal(new[] { "211412", "211214", "211232" }, new[] { startCode(bitmap, 3), startCode(bitmap, 4), startCode(bitmap, 5) });
				int withText = Count(bitmap, ean13, Dark);
				Call(form, "mnuDisplayBarcodeText_Click", form, System.EventArgs.Empty);
				Assert.NotEqual(withText, Count(Render(form), ean13, Dark));

				// Stretched to the cell, a module is a fraction of pixels, and every bar and space keeps its width in modules
				// (unstretched, CODE128A's module is one pixel).
				double[] modules = runs(bitmap, 3);
				Call(form, "mnuStretchBarcode_Click", form, System.EventArgs.Empty);
				double[] stretched = runs(Render(form), 3);
				double module = stretched.Sum() / modules.Sum();
				Assert.True(module > 1.5, "the bars fill the cell");
				Assert.Equal(modules.Length, stretched.Length);
				Assert.All(modules.Zip(stretched, (m, run) => run / module - m), error => Assert.InRange(error, -0.25, 0.25));
			}
		}
	}
}
