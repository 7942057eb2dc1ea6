// Stand-in for the FlexCell grid control that the demo forms use: the printed pages (report
// titles above the grid, page by page), print preview, print and page setup.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace FlexCell
{
	public partial class Grid
	{
		private bool printing;

		private static int Pixels(float centimetres) { return (int)Math.Round(centimetres / 2.54 * 96); }

		/// <summary>The rows and columns of each page: columns across in bands, rows down within each band.</summary>
		private List<KeyValuePair<List<int>, List<int>>> Paginate(Size area, int titlesHeight, out List<int> headerRows)
		{
			int lastRow = PageSetup.PrintRows > 0 ? Math.Min(PageSetup.PrintRows, rows.Count - 1) : rows.Count - 1;
			int lastCol = PageSetup.PrintColumns > 0 ? Math.Min(PageSetup.PrintColumns, cols.Count - 1) : cols.Count - 1;
			headerRows = PageSetup.PrintFixedRow ? Enumerable.Range(0, FixedRows).Where(r => rows[r].Visible).ToList() : new List<int>();
			int headerHeight = headerRows.Sum(r => RowHeight(r));
			var bodyRows = Enumerable.Range(FixedRows, Math.Max(0, lastRow - FixedRows + 1)).Where(RowShown).ToList();
			var printCols = Enumerable.Range(1, Math.Max(0, lastCol)).Where(c => cols[c].Visible).ToList();
			var colBands = Bands(printCols, c => cols[c].Width, area.Width);
			var rowBands = Bands(bodyRows, r => RowHeight(r), area.Height - titlesHeight - headerHeight);
			var pages = new List<KeyValuePair<List<int>, List<int>>>();
			foreach (var colBand in colBands)
				foreach (var rowBand in rowBands)
					pages.Add(new KeyValuePair<List<int>, List<int>>(rowBand, colBand));
			return pages;
		}

		private static List<List<int>> Bands(List<int> items, Func<int, int> size, int room)
		{
			var bands = new List<List<int>> { new List<int>() };
			int used = 0;
			foreach (int item in items)
			{
				if (bands.Last().Count > 0 && used + size(item) > room) { bands.Add(new List<int>()); used = 0; }
				bands.Last().Add(item);
				used += size(item);
			}
			return bands;
		}

		private int TitlesHeight()
		{
			int height = 0;
			foreach (ReportTitle title in ReportTitles.Titles.Where(t => t.Visible))
				height += TitleHeight(title);
			return height;
		}

		private int TitleHeight(ReportTitle title)
		{
			Image image;
			int imageHeight = title.ImageKey.Length > 0 && Images.Images.TryGetValue(title.ImageKey, out image) ? image.Height : 0;
			int textHeight = title.Text.Length > 0 ? (title.Font ?? defaultFont).Height : 0;
			return Math.Max(imageHeight, textHeight) + 4 + title.Spacing;
		}

		/// <summary>Every printed page as a bitmap at the given resolution: the report titles, then the grid's part.</summary>
		internal List<Bitmap> RenderPages(float dpi)
		{
			CommitEdit();
			// Pages are always laid out on A4 in this stub, whatever paper the printer or the page
			// setup dialog picks, and each page image is then stretched to the sheet's bounds;
			// FlexCell lays its pages out on the chosen paper.
			Size paper = PageSetup.Landscape ? new Size(1123, 794) : new Size(794, 1123);   // A4 at 96 dpi
			Rectangle margins = Rectangle.FromLTRB(Pixels(PageSetup.LeftMargin), Pixels(PageSetup.TopMargin),
				paper.Width - Pixels(PageSetup.RightMargin), paper.Height - Pixels(PageSetup.BottomMargin));
			List<int> headerRows;
			var pages = Paginate(margins.Size, TitlesHeight(), out headerRows);
			var bitmaps = new List<Bitmap>();
			try
			{
				printing = true;
				for (int i = 0; i < pages.Count; i++)
				{
					Bitmap bitmap = new Bitmap((int)(paper.Width * dpi / 96), (int)(paper.Height * dpi / 96));
					bitmap.SetResolution(dpi, dpi);
					RenderPage(bitmap, dpi, margins, headerRows, pages[i].Key, pages[i].Value, i + 1, pages.Count);
					bitmaps.Add(bitmap);
				}
			}
			finally
			{
				printing = false;
				Redraw();
			}
			return bitmaps;
		}

		private void RenderPage(Bitmap bitmap, float dpi, Rectangle margins, List<int> headerRows, List<int> bodyRows, List<int> pageCols, int page, int count)
		{
			int gridWidth = pageCols.Sum(c => cols[c].Width);
			int left = PageSetup.CenterHorizontally ? margins.Left + Math.Max(0, (margins.Width - gridWidth) / 2) : margins.Left;
			bool ownerDraw = DrawMode == DrawModeEnum.OwnerDraw && OwnerDrawCell != null;
			using (Graphics g = Graphics.FromImage(bitmap))
			using (Graphics dcGraphics = ownerDraw ? Graphics.FromImage(bitmap) : null)
			{
				g.Clear(Color.White);
				g.ScaleTransform(dpi / 96, dpi / 96);
				int y = margins.Top;
				foreach (ReportTitle title in ReportTitles.Titles.Where(t => t.Visible))
				{
					Rectangle line = title.AlignTo == AlignToEnum.Header ? new Rectangle(left, y, gridWidth, TitleHeight(title)) : new Rectangle(margins.Left, y, margins.Width, TitleHeight(title));
					DrawTitle(g, title, line, page, count);
					y += line.Height;
				}
				// Every printed row and column gets a place, those off the page beyond its edges, so that a
				// merged cell (a chart) crossing a page break shows its part on each page.
				colX = new int[cols.Count]; colW = new int[cols.Count];
				rowY = new int[rows.Count]; rowH = new int[rows.Count];
				int x = left - Enumerable.Range(1, Math.Max(0, pageCols.FirstOrDefault() - 1)).Where(c => cols[c].Visible).Sum(c => cols[c].Width);
				for (int c = 1; c < cols.Count; c++)
					if (cols[c].Visible) { colX[c] = x; colW[c] = cols[c].Width; x += colW[c]; }
				int top = y;
				foreach (int r in headerRows) { rowY[r] = y; rowH[r] = RowHeight(r); y += rowH[r]; }
				int bodyTop = y, first = bodyRows.Count > 0 ? bodyRows.First() : rows.Count;
				y -= Enumerable.Range(FixedRows, Math.Max(0, first - FixedRows)).Where(RowShown).Sum(r => RowHeight(r));
				for (int r = FixedRows; r < rows.Count; r++)
					if (RowShown(r)) { rowY[r] = y; rowH[r] = RowHeight(r); y += rowH[r]; }
				int right = left + gridWidth, bottom = bodyTop + bodyRows.Sum(r => rowH[r]);
				if (ownerDraw) dcGraphics.ScaleTransform(dpi / 96, dpi / 96);
				IntPtr hdc = ownerDraw ? dcGraphics.GetHdc() : IntPtr.Zero;
				try
				{
					if (headerRows.Count > 0) PaintArea(g, hdc, headerRows.First(), headerRows.Last() + 1, pageCols.First(), pageCols.Last() + 1, Rectangle.FromLTRB(left, top, right, bodyTop));
					if (bodyRows.Count > 0) PaintArea(g, hdc, bodyRows.First(), bodyRows.Last() + 1, pageCols.First(), pageCols.Last() + 1, Rectangle.FromLTRB(left, bodyTop, right, bottom));
				}
				finally
				{
					if (ownerDraw) dcGraphics.ReleaseHdc(hdc);
				}
			}
		}

		/// <summary>A title's text split at '|' into left, centre and right parts, with &amp;D, &amp;P and &amp;N filled in, and its picture.</summary>
		private void DrawTitle(Graphics g, ReportTitle title, Rectangle line, int page, int count)
		{
			Image image;
			if (title.ImageKey.Length > 0 && Images.Images.TryGetValue(title.ImageKey, out image))
			{
				int x = title.Alignment == HorizontalAlignment.Center ? line.Left + (line.Width - image.Width) / 2
					: title.Alignment == HorizontalAlignment.Right ? line.Right - image.Width : line.Left;
				g.DrawImage(image, new Rectangle(x, line.Top, image.Width, image.Height));
			}
			if (title.Text.Length == 0) return;
			string text = title.Text.Replace("&D", DateTime.Today.ToShortDateString()).Replace("&P", page.ToString()).Replace("&N", count.ToString());
			string[] parts = text.Split('|');
			Font font = title.Font ?? defaultFont;
			if (parts.Length == 1)
			{
				AlignmentEnum alignment = title.Alignment == HorizontalAlignment.Center ? AlignmentEnum.CenterCenter
					: title.Alignment == HorizontalAlignment.Right ? AlignmentEnum.RightCenter : AlignmentEnum.LeftCenter;
				DrawText(g, parts[0], font, title.Color, line, alignment, false);
				return;
			}
			AlignmentEnum[] places = { AlignmentEnum.LeftCenter, AlignmentEnum.CenterCenter, AlignmentEnum.RightCenter };
			for (int i = 0; i < parts.Length && i < 3; i++)
				DrawText(g, parts[i], font, title.Color, line, places[i], false);
		}

		/// <summary>A document that prints the rendered pages, one per sheet.</summary>
		private PrintDocument Document()
		{
			PrintDocument document = new PrintDocument { DocumentName = PageSetup.DocumentName };
			document.DefaultPageSettings.Landscape = PageSetup.Landscape;
			List<Bitmap> pages = null;
			int next = 0;
			document.BeginPrint += (s, e) => { pages = RenderPages(150); next = 0; };
			document.PrintPage += (s, e) =>
			{
				// Mono sizes PageBounds from the paper alone, upright even for a landscape page.
				Rectangle bounds = e.PageBounds;
				if (e.PageSettings.Landscape && bounds.Height > bounds.Width) bounds = new Rectangle(bounds.X, bounds.Y, bounds.Height, bounds.Width);
				if (pages.Count > 0) e.Graphics.DrawImage(pages[next], bounds);
				next++;
				e.HasMorePages = next < pages.Count;
			};
			document.EndPrint += (s, e) => pages.ForEach(page => page.Dispose());
			return document;
		}

		public void PrintPreview()
		{
			using (PrintDocument document = Document())
			using (PrintPreviewDialog dialog = new PrintPreviewDialog { Document = document, Width = 800, Height = 700 })
			{
				// Mono's preview sizes each page from the paper alone: a landscape preview gets the paper turned.
				PageSettings settings = document.DefaultPageSettings;
				if (settings.Landscape)
				{
					settings.PaperSize = new PaperSize(settings.PaperSize.PaperName, settings.PaperSize.Height, settings.PaperSize.Width);
					settings.Landscape = false;
				}
				// Mono's preview only writes "do print here" for its toolbar's print button: it prints as Print does.
				ToolBar bar = dialog.Controls.OfType<ToolBar>().FirstOrDefault();
				if (bar != null) bar.ButtonClick += (s, e) => { if (e.Button == bar.Buttons[0]) Print(); };
				dialog.ShowDialog(FindForm());
			}
		}

		public void Print()
		{
			using (PrintDocument document = Document()) document.Print();
		}

		/// <summary>The page setup dialog on the current settings; its choices go back into PageSetup.</summary>
		public void ShowPageSetupDialog()
		{
			using (PrintDocument document = Document())
			using (PageSetupDialog dialog = new PageSetupDialog { Document = document, EnableMetric = true })
			{
				PageSettings settings = document.DefaultPageSettings;
				Func<float, int> hundredths = cm => (int)Math.Round(cm / 2.54 * 100);
				settings.Margins = new Margins(hundredths(PageSetup.LeftMargin), hundredths(PageSetup.RightMargin), hundredths(PageSetup.TopMargin), hundredths(PageSetup.BottomMargin));
				if (dialog.ShowDialog(FindForm()) != DialogResult.OK) return;
				Func<int, float> centimetres = h => (float)Math.Round(h * 2.54 / 100, 2);
				PageSetup.LeftMargin = centimetres(settings.Margins.Left);
				PageSetup.RightMargin = centimetres(settings.Margins.Right);
				PageSetup.TopMargin = centimetres(settings.Margins.Top);
				PageSetup.BottomMargin = centimetres(settings.Margins.Bottom);
				PageSetup.Landscape = settings.Landscape;
			}
		}
	}
}
