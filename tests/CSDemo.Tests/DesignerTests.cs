/*
 * Drives Demo2's form as a user would, through the static Forms helpers that render it, type into
 * cells, drag or click a selection and pick menu items, then checks either cell text or pixels of
 * the rendered bitmap. The pixel checks rely on fixed cell geometry: RightEdge and Middle locate a
 * point on the vertical line between two columns, and its colour shows whether an ordinary grid
 * line, a border or nothing is drawn there.
 */
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static CSDemo.Tests.Forms;

namespace CSDemo.Tests
{
	/// <summary>Demo2's Edit and Format menus on a selection made with the mouse.</summary>
	public class DesignerTests
	{
		// Column 0 is 18 wide, the others 64; rows are 20 high; the border is one pixel.
		private static int RightEdge(int col) { return 18 + 64 * col; }
		/// <summary>
		/// RightEdge gives the x of the line right of a column and Middle the y halfway down a row:
		/// RightEdge(1) = 82 and Middle(2) = 51, a point on the line between columns 1 and 2 in row
		/// 2.
		/// </summary>
		private static int Middle(int row) { return 1 + 20 * row + 10; }
		/// <summary>
		/// Light gray is taken as the colour of an ordinary grid line; any other colour at a
		/// boundary pixel means a merge, border or fill covers it.
		/// </summary>
		private static readonly System.Func<Color, bool> GridLine = c => Is(c, 192, 192, 192);

		[Fact]
		public void MergeAndUnmerge()
		{
			using (frmDemo2 form = new frmDemo2())
			{
				Render(form);
				FlexCell.Grid grid = Grid(form);
				Enter(grid, 1, 1, "abc");
				Drag(grid, 1, 1, 2, 2);
				Menu(form, "mnuMerge");
				// Cells (1,1) to (2,2) are now one merged cell, so the line between columns 1 and
				// 2 in row 2 lies inside it and is not drawn; unmerging brings it back.
				Assert.False(GridLine(Render(form).GetPixel(RightEdge(1), Middle(2))));
				Menu(form, "mnuUnmerge");
				Assert.True(GridLine(Render(form).GetPixel(RightEdge(1), Middle(2))));
			}
		}

		[Fact]
		public void CutAndPasteMovesText()
		{
			using (frmDemo2 form = new frmDemo2())
			{
				Render(form);
				FlexCell.Grid grid = Grid(form);
				Enter(grid, 1, 1, "abc");
				Enter(grid, 1, 2, "42");
				Drag(grid, 1, 1, 1, 2);
				Menu(form, "mnuCut");
				Assert.Equal("", grid.Cell(1, 1).Text);
				// The paste starts at the clicked cell, so the two cut texts land in (4,3) and
				// (4,4).
				Click(grid, 4, 3);
				Menu(form, "mnuPaste");
				Assert.Equal("abc", grid.Cell(4, 3).Text);
				Assert.Equal("42", grid.Cell(4, 4).Text);
			}
		}

		[Fact]
		public void InsertAndDeleteRowShiftCells()
		{
			using (frmDemo2 form = new frmDemo2())
			{
				Render(form);
				FlexCell.Grid grid = Grid(form);
				Enter(grid, 2, 1, "x");
				Click(grid, 1, 1);
				// A row inserted at the selected row 1 pushes row 2 down to 3; deleting row 1
				// again brings it back, and a column inserted at column 1 moves it to column 2.
				Menu(form, "mnuInsertRow");
				Assert.Equal("x", grid.Cell(3, 1).Text);
				Menu(form, "mnuDeleteRow");
				Assert.Equal("x", grid.Cell(2, 1).Text);
				Click(grid, 2, 1);
				Menu(form, "mnuInsertCol");
				Assert.Equal("x", grid.Cell(2, 2).Text);
			}
		}

		[Fact]
		public void BorderAndAlignmentApplyToTheSelection()
		{
			using (frmDemo2 form = new frmDemo2())
			{
				Render(form);
				FlexCell.Grid grid = Grid(form);
				Drag(grid, 2, 2, 3, 3);
				Menu(form, "mnuBorder_All");
				Enter(grid, 1, 1, "abc");
				Menu(form, "mnuAlign_RightCenter");
				Bitmap bitmap = Render(form);
				// Black on the line inside the range and on its right edge, but gray at column 4,
				// shows the borders stayed within columns 2 and 3.
				Assert.True(Is(bitmap.GetPixel(RightEdge(2), Middle(2)), 0, 0, 0));
				Assert.True(Is(bitmap.GetPixel(RightEdge(3), Middle(3)), 0, 0, 0));
				Assert.True(GridLine(bitmap.GetPixel(RightEdge(4), Middle(3))));
				// Typing leaves (1,1) selected, so right alignment keeps its left part (x 22 to
				// 49) free of dark pixels and puts the text in the right part.
				Assert.Equal(0, Count(bitmap, new Rectangle(RightEdge(0) + 4, 25, 28, 12), Dark));
				Assert.True(Count(bitmap, new Rectangle(RightEdge(0) + 34, 25, 26, 12), Dark) > 10);
			}
		}

		[Fact]
		public void GridPropertiesDialogChangesTheGrid()
		{
			using (frmDemo2 form = new frmDemo2())
			{
				Render(form);
				FlexCell.Grid grid = Grid(form);
				object shown = null;
				// Menu blocks while the modal dialog runs, but a Windows Forms timer still ticks
				// on that thread's message loop; the tick finds the dialog, records the object its
				// property grid shows, sets GridColor to red as the grid's editor would, and
				// closes the dialog so Menu returns.
				Timer timer = new Timer { Interval = 50 };
				timer.Tick += (s, e) =>
				{
					Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is frmProperties);
					if (dialog == null) return;
					timer.Stop();
					shown = Field<PropertyGrid>(dialog, "propertyGrid1").SelectedObject;
					TypeDescriptor.GetProperties(shown)["GridColor"].SetValue(shown, Color.Red);
					dialog.Close();
				};
				timer.Start();
				Menu(form, "mnuGridProperties");
				Assert.Same(grid, shown);
				Assert.True(Is(Render(form).GetPixel(RightEdge(5), Middle(5)), 255, 0, 0));
			}
		}
	}
}
