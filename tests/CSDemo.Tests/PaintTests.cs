using System.Drawing;
using Xunit;
using static CSDemo.Tests.Forms;

namespace CSDemo.Tests
{
	/// <summary>What only the jobs' own drawing can put on the grid, read back from a rendering of it.</summary>
	public class PaintTests
	{
		private static readonly System.Func<Color, bool> Placeholder = c => Is(c, 200, 200, 200);

		[Fact]
		public void LedgerDrawsDigitsIntoTheirSlotsAndThePinkDecimalDivider()
		{
			using (frmDemo16 form = new frmDemo16())
			{
				Bitmap bitmap = Render(form);
				FlexCell.Grid grid = Grid(form);
				int left = 1 + 20 + 80 + 80 + 125, slot = grid.Column(4).Width / 12, rowHeight = grid.Row(2).Height;
				int row2 = 1 + 2 * rowHeight, row3 = row2 + rowHeight;
				Assert.Equal(Color.Pink.ToArgb(), bitmap.GetPixel(left + 10 * slot - 1, row2 + rowHeight / 2).ToArgb());
				// 100800 is 10080000 cents: eight digits right-aligned, so slot 4 holds the 1 and slot 3 stays empty.
				Assert.True(Count(bitmap, new Rectangle(left + 4 * slot + 1, row3 + 2, slot - 3, rowHeight - 4), Dark) > 3);
				Assert.Equal(0, Count(bitmap, new Rectangle(left + 3 * slot + 1, row3 + 2, slot - 3, rowHeight - 4), Dark));
			}
		}

		[Fact]
		public void CellTypesHeaderGetsItsIconAndTextFromTheOwnerDrawHandler()
		{
			using (frmDemo1 form = new frmDemo1())
			{
				Bitmap bitmap = Render(form);
				Rectangle textBoxHeader = new Rectangle(1, 1, 99, 18), comboHeader = new Rectangle(101, 1, 99, 18);
				Assert.True(Count(bitmap, textBoxHeader, Placeholder) >= 100);
				Assert.Equal(0, Count(bitmap, comboHeader, Placeholder));
				// The text stands right of the icon, as the handler's DrawText put it.
				int iconRight = 0;
				for (int x = 1; x < 100; x++) if (Placeholder(bitmap.GetPixel(x, 10))) iconRight = x;
				Assert.True(Count(bitmap, new Rectangle(iconRight + 2, 1, 100 - iconRight - 2, 18), Dark) > 10);
			}
		}

		[Fact]
		public void TableDesignerEditIconFollowsTheActiveRow()
		{
			using (frmDemo4 form = new frmDemo4())
			{
				Render(form);
				FlexCell.Grid grid = Grid(form);
				grid.Cell(3, 1).SetFocus();
				Bitmap bitmap = Render(form);
				int h = grid.Row(1).Height;
				System.Func<int, int> icons = row => Count(bitmap, new Rectangle(1, 1 + row * h, 19, h), Placeholder);
				Assert.True(icons(1) >= 200);   // the key icon
				Assert.Equal(0, icons(2));
				Assert.True(icons(3) >= 200);   // the edit icon
			}
		}

		[Fact]
		public void PicturePageStretchesThePictureOverItsMergeAndWrapsTheDescription()
		{
			using (frmDemo6 form = new frmDemo6())
			{
				Bitmap bitmap = Render(form);
				FlexCell.Grid grid = Grid(form);
				int top = 1 + grid.Row(0).Height + grid.Row(1).Height, h = grid.Row(2).Height;
				int left = 1 + grid.Column(0).Width;
				// Rows 2 to 9 over columns 1 and 2: the picture fills all of it, the grid lines included.
				Assert.True(Placeholder(bitmap.GetPixel(left + 150 + 9, top + 4 * h)));
				Assert.True(Placeholder(bitmap.GetPixel(left + 149, top + h - 1)));
				// The description merged over the same rows wraps down past its first row.
				Assert.True(Count(bitmap, new Rectangle(left + 168, top + 3 * h, 460, h), Dark) > 20);
				// The table's left edge, a border on column 1's left, is drawn beside the fixed column.
				int row13 = 1;
				for (int r = 0; r < 13; r++) row13 += grid.Row(r).Height;
				Assert.True(Dark(bitmap.GetPixel(left, row13 + h / 2)));
			}
		}

		[Fact]
		public void ReportTitlesColourSchemeRecoloursFixedCellsAndTheArrowToggles()
		{
			using (frmDemo9 form = new frmDemo9())
			{
				Render(form);
				Call(form, "mnuColor2_Click", form, System.EventArgs.Empty);
				Bitmap bitmap = Render(form);
				FlexCell.Grid grid = Grid(form);
				Assert.True(Is(bitmap.GetPixel(1 + 22 + 96 + 50, 5), 230, 240, 242));
				Assert.True(Is(bitmap.GetPixel(grid.Width - 9, grid.Height / 2), 238, 245, 247));
				Rectangle corner = new Rectangle(1, 1, 21, 21);
				Assert.True(Count(bitmap, corner, c => Is(c, 105, 105, 105)) > 10);
				Call(form, "mnuDisplayArrow_Click", form, System.EventArgs.Empty);
				Assert.Equal(0, Count(Render(form), corner, c => Is(c, 105, 105, 105)));
				Call(form, "mnuDisplayArrow_Click", form, System.EventArgs.Empty);
				Assert.True(Count(Render(form), corner, c => Is(c, 105, 105, 105)) > 10);
			}
		}
	}
}
