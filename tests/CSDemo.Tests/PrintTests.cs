using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static CSDemo.Tests.Forms;

namespace CSDemo.Tests
{
	/// <summary>The printed pages, taken from the preview the forms' own menu items open; the stand-in printer.</summary>
	public class PrintTests
	{
		/// <summary>Runs a form's print-preview item, acts on its dialog once it shows, and closes it.</summary>
		private static void OnPreview(Form form, string item, Action<PrintPreviewDialog> act)
		{
			Render(form);
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				PrintPreviewDialog dialog = Application.OpenForms.OfType<PrintPreviewDialog>().FirstOrDefault();
				if (dialog == null) return;
				timer.Stop();
				act(dialog);
				dialog.Close();
			};
			timer.Start();
			Call(form, item, form, EventArgs.Empty);
		}

		/// <summary>Runs a form's print-preview item and returns the pages its dialog's document prints.</summary>
		private static Bitmap[] PreviewPages(Form form, string item)
		{
			Bitmap[] pages = null;
			OnPreview(form, item, dialog =>
			{
				PreviewPrintController controller = new PreviewPrintController();
				dialog.Document.PrintController = controller;
				dialog.Document.Print();
				pages = controller.GetPreviewPageInfo().Select(p => new Bitmap(p.Image)).ToArray();
			});
			return pages;
		}

		private static bool Blank(Bitmap page, Rectangle area) { return Count(page, area, c => c.R < 250 || c.G < 250 || c.B < 250) == 0; }

		[Fact]
		public void ReportTitlesNumberThePagesOfTheHundredRows()
		{
			using (frmDemo9 form = new frmDemo9())
			{
				Bitmap[] pages = PreviewPages(form, "mnuPrintPreview_Click");
				Assert.Equal(3, pages.Length);
				// The title line: the date on the left is the same on every page, "Page p of 3" on the right is not.
				float s = pages[0].Width / 827f;   // A4 in hundredths of an inch
				Func<int, int, int, int, Rectangle> at = (x, y, w, h) => new Rectangle((int)(x * s), (int)(y * s), (int)(w * s), (int)(h * s));
				Rectangle date = at(110, 142, 110, 18), number = at(640, 142, 75, 18);
				Assert.False(Blank(pages[0], number));
				Assert.Equal(Count(pages[0], date, Dark), Count(pages[1], date, Dark));
				Assert.NotEqual(Enumerable.Range(number.Left, number.Width).Select(x => Count(pages[0], new Rectangle(x, number.Top, 1, number.Height), Dark)),
					Enumerable.Range(number.Left, number.Width).Select(x => Count(pages[1], new Rectangle(x, number.Top, 1, number.Height), Dark)));
			}
		}

		[Fact]
		public void ChartsPageStopsAtRow37AndColumn7()
		{
			using (frmDemo5 form = new frmDemo5())
			{
				Bitmap[] pages = PreviewPages(form, "mnuPrintPreview_Click");
				Assert.Single(pages);
				Bitmap page = pages[0];
				float scale = page.Width / 794f;   // A4 at 96 dpi
				int top = (int)(2 / 2.54 * 96 * scale), gridWidth = (int)(7 * 75 * scale), left = (page.Width - gridWidth) / 2;
				int bottom = top + (int)((36 + 36 * 20) * scale);   // row 1 is 36 high, rows 2 to 37 20 each
				Assert.False(Blank(page, new Rectangle(left, bottom - (int)(12 * scale), gridWidth, (int)(10 * scale))));
				Assert.True(Blank(page, new Rectangle(left, bottom + (int)(4 * scale), gridWidth, (int)(60 * scale))));
				Assert.True(Blank(page, new Rectangle(left + gridWidth + (int)(4 * scale), top, (int)(40 * scale), bottom - top)));
			}
		}

		[Fact]
		public void ChartsPrintLandscapeAndAcrossAColumnBreak()
		{
			using (frmDemo5 form = new frmDemo5())
			{
				FlexCell.Grid grid = Grid(form);
				Render(form);
				var landscape = typeof(FlexCell.PageSetup).GetProperty("Landscape", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
				landscape.SetValue(grid.PageSetup, true);   // as the page setup dialog writes it back
				Bitmap page = PreviewPages(form, "mnuPrintPreview_Click")[0];
				Assert.True(page.Width > page.Height);
				float scale = page.Width / 1123f;   // A4 across at 96 dpi
				int top = (int)(2 / 2.54 * 96 * scale), gridWidth = (int)(7 * 75 * scale), left = (page.Width - gridWidth) / 2;
				Assert.False(Blank(page, new Rectangle(left + gridWidth - (int)(20 * scale), top + (int)(40 * scale), (int)(15 * scale), (int)(30 * scale))));
				Assert.True(Blank(page, new Rectangle(left + gridWidth + (int)(4 * scale), top, (int)(40 * scale), (int)(200 * scale))));

				// Two columns a page: the pie, merged over columns 1 to 7, shows its middle on the page of columns 3 and 4.
				landscape.SetValue(grid.PageSetup, false);
				grid.PageSetup.RightMargin = 15;
				Bitmap[] pages = PreviewPages(form, "mnuPrintPreview_Click");
				scale = pages[1].Width / 794f;
				Assert.False(Blank(pages[1], new Rectangle(0, top + (int)(150 * scale), pages[1].Width, (int)(100 * scale))));
			}
		}

		[Fact]
		public void PictureTablesLeftBorderIsOnThePage()
		{
			using (frmDemo6 form = new frmDemo6())
			{
				Bitmap page = PreviewPages(form, "mnuPrintPreview_Click")[0];
				// The picture and the table both start in column 1: the leftmost ink is the table's left border, a line down its rows.
				int left = Enumerable.Range(0, page.Width).First(x => !Blank(page, new Rectangle(x, 0, 1, page.Height)));
				float scale = page.Width / 794f;   // A4 at 96 dpi
				Assert.True(Count(page, new Rectangle(left, 0, 3, page.Height), Dark) > 11 * 20 * scale * 0.8, "the table's left border is printed down rows 12 to 22");
			}
		}

		/// <summary>Runs the action and waits for the stand-in printer to write its job.</summary>
		private static bool Printed(Action action)
		{
			string output = Path.Combine(Environment.GetEnvironmentVariable("PRINTER_OUT") ?? "/tmp/standin-printer", "job.out");
			File.Delete(output);
			action();
			for (int i = 0; i < 100 && !File.Exists(output); i++) System.Threading.Thread.Sleep(100);
			return File.Exists(output);
		}

		[Fact]
		public void DesignerPrintSendsAJobToThePrinter()
		{
			using (frmDemo2 form = new frmDemo2())
			{
				Render(form);
				Assert.True(Printed(() => Assert.Empty(Answer("OK", () => Call(form, "mnuPrint_Click", form, EventArgs.Empty)))), "the stand-in printer wrote the job");
			}
		}

		[Fact]
		public void ChartsPrintFromThePreviewsPrintButton()
		{
			using (frmDemo5 form = new frmDemo5())
			{
				Assert.True(Printed(() => OnPreview(form, "mnuPrintPreview_Click", dialog =>
				{
					ToolBar bar = dialog.Controls.OfType<ToolBar>().First();
					Call(bar, "OnButtonClick", new ToolBarButtonClickEventArgs(bar.Buttons[0]));
				})), "the preview's print button sent the job");
			}
		}
	}
}
