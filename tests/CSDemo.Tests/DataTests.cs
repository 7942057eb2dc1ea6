using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static CSDemo.Tests.Forms;

namespace CSDemo.Tests
{
	/// <summary>Sorting and the bound grid, through the forms' menus and the grid's input.</summary>
	public class DataTests
	{
		/// <summary>Picks a line of the list the grid dropped, as a click on it does.</summary>
		private static void Pick(FlexCell.Grid grid, string line)
		{
			ListBox list = Field<ListBox>(grid, "dropList");
			list.SelectedIndex = list.Items.IndexOf(line);
			LoopKey(grid, Keys.Return);
		}

		[Fact]
		public void BoundProductsFilterSortDeleteAddAndVerify()
		{
			using (frmDemo10 form = new frmDemo10())
			{
				Render(form);
				FlexCell.Grid grid = Grid(form);
				DataTable products = Field<DataTable>(form, "productTable");
				Assert.Equal("0", grid.Cell(1, 3).Text);
				Assert.Equal(42, grid.Rows);   // the 40 products and the new-row line, as the form's menu is ticked

				// The filter lists the category names the cells show, and keeps the matching rows and the new-row line.
				Click(grid, 0, 3, 7);
				Pick(grid, "Seafood");
				var shown = Enumerable.Range(1, grid.Rows - 1).Where(r => grid.Row(r).Visible).ToList();
				Assert.Equal(new[] { 10, 13, 18, 22, 28, 29, 31, 32, 36, 41 }, shown);
				Click(grid, 0, 3, 7);
				Pick(grid, "(All)");

				// Tab in the editor commits and moves on: 77 in the ID, Zed in the name beside it.
				Click(grid, 2, 1);
				Assert.Equal(new[] { "[产品编号] 列只能输入数字。" }, Answer("OK", () => Type(grid, "a")));
				Assert.True(grid.Focused, "the grid has the keyboard back after the form's message");
				Type(grid, "77");
				LoopKey(Editor(grid), Keys.Tab);
				Assert.Empty(Answer("OK", () => Type(grid, "Zed")));   // not into the ID's editor, whose mask refuses it
				Key(grid, Keys.Return);
				Assert.Equal("77", grid.Cell(2, 1).Text);
				Assert.Equal("Zed", grid.Cell(2, 2).Text);

				Menu(form, "mnuAllowUserSort");
				Click(grid, 0, 2);
				Assert.Equal("Alice Mutton", grid.Cell(1, 2).Text);
				// Descending, the new-row line stays last, and what is typed there becomes a product.
				Click(grid, 0, 2);
				Assert.Equal("Zed", grid.Cell(1, 2).Text);
				grid.Cell(41, 1).SetFocus();
				Type(grid, "99");
				Key(grid, Keys.Return);
				Assert.Equal(99, products.Rows[40]["Product ID"]);
				Menu(form, "mnuRemoveSort");
				Assert.Equal("Chai", grid.Cell(1, 2).Text);
				Assert.Equal("99", grid.Cell(41, 1).Text);
				Assert.Equal("", grid.Cell(42, 1).Text);
				grid.TopRow = 1;

				Click(grid, 2, 2);
				Assert.Equal(new[] { "您确定要删除选中的行？" }, Answer("No", () => Menu(form, "mnuDeleteRows")));
				Assert.Equal(41, products.Rows.Count);
				Answer("Yes", () => Menu(form, "mnuDeleteRows"));
				Assert.Equal(40, products.Rows.Count);
				Assert.Equal("Aniseed Syrup", grid.Cell(2, 2).Text);

				// 添加新行 makes the added row the active one, which takes what is typed; not yet ended, it can be deleted.
				int rowsBefore = grid.Rows;
				Menu(form, "mnuAddNew");
				Assert.Equal(rowsBefore + 1, grid.Rows);
				Assert.Equal(grid.Rows - 2, grid.ActiveCell.Row);
				Type(grid, "Widget");
				Key(grid, Keys.Return);
				Assert.Equal("Widget", grid.Cell(grid.Rows - 2, 2).Text);
				Answer("Yes", () => Menu(form, "mnuDeleteRows"));
				Assert.Equal(rowsBefore, grid.Rows);
				Menu(form, "mnuAddNew");
				grid.EndCurrentEdit();
				Assert.Equal(41, products.Rows.Count);
				grid.Cell(2, 2).SetFocus();
				grid.TopRow = 1;

				Menu(form, "mnuVerifyData");
				Click(grid, 3, 2);
				Key(grid, Keys.F2);
				Editor(grid).Text = "";
				Key(grid, Keys.Return);
				Assert.Equal(System.DBNull.Value, products.Rows[2]["Product Name"]);
				Assert.Equal(new[] { "[产品名称] 不能为空，请重新输入。" }, Answer("OK", () => Click(grid, 5, 2)));
				Assert.Equal(3, grid.ActiveCell.Row);
			}
		}

		[Fact]
		public void SortingDemoHeaderClickSortsAndKeepsTheTotalsLast()
		{
			using (frmDemo7 form = new frmDemo7())
			{
				Render(form);
				FlexCell.Grid grid = Grid(form);
				Click(grid, 1, 3);
				Assert.Equal(new[] { "159", "291", "320", "341", "389", "389", "579", "592" }, Enumerable.Range(2, 8).Select(r => grid.Cell(r, 3).Text));
				Assert.Equal("合计：", grid.Cell(10, 3).Text);
				Click(grid, 1, 3);
				Assert.Equal("592", grid.Cell(2, 3).Text);
				Assert.Equal("10696", grid.Cell(10, 5).Text);
			}
		}
	}
}
