using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CSDemo.Tests
{
	public class MainTests
	{
		[Fact]
		public void EveryDemoOpensFromTheMainWindowWithWhatItsLoadWrote()
		{
			// One line of the list each: a cell and the text that form's Load (or constructor) wrote
			// there; Demo2's Load writes no cell, only turns the row numbers on.
			var expected = new (int Row, int Col, string Text)[] {
				(0, 2, "ComboBox"), (-1, 0, "True"), (1, 2, "Appearance"), (1, 1, "SupplierCode"),
				(3, 2, "198"), (13, 1, "Grid"), (2, 1, "Spread V6.0"), (100, 1, "Row 100"),
				(1, 2, "Chai"), (1, 2, "1234567890128"), (5, 1, "FlexCell"), (3, 4, "100800") };
			using (frmMain main = new frmMain())
			{
				main.Show();
				Assert.Equal(expected.Length, main.lstDemos.Items.Count);
				for (int i = 0; i < expected.Length; i++)
				{
					string seen = null;
					Form shown = null;
					Timer timer = new Timer { Interval = 50 };
					timer.Tick += (s, e) =>
					{
						timer.Stop();
						shown = Application.OpenForms.Cast<Form>().Last(f => f.Owner == main);
						FlexCell.Grid grid = Forms.Grid(shown);
						seen = expected[i].Row < 0 ? grid.DisplayRowNumber.ToString() : grid.Cell(expected[i].Row, expected[i].Col).Text;
						shown.Close();
					};
					main.lstDemos.SelectedIndex = i;
					timer.Start();
					Forms.Call(main, "OpenDemo");
					Assert.NotSame(main, shown);
					Assert.Equal(expected[i].Text, seen);
				}
			}
		}
	}
}
