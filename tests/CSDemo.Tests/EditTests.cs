using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static CSDemo.Tests.Forms;

namespace CSDemo.Tests
{
	/// <summary>The editing jobs, driven through the grid's mouse, key and editor path.</summary>
	public class EditTests
	{
		[Fact]
		public void TableDesignerSetsTheTypesLengthAndRefusesADuplicateName()
		{
			// Disposed without ever being shown, so Load never set the icons.
			new frmDemo4().Dispose();
			using (frmDemo4 form = new frmDemo4())
			{
				Render(form);
				FlexCell.Grid grid = Grid(form);
				Enter(grid, 1, 2, "int");
				Assert.Equal("int", grid.Cell(1, 2).Text);
				Assert.Equal("4", grid.Cell(1, 3).Text);
				Assert.Equal("0", grid.Cell(1, 4).Text);

				// The type list by keys: from int, Up picks image; the closed list holds the keyboard no more.
				Click(grid, 1, 2);
				Key(grid, Keys.F2);
				LoopKey(grid, Keys.Up);
				LoopKey(grid, Keys.Return);
				Assert.Equal("image", grid.Cell(1, 2).Text);
				Assert.Equal("16", grid.Cell(1, 3).Text);
				Assert.Null(KeyboardCapture());

				Click(grid, 3, 1);
				Type(grid, "supplierNAME");
				var messages = Answer("OK", () => Click(grid, 3, 2));
				Assert.Equal(new[] { "列 'supplierNAME' 已经存在。" }, messages);
				Assert.Equal(3, grid.ActiveCell.Row);
				Assert.Equal(1, grid.ActiveCell.Col);
				Type(grid, "Addr");
				Key(grid, Keys.Return);

				// The length column takes digits only; a letter is dropped and the form says so.
				Click(grid, 2, 3);
				messages = Answer("OK", () => Type(grid, "7x"));
				Assert.Equal(new[] { "长度只能输入数字。" }, messages);
				Assert.True(Editor(grid).Focused, "the editor has the keyboard back after the form's message");
				Key(grid, Keys.Return);
				Assert.Equal("7", grid.Cell(2, 3).Text);
				// Refused as the first key, before any editor opens: the grid takes the keyboard back.
				Click(grid, 10, 1);
				Assert.Equal(new[] { "列名只能输入字母和数字。" }, Answer("OK", () => Type(grid, "-")));
				Assert.True(grid.Focused, "the grid has the keyboard back after the form's message");
			}
		}

		[Fact]
		public void SortingDemoRecomputesAmountAndTotalsAfterAQuantityEdit()
		{
			using (frmDemo7 form = new frmDemo7())
			{
				Render(form);
				FlexCell.Grid grid = Grid(form);
				Assert.Equal("itGrid", grid.Cell(3, 1).Text);   // sorted by amount at load
				Enter(grid, 3, 4, "10");
				Assert.Equal("5790", grid.Cell(3, 5).Text);
				Assert.Equal("32", grid.Cell(10, 4).Text);
				Assert.Equal("14749", grid.Cell(10, 5).Text);
			}
		}

		[Fact]
		public void PropertySheetListsARowsChoicesAndCollapsesAGroup()
		{
			using (frmDemo3 form = new frmDemo3())
			{
				Render(form);
				FlexCell.Grid grid = Grid(form);
				Click(grid, 4, 3);
				Key(grid, Keys.F2);
				Assert.Equal(new[] { "0 - None", "1 - Fixed Single", "2 - Sizable", "3 - Fixed Dialog", "4 - Fixed ToolWindow", "5 - Sizable ToolWindow" },
					grid.ComboBox(0).Items);
				Click(grid, 2, 3);
				Key(grid, Keys.F2);
				Assert.Equal(new[] { "0 - Flat", "1 - 3D" }, grid.ComboBox(0).Items);

				Click(grid, 1, 1);
				Assert.Equal("Image1", grid.Cell(1, 1).ImageKey);
				Assert.False(grid.Row(2).Visible);
				Assert.False(grid.Row(9).Visible);
				Assert.True(grid.Row(10).Visible);
				Click(grid, 1, 1);
				Assert.True(grid.Row(9).Visible);
			}
		}

		[Fact]
		public void CellTypesComboPicksFromTheDropDownGridAndAddsFiveThousandRows()
		{
			// Disposed without ever being shown, so Load never set the header icons.
			new frmDemo1().Dispose();
			using (frmDemo1 form = new frmDemo1())
			{
				Render(form);
				FlexCell.Grid grid = Grid(form), list = Grid(form, "dropdownGrid");
				Assert.Equal(16, list.Rows);   // the 15 demos, and no new-row line in a list that is locked for picking
				Click(grid, 1, 2, 8);
				Assert.True(Field<ToolStripDropDown>(form, "dropDown").Visible);
				Click(list, 4, 1);
				Assert.Equal("4", grid.Cell(1, 2).Text);
				Assert.Null(KeyboardCapture());
				// By keys: Down moves the drop-down grid from its first row, Return runs the form's own pick.
				Click(grid, 2, 2, 8);
				LoopKey(grid, Keys.Down);
				LoopKey(grid, Keys.Return);
				Assert.Equal("2", grid.Cell(2, 2).Text);
				Assert.False(Field<ToolStripDropDown>(form, "dropDown").Visible);
				Bitmap bitmap = Render(form);
				Rectangle cell = new Rectangle(101, 21, 99, 19);
				var darkColumns = Enumerable.Range(cell.Left, cell.Width).Where(x => Count(bitmap, new Rectangle(x, cell.Top, 1, cell.Height), Dark) > 0).ToList();
				Assert.True(darkColumns.Last() - darkColumns.First() > 20, "the cell shows the name Demo4, not the stored 4");

				// The button column writes the chosen file's path; its text stays within its own cell.
				string path = typeof(frmDemo1).Assembly.Location + ".config";
				AnswerFile(path, () => Click(grid, 1, 5));
				Assert.Equal(path, grid.Cell(1, 5).Text);
				Point calendar = CellPoint(grid, 1, 4);
				Assert.Equal(0, Count(Render(form), new Rectangle(calendar.X - 40, calendar.Y - 8, 80, 16), Dark));

				var watch = System.Diagnostics.Stopwatch.StartNew();
				var messages = Answer("OK", () => Call(form, "mnuAddData_Click", form, System.EventArgs.Empty));
				Assert.True(watch.Elapsed.TotalSeconds < 10);
				Assert.Equal(new[] { "添加完成。" }, messages);
				Assert.Equal(5001, grid.Rows);
				Assert.Equal("Row 5000", grid.Cell(5000, 1).Text);
			}
		}

		[Fact]
		public void DragAndDropMovesRowsBetweenGridAndListButNotOntoItself()
		{
			using (frmDemo13 form = new frmDemo13())
			{
				Render(form);
				FlexCell.Grid grid = Grid(form);
				ListView listView = Field<ListView>(form, "listView1");
				System.Func<object, DragEventArgs> drop = item => new DragEventArgs(new DataObject(item), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move);

				Call(listView, "OnDragDrop", drop(new DraggedItem(grid, 2)));
				Assert.Equal(5, grid.Rows);
				Assert.Equal("3", grid.Cell(2, 2).Text);
				Assert.Equal(new[] { "FlexCell", "2" }, listView.Items[5].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));

				Call(grid, "OnDragDrop", drop(new DraggedItem(listView.Items[0])));
				Assert.Equal(6, grid.Rows);
				Assert.Equal("ListView", grid.Cell(5, 1).Text);
				Assert.Equal("1", grid.Cell(5, 2).Text);
				Assert.Equal(5, listView.Items.Count);

				Call(grid, "OnDragDrop", drop(new DraggedItem(grid, 1)));
				Assert.Equal(6, grid.Rows);
			}
		}

		[Fact]
		public void LedgerRedrawsAnEditedAmountAndItsMaskKeepsTwoDecimals()
		{
			using (frmDemo16 form = new frmDemo16())
			{
				Render(form);
				FlexCell.Grid grid = Grid(form);
				Enter(grid, 2, 4, "1234.567");
				Assert.Equal("1234.56", grid.Cell(2, 4).Text);
				Bitmap bitmap = Render(form);
				int left = 1 + 20 + 80 + 80 + 125, slot = 15, top = 1 + 2 * 30;
				// 123456 cents: six digits, in slots 6 to 11.
				Assert.True(Count(bitmap, new Rectangle(left + 6 * slot + 1, top + 2, slot - 3, 26), Dark) > 3);
				Assert.Equal(0, Count(bitmap, new Rectangle(left + 5 * slot + 1, top + 2, slot - 3, 26), Dark));
			}
		}
	}
}
