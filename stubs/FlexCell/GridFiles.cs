// Stand-in for the FlexCell grid control that the demo forms use: its own file format (.flx, a
// plain XML of the sheet), XML, CSV, Excel (SpreadsheetML 2003), HTML and PDF output.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

namespace FlexCell
{
	public partial class Grid
	{
		/// <summary>The given path, or the one the user picks in a dialog; null when cancelled.</summary>
		private static string ChoosePath(string path, bool save, string filter)
		{
			if (!string.IsNullOrEmpty(path)) return path;
			using (FileDialog dialog = save ? (FileDialog)new SaveFileDialog() : new OpenFileDialog())
			{
				dialog.Filter = filter;
				return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
			}
		}

		/// <summary>Back to an empty sheet of the default size.</summary>
		public void NewFile()
		{
			CloseEditor();
			DataSource = null;
			rows.Clear(); cols.Clear(); merges.Clear(); charts.Clear();
			sortCol = -1; topRow = 1; leftCol = 1;
			activeRow = activeCol = selRow = selCol = 1;
			Rows = 50;
			Cols = 10;
			Redraw();
		}

		#region The .flx format
		private static string ColorText(Color c) { return c.IsEmpty ? null : ColorTranslator.ToHtml(c); }
		private static Color ColorOf(string text) { return text == null ? Color.Empty : ColorTranslator.FromHtml(text); }

		private XDocument ToXml()
		{
			XElement sheet = new XElement("Grid", new XAttribute("Rows", rows.Count), new XAttribute("Cols", cols.Count),
				new XAttribute("FixedRows", FixedRows), new XAttribute("DefaultRowHeight", DefaultRowHeight));
			for (int c = 0; c < cols.Count; c++)
				sheet.Add(new XElement("Column", new XAttribute("Index", c), new XAttribute("Width", cols[c].Width), new XAttribute("Visible", cols[c].Visible)));
			for (int r = 0; r < rows.Count; r++)
				if (rows[r].Height >= 0 || !rows[r].Visible)
					sheet.Add(new XElement("Row", new XAttribute("Index", r), new XAttribute("Height", RowHeight(r)), new XAttribute("Visible", rows[r].Visible)));
			for (int r = 0; r < rows.Count; r++)
				for (int c = 0; c < cols.Count; c++)
				{
					CellData d = rows[r].Cells[c];
					if (d == null) continue;
					var cell = new XElement("Cell", new XAttribute("Row", r), new XAttribute("Col", c));
					Action<string, object> add = (name, value) => { if (value != null) cell.Add(new XAttribute(name, value)); };
					add("Text", d.Text.Length > 0 ? d.Text : null);
					add("Font", d.Font == null ? null : new FontConverter().ConvertToInvariantString(d.Font));
					add("FontBold", d.FontBold ? (object)true : null);
					add("ForeColor", ColorText(d.ForeColor));
					add("BackColor", ColorText(d.BackColor));
					add("Alignment", d.Alignment);
					add("CellType", d.CellType);
					add("Mask", d.Mask);
					add("Locked", d.Locked);
					add("WrapText", d.WrapText ? (object)true : null);
					add("Printable", d.Printable ? null : (object)false);
					add("Comment", d.Comment.Length > 0 ? d.Comment : null);
					foreach (var edge in new[] { ("Left", d.Left), ("Top", d.Top), ("Right", d.Right), ("Bottom", d.Bottom), ("DiagonalUp", d.DiagonalUp), ("DiagonalDown", d.DiagonalDown) })
						add(edge.Item1, edge.Item2 == LineStyleEnum.None ? null : (object)edge.Item2);
					sheet.Add(cell);
				}
			foreach (Rectangle m in merges)
				sheet.Add(new XElement("Merge", new XAttribute("FirstRow", m.Top), new XAttribute("FirstCol", m.Left), new XAttribute("LastRow", m.Bottom - 1), new XAttribute("LastCol", m.Right - 1)));
			return new XDocument(sheet);
		}

		private void FromXml(XDocument document)
		{
			XElement sheet = document.Root;
			if (sheet == null || sheet.Name != "Grid") throw new InvalidDataException("Not a grid file.");
			NewFile();
			Func<XElement, string, int> number = (e, name) => int.Parse((string)e.Attribute(name), CultureInfo.InvariantCulture);
			Func<XElement, string, string> text = (e, name) => (string)e.Attribute(name);
			Rows = number(sheet, "Rows");
			Cols = number(sheet, "Cols");
			FixedRows = number(sheet, "FixedRows");
			DefaultRowHeight = number(sheet, "DefaultRowHeight");
			foreach (XElement e in sheet.Elements("Column"))
			{
				ColumnData col = cols[number(e, "Index")];
				col.Width = number(e, "Width");
				col.Visible = (bool)e.Attribute("Visible");
			}
			foreach (XElement e in sheet.Elements("Row"))
			{
				RowData row = rows[number(e, "Index")];
				row.Height = number(e, "Height");
				row.Visible = (bool)e.Attribute("Visible");
			}
			foreach (XElement e in sheet.Elements("Cell"))
			{
				CellData d = GetData(number(e, "Row"), number(e, "Col"));
				d.Text = text(e, "Text") ?? "";
				if (text(e, "Font") != null) d.Font = (Font)new FontConverter().ConvertFromInvariantString(text(e, "Font"));
				d.FontBold = text(e, "FontBold") != null;
				d.ForeColor = ColorOf(text(e, "ForeColor"));
				d.BackColor = ColorOf(text(e, "BackColor"));
				if (text(e, "Alignment") != null) d.Alignment = (AlignmentEnum)Enum.Parse(typeof(AlignmentEnum), text(e, "Alignment"));
				if (text(e, "CellType") != null) d.CellType = (CellTypeEnum)Enum.Parse(typeof(CellTypeEnum), text(e, "CellType"));
				if (text(e, "Mask") != null) d.Mask = (MaskEnum)Enum.Parse(typeof(MaskEnum), text(e, "Mask"));
				if (text(e, "Locked") != null) d.Locked = (bool)e.Attribute("Locked");
				d.WrapText = text(e, "WrapText") != null;
				d.Printable = text(e, "Printable") == null;
				d.Comment = text(e, "Comment") ?? "";
				Func<string, LineStyleEnum> edge = name => text(e, name) == null ? LineStyleEnum.None : (LineStyleEnum)Enum.Parse(typeof(LineStyleEnum), text(e, name));
				d.Left = edge("Left"); d.Top = edge("Top"); d.Right = edge("Right"); d.Bottom = edge("Bottom");
				d.DiagonalUp = edge("DiagonalUp"); d.DiagonalDown = edge("DiagonalDown");
			}
			foreach (XElement e in sheet.Elements("Merge"))
				AddMerge(number(e, "FirstRow"), number(e, "FirstCol"), number(e, "LastRow"), number(e, "LastCol"));
			Redraw();
		}

		private const string FlxFilter = "FlexCell 文件 (*.flx)|*.flx|所有文件 (*.*)|*.*";
		private const string XmlFilter = "XML 文件 (*.xml)|*.xml|所有文件 (*.*)|*.*";

		public bool SaveFile(string path) { return Guarded(ChoosePath(path, true, FlxFilter), p => ToXml().Save(p)); }
		public bool ExportToXML(string path) { return Guarded(ChoosePath(path, true, XmlFilter), p => ToXml().Save(p)); }
		public bool OpenFile(string path) { return Load(ChoosePath(path, false, FlxFilter)); }
		public bool LoadFromXML(string path) { return Load(ChoosePath(path, false, XmlFilter)); }

		private bool Load(string path) { return Guarded(path, p => FromXml(XDocument.Load(p))); }

		/// <summary>Reads or writes the file: one that can't be read, isn't a grid sheet or can't be written says why
		/// in a message box and gives false, as does a cancelled dialog (no path).</summary>
		private static bool Guarded(string path, Action<string> work)
		{
			if (path == null) return false;
			try
			{
				work(path);
				return true;
			}
			catch (Exception ex) when (ex is IOException || ex is InvalidDataException || ex is UnauthorizedAccessException || ex is System.Xml.XmlException
				|| ex is FormatException || ex is ArgumentException || ex is NotSupportedException || ex is OverflowException)
			{
				MessageBox.Show(path + "\n" + ex.Message, "FlexCell", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}
		#endregion

		#region CSV, Excel and HTML
		/// <summary>The rows and columns that go out: the fixed row and column only when asked for, hidden ones never.</summary>
		private IEnumerable<int> OutRows(bool withFixedRow) { return Enumerable.Range(withFixedRow ? 0 : FixedRows, Math.Max(0, rows.Count - (withFixedRow ? 0 : FixedRows))).Where(r => rows[r].Visible); }
		private IEnumerable<int> OutCols(bool withFixedCol) { return Enumerable.Range(withFixedCol ? 0 : 1, Math.Max(0, cols.Count - (withFixedCol ? 0 : 1))).Where(c => cols[c].Visible); }

		public bool ExportToCSV(string path, bool withFixedRow, bool withFixedCol)
		{
			return Guarded(ChoosePath(path, true, "CSV 文件 (*.csv)|*.csv"), p =>
			{
				var lines = OutRows(withFixedRow).Select(r => string.Join(",", OutCols(withFixedCol).Select(c =>
				{
					string text = DisplayText(r, c);
					return text.IndexOfAny(new[] { ',', '"', '\n', '\r' }) >= 0 ? "\"" + text.Replace("\"", "\"\"") + "\"" : text;
				})));
				File.WriteAllText(p, string.Join("\r\n", lines) + "\r\n", new UTF8Encoding(true));
			});
		}

		public bool ExportToExcel(string path, bool withFixedRow, bool withFixedCol)
		{
			return Guarded(ChoosePath(path, true, "Excel 文件 (*.xls)|*.xls"), p =>
			{
				XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";
				List<int> outRows = OutRows(withFixedRow).ToList(), outCols = OutCols(withFixedCol).ToList();
				var table = new XElement(ss + "Table");
				foreach (int c in outCols) table.Add(new XElement(ss + "Column", new XAttribute(ss + "Width", cols[c].Width * 0.75)));
				foreach (int r in outRows)
				{
					var row = new XElement(ss + "Row", new XAttribute(ss + "Height", RowHeight(r) * 0.75));
					for (int i = 0; i < outCols.Count; i++)
					{
						int c = outCols[i];
						Rectangle merge = MergeOf(r, c);
						if (merge.Top != r || merge.Left != c) continue;
						string text = DisplayText(r, c);
						var cell = new XElement(ss + "Cell", new XAttribute(ss + "Index", i + 1),
							new XElement(ss + "Data", new XAttribute(ss + "Type", IsNumber(text) ? "Number" : "String"), text));
						if (merge.Width > 1) cell.Add(new XAttribute(ss + "MergeAcross", outCols.Count(x => x > c && x < merge.Right)));
						if (merge.Height > 1) cell.Add(new XAttribute(ss + "MergeDown", outRows.Count(x => x > r && x < merge.Bottom)));
						row.Add(cell);
					}
					table.Add(row);
				}
				var book = new XDocument(new XProcessingInstruction("mso-application", "progid=\"Excel.Sheet\""),
					new XElement(ss + "Workbook", new XAttribute(XNamespace.Xmlns + "ss", ss.NamespaceName),
						new XElement(ss + "Worksheet", new XAttribute(ss + "Name", "Sheet1"), table)));
				book.Save(p);
			});
		}

		public bool ExportToHTML(string path)
		{
			return Guarded(ChoosePath(path, true, "HTML 文件 (*.htm;*.html)|*.htm;*.html"), p =>
			{
				var html = new StringBuilder("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"></head><body>\n<table border=\"1\" cellspacing=\"0\" style=\"border-collapse:collapse\">\n");
				foreach (int r in OutRows(true))
				{
					html.Append("<tr style=\"height:").Append(RowHeight(r)).Append("px\">");
					foreach (int c in OutCols(false))
					{
						Rectangle merge = MergeOf(r, c);
						if (merge.Top != r || merge.Left != c) continue;
						Font font = CellFont(r, c);
						html.Append("<td");
						if (merge.Width > 1) html.Append(" colspan=\"").Append(merge.Width).Append('"');
						if (merge.Height > 1) html.Append(" rowspan=\"").Append(merge.Height).Append('"');
						html.Append(" style=\"width:").Append(cols[c].Width).Append("px;background-color:").Append(ColorTranslator.ToHtml(CellBackColor(r, c)))
							.Append(";color:").Append(ColorTranslator.ToHtml(CellForeColor(r, c))).Append(font.Bold ? ";font-weight:bold" : "").Append("\">")
							.Append(DisplayText(r, c).Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;")).Append("</td>");
					}
					html.Append("</tr>\n");
				}
				File.WriteAllText(p, html.Append("</table>\n</body></html>\n").ToString(), Encoding.UTF8);
			});
		}
		#endregion

		#region PDF
		/// <summary>The printed pages, each as an image, in a small PDF titled PageSetup.DocumentName.</summary>
		public bool ExportToPDF(string path)
		{
			return Guarded(ChoosePath(path, true, "PDF 文件 (*.pdf)|*.pdf"), p =>
			{
				List<Bitmap> pages = RenderPages(150);
				try { WritePdf(p, pages, PageSetup.DocumentName); }
				finally { pages.ForEach(page => page.Dispose()); }
			});
		}

		private static void WritePdf(string path, List<Bitmap> pages, string title)
		{
			using (var stream = new FileStream(path, FileMode.Create))
			{
				var offsets = new List<long>();
				Action<string> write = text => { byte[] bytes = Encoding.ASCII.GetBytes(text); stream.Write(bytes, 0, bytes.Length); };
				Action<int, string, byte[]> obj = (number, body, data) =>
				{
					while (offsets.Count < number) offsets.Add(0);
					offsets[number - 1] = stream.Position;
					write(number + " 0 obj\n" + body);
					if (data != null) { write("\nstream\n"); stream.Write(data, 0, data.Length); write("\nendstream"); }
					write("\nendobj\n");
				};
				write("%PDF-1.4\n");
				int n = pages.Count;
				string kids = string.Join(" ", Enumerable.Range(0, n).Select(i => (4 + 3 * i) + " 0 R"));
				obj(1, "<< /Type /Catalog /Pages 2 0 R >>", null);
				obj(2, "<< /Type /Pages /Kids [" + kids + "] /Count " + n + " >>", null);
				string hex = string.Concat(Encoding.BigEndianUnicode.GetPreamble().Concat(Encoding.BigEndianUnicode.GetBytes(title ?? "")).Select(b => b.ToString("X2")));
				obj(3, "<< /Title <" + hex + "> /Producer (FlexCell grid stand-in) >>", null);
				for (int i = 0; i < n; i++)
				{
					Bitmap page = pages[i];
					byte[] jpeg;
					using (var memory = new MemoryStream()) { page.Save(memory, ImageFormat.Jpeg); jpeg = memory.ToArray(); }
					// A4 in points, turned with the page; the image fills it.
					string box = page.Width > page.Height ? "842 595" : "595 842";
					string content = "q " + box.Replace(" ", " 0 0 ") + " 0 0 cm /Im0 Do Q";
					obj(4 + 3 * i, "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + box + "] /Resources << /XObject << /Im0 " + (5 + 3 * i) + " 0 R >> >> /Contents " + (6 + 3 * i) + " 0 R >>", null);
					obj(5 + 3 * i, "<< /Type /XObject /Subtype /Image /Width " + page.Width + " /Height " + page.Height + " /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /DCTDecode /Length " + jpeg.Length + " >>", jpeg);
					obj(6 + 3 * i, "<< /Length " + content.Length + " >>", Encoding.ASCII.GetBytes(content));
				}
				long xref = stream.Position;
				write("xref\n0 " + (offsets.Count + 1) + "\n0000000000 65535 f \n");
				foreach (long offset in offsets) write(offset.ToString("D10") + " 00000 n \n");
				write("trailer\n<< /Size " + (offsets.Count + 1) + " /Root 1 0 R /Info 3 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
			}
		}
		#endregion
	}
}
