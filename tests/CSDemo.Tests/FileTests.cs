/*
 * Drives Demo2's File menu with the Forms helpers: AnswerFile gives the next file dialog a path
 * (null cancels it) and Answer presses a button on the message boxes shown and returns their
 * texts. SheetWithData builds a small sheet with text, a merge and a coloured cell, and the tests
 * save, reopen and export it to uniquely named temp files, which they delete afterwards.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;
using static CSDemo.Tests.Forms;

namespace CSDemo.Tests
{
	/// <summary>Demo2's File menu, its dialogs answered with paths the test chose.</summary>
	public class FileTests
	{
		private static string TempPath(string extension)
		{
			// A GUID in format N is 32 hex digits with no dashes, so each call gives a fresh file
			// name.
			return Path.Combine(Path.GetTempPath(), "csdemo-" + System.Guid.NewGuid().ToString("N") + extension);
		}

		private static frmDemo2 SheetWithData()
		{
			frmDemo2 form = new frmDemo2();
			Render(form);
			FlexCell.Grid grid = Grid(form);
			// Rows 1 to 3 hold a header with non-ASCII text and two data rows; row 4's first two
			// cells are merged, and the click leaves (2,1) alone selected, so only it turns gold.
			foreach (var (row, col, text) in new[] { (1, 1, "名称"), (1, 2, "数量"), (2, 1, "Apple"), (2, 2, "12"), (3, 1, "Pear"), (3, 2, "7") })
				Enter(grid, row, col, text);
			Drag(grid, 4, 1, 4, 2);
			Menu(form, "mnuMerge");
			Click(grid, 2, 1);
			grid.Selection.BackColor = System.Drawing.Color.Gold;
			return form;
		}

		[Fact]
		public void SaveThenOpenRoundTripsTextMergesAndColour()
		{
			string path = TempPath(".flx");
			using (frmDemo2 form = SheetWithData())
			{
				// Saving reports exactly one message, the success text.
				var messages = Answer("OK", () => AnswerFile(path, () => Menu(form, "mnuSave")));
				Assert.Equal(new[] { "保存成功。" }, messages);
				Menu(form, "mnuNew");
				FlexCell.Grid grid = Grid(form);
				Assert.Equal("", grid.Cell(2, 1).Text);
				// The cancelled open leaves the new, empty sheet as it was.
				AnswerFile(null, () => Menu(form, "mnuOpen"));
				Assert.Equal("", grid.Cell(2, 1).Text);
				AnswerFile(path, () => Menu(form, "mnuOpen"));
				Assert.Equal("Apple", grid.Cell(2, 1).Text);
				Assert.Equal("12", grid.Cell(2, 2).Text);
				// Colours are compared as ARGB values, since Color equality also compares whether
				// a colour is a named one.
				Assert.Equal(System.Drawing.Color.Gold.ToArgb(), grid.Cell(2, 1).BackColor.ToArgb());
				Assert.False(GridLineAt(form, 4));   // the merge came back
				Assert.True(GridLineAt(form, 3));

				// A file that isn't a grid sheet, isn't XML or can't be written is refused with a message; the sheet stays.
				string notGrid = TempPath(".xml"), notXml = TempPath(".xml");
				File.WriteAllText(notGrid, "<root/>");
				File.WriteAllText(notXml, "not xml");
				Assert.Contains("Not a grid file.", Answer("OK", () => AnswerFile(notGrid, () => Menu(form, "mnuLoadFromXML"))).Single());
				Assert.Single(Answer("OK", () => AnswerFile(notXml, () => Menu(form, "mnuLoadFromXML"))));
				// Files can't be created under /proc on Linux, so this save fails and gives one
				// message that isn't the success text.
				Assert.DoesNotContain("保存成功。", Answer("OK", () => AnswerFile("/proc/csdemo.flx", () => Menu(form, "mnuSave"))).Single());
				Assert.Equal("Apple", grid.Cell(2, 1).Text);
				File.Delete(notGrid);
				File.Delete(notXml);
			}
			File.Delete(path);
		}

		/// <summary>
		/// Samples the line between columns 1 and 2 halfway down the given row; gray means the row
		/// is not merged there.
		/// </summary>
		private static bool GridLineAt(Form form, int row) { return Is(Render(form).GetPixel(18 + 64, 1 + 20 * row + 10), 192, 192, 192); }

		[Fact]
		public void EachExportWritesTheCells()
		{
			using (frmDemo2 form = SheetWithData())
			{
				foreach (var (item, extension) in new[] { ("mnuExportToExcel", ".xls"), ("mnuExportToCSV", ".csv"), ("mnuExportToHTML", ".html"), ("mnuExportToXML", ".xml"), ("mnuExportToPDF", ".pdf") })
				{
					string path = TempPath(extension);
					Assert.Equal(new[] { "输出成功。" }, Answer("OK", () => AnswerFile(path, () => Menu(form, item))));
					byte[] bytes = File.ReadAllBytes(path);
					string text = Encoding.UTF8.GetString(bytes);
					if (extension == ".pdf")
					{
						// Pages are counted by the text /Type /Page followed by a space, which
						// leaves out the /Type /Pages tree node.
						Assert.StartsWith("%PDF", text);
						// 50 rows of 20 pixels need two A4 pages between the default margins.
						Assert.Equal(2, text.Split(new[] { "/Type /Page " }, System.StringSplitOptions.None).Length - 1);
					}
					else
					{
						Assert.Contains("Apple", text);
						Assert.Contains("名称", text);
					}
					// CSV joins row 3's cells with a comma, and HTML writes row 4's merge as a
					// two-column span.
					if (extension == ".csv") Assert.Contains("Pear,7", text);
					if (extension == ".html") Assert.Contains("colspan=\"2\"", text);
					File.Delete(path);
				}
			}
		}

		[Fact]
		public void SampleFilesShippedBesideTheExeLoad()
		{
			// The sample items open StartupPath\Sample.*, which under the test host is the host's
			// own folder; the files the build ships beside CSDemo.exe are opened from there instead.
			string folder = Path.GetDirectoryName(typeof(frmDemo2).Assembly.Location);
			using (frmDemo2 form = new frmDemo2())
			{
				Render(form);
				FlexCell.Grid grid = Grid(form);
				Assert.True(grid.OpenFile(Path.Combine(folder, "Sample.flx")));
				Assert.Equal("季度销售表", grid.Cell(1, 1).Text);
				// Each load replaces the title in (1,1), so the second text shows the XML file was
				// read.
				Assert.True(grid.LoadFromXML(Path.Combine(folder, "Sample.xml")));
				Assert.Equal("季度销售表 (XML)", grid.Cell(1, 1).Text);
			}
		}
	}
}
