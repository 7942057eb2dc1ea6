// Stand-in for the FlexCell grid control that the demo forms use: layout, scrolling and painting.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;

namespace FlexCell
{
	public partial class Grid
	{
		private int leftCol = 1;
		private int[] colX = new int[0], colW = new int[0], rowY = new int[0], rowH = new int[0];
		private int fixedWidth, fixedHeight, frozenTop, viewWidth, viewHeight, border;
		private const int ScrollBarSize = 16;
		private Rectangle vBar, hBar;
		private int dragOffset = -1;
		private bool dragVertical;
		private Bitmap buffer;
		private Form commentWindow;

		#region Layout
		/// <summary>Places every row and column for the current scroll position and size.</summary>
		private void ComputeLayout()
		{
			border = BorderStyle == BorderStyleEnum.None ? 0 : BorderStyle == BorderStyleEnum.Light3D ? 2 : 1;
			int rowsHeight = 0, colsWidth = 0;
			foreach (RowData row in rows) rowsHeight += row.Visible && !row.Filtered ? (row.Height < 0 ? DefaultRowHeight : row.Height) : 0;
			foreach (ColumnData col in cols) colsWidth += col.Visible ? col.Width : 0;
			bool vertical = (ScrollBars == ScrollBarsEnum.Vertical || ScrollBars == ScrollBarsEnum.Both) && rowsHeight > ClientSize.Height - 2 * border;
			bool horizontal = (ScrollBars == ScrollBarsEnum.Horizontal || ScrollBars == ScrollBarsEnum.Both)
				&& colsWidth > ClientSize.Width - 2 * border - (vertical ? ScrollBarSize : 0);
			viewWidth = ClientSize.Width - border - (vertical ? ScrollBarSize : 0);
			viewHeight = ClientSize.Height - border - (horizontal ? ScrollBarSize : 0);
			vBar = vertical ? new Rectangle(viewWidth, border, ScrollBarSize, viewHeight - border) : Rectangle.Empty;
			hBar = horizontal ? new Rectangle(border, viewHeight, viewWidth - border, ScrollBarSize) : Rectangle.Empty;
			int n = cols.Count;
			colX = new int[n]; colW = new int[n];
			int lastVisible = -1, total = border;
			for (int c = 0; c < n; c++)
			{
				colW[c] = cols[c].Visible ? cols[c].Width : 0;
				if (colW[c] > 0) lastVisible = c;
				total += colW[c];
			}
			if (ExtendLastCol && lastVisible >= 0 && total < viewWidth) colW[lastVisible] += viewWidth - total;
			fixedWidth = border + colW[0];
			int x = fixedWidth;
			for (int c = 1; c < Math.Min(leftCol, n); c++) x -= colW[c];
			colX[0] = border;
			for (int c = 1; c < n; c++) { colX[c] = x; x += colW[c]; }

			int m = rows.Count, frozen = Math.Min(FrozenBottomRows, Math.Max(0, m - FixedRows));
			rowY = new int[m]; rowH = new int[m];
			int y = border;
			for (int r = 0; r < m; r++) rowH[r] = RowShown(r) ? RowHeight(r) : 0;
			for (int r = 0; r < Math.Min(FixedRows, m); r++) { rowY[r] = y; y += rowH[r]; }
			fixedHeight = y;
			for (int r = FixedRows; r < TopRow && r < m - frozen; r++) y -= rowH[r];
			for (int r = FixedRows; r < m - frozen; r++) { rowY[r] = y; y += rowH[r]; }
			int frozenHeight = 0;
			for (int r = m - frozen; r < m; r++) frozenHeight += rowH[r];
			frozenTop = Math.Max(fixedHeight, Math.Min(viewHeight - frozenHeight, y));
			y = frozenTop;
			for (int r = m - frozen; r < m; r++) { rowY[r] = y; y += rowH[r]; }
		}

		private int FirstScrollRow => FixedRows;
		private int EndScrollRow => rows.Count - Math.Min(FrozenBottomRows, Math.Max(0, rows.Count - FixedRows));

		private Rectangle CellRect(int row, int col) { return new Rectangle(colX[col], rowY[row], colW[col], rowH[row]); }

		/// <summary>The cell under a point of the client area, or false outside the cells.</summary>
		internal bool HitTest(Point p, out int row, out int col)
		{
			ComputeLayout();
			row = col = -1;
			for (int r = 0; r < rows.Count && row < 0; r++)
			{
				if (rowH[r] == 0 || p.Y < rowY[r] || p.Y >= rowY[r] + rowH[r]) continue;
				bool scrolling = r >= FirstScrollRow && r < EndScrollRow;
				if (scrolling && (p.Y < fixedHeight || p.Y >= frozenTop)) continue;
				row = r;
			}
			for (int c = 0; c < cols.Count && col < 0; c++)
			{
				if (colW[c] == 0 || p.X < colX[c] || p.X >= colX[c] + colW[c]) continue;
				if (c > 0 && p.X < fixedWidth) continue;
				col = c;
			}
			if (p.X >= viewWidth || p.Y >= viewHeight) row = col = -1;
			return row >= 0 && col >= 0;
		}
		#endregion

		#region Scrolling
		// The scroll bars are drawn by the grid itself, in BackColorScrollBar.
		private int ScrollRowCount => MaxTopRow() - FirstScrollRow + 1;

		/// <summary>The last TopRow that still fills the view down to the last scrolling row.</summary>
		private int MaxTopRow()
		{
			ComputeLayout();
			int available = viewHeight - fixedHeight, end = EndScrollRow;
			for (int r = end; r < rows.Count; r++) available -= rowH[r];
			int top = end;
			while (top > FirstScrollRow && available - rowH[top - 1] >= 0) available -= rowH[--top];
			return Math.Max(FirstScrollRow, Math.Min(top, end - 1));
		}

		/// <summary>The thumb of a bar: its track between the two arrow buttons, split by position.</summary>
		private Rectangle Thumb(bool vertical)
		{
			Rectangle bar = vertical ? vBar : hBar;
			int count = vertical ? ScrollRowCount : Math.Max(1, cols.Count - 1);
			int position = vertical ? TopRow - FirstScrollRow : leftCol - 1;
			int track = (vertical ? bar.Height : bar.Width) - 2 * ScrollBarSize;
			int size = Math.Max(8, track / Math.Max(1, count / 8 + 1));
			int offset = count <= 1 ? 0 : (track - size) * position / (count - 1);
			return vertical ? new Rectangle(bar.X, bar.Y + ScrollBarSize + offset, ScrollBarSize, size)
				: new Rectangle(bar.X + ScrollBarSize + offset, bar.Y, size, ScrollBarSize);
		}

		private void PaintScrollBar(Graphics g, bool vertical)
		{
			Rectangle bar = vertical ? vBar : hBar;
			if (bar.IsEmpty) return;
			using (SolidBrush brush = new SolidBrush(BackColorScrollBar)) g.FillRectangle(brush, bar);
			Rectangle first = new Rectangle(bar.Location, new Size(ScrollBarSize, ScrollBarSize));
			Rectangle last = vertical ? new Rectangle(bar.X, bar.Bottom - ScrollBarSize, ScrollBarSize, ScrollBarSize)
				: new Rectangle(bar.Right - ScrollBarSize, bar.Y, ScrollBarSize, ScrollBarSize);
			ControlPaint.DrawScrollButton(g, first, vertical ? ScrollButton.Up : ScrollButton.Left, ButtonState.Flat);
			ControlPaint.DrawScrollButton(g, last, vertical ? ScrollButton.Down : ScrollButton.Right, ButtonState.Flat);
			Rectangle thumb = Thumb(vertical);
			g.FillRectangle(SystemBrushes.Control, thumb);
			g.DrawRectangle(SystemPens.ControlDark, thumb.X, thumb.Y, thumb.Width - 1, thumb.Height - 1);
		}

		/// <summary>A click on a bar: the arrows move by one, the track by a page, the thumb starts a drag.</summary>
		private bool ScrollBarMouseDown(Point p)
		{
			bool vertical = vBar.Contains(p);
			if (!vertical && !hBar.Contains(p)) return false;
			Rectangle bar = vertical ? vBar : hBar, thumb = Thumb(vertical);
			int along = vertical ? p.Y - bar.Y : p.X - bar.X, length = vertical ? bar.Height : bar.Width;
			int page = vertical ? Math.Max(1, (frozenTop - fixedHeight) / Math.Max(1, DefaultRowHeight)) : 1;
			int step = along < ScrollBarSize ? -1 : along >= length - ScrollBarSize ? 1 : 0;
			if (thumb.Contains(p)) { dragOffset = vertical ? p.Y - thumb.Y : p.X - thumb.X; dragVertical = vertical; return true; }
			if (step == 0) step = (vertical ? p.Y < thumb.Y : p.X < thumb.X) ? -page : page;
			ScrollBy(vertical, step);
			return true;
		}

		private void ScrollBy(bool vertical, int step)
		{
			if (vertical) TopRow += step;
			else { leftCol = Math.Max(1, Math.Min(cols.Count - 1, leftCol + step)); Redraw(); }
		}

		private void ScrollBarDrag(Point p)
		{
			Rectangle bar = dragVertical ? vBar : hBar, thumb = Thumb(dragVertical);
			int track = (dragVertical ? bar.Height : bar.Width) - 2 * ScrollBarSize - (dragVertical ? thumb.Height : thumb.Width);
			int along = (dragVertical ? p.Y - bar.Y : p.X - bar.X) - ScrollBarSize - dragOffset;
			int count = dragVertical ? ScrollRowCount : Math.Max(1, cols.Count - 1);
			int position = track <= 0 ? 0 : (int)Math.Round((double)Math.Max(0, Math.Min(track, along)) * (count - 1) / track);
			if (dragVertical) TopRow = FirstScrollRow + position;
			else { leftCol = 1 + position; Redraw(); }
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			TopRow -= Math.Sign(e.Delta) * MouseWheelSpeed;
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			Redraw();
		}
		#endregion

		#region Painting
		protected override void OnPaintBackground(PaintEventArgs e) { }

		protected override void OnPaint(PaintEventArgs e)
		{
			if (autoRedraw || buffer == null)
			{
				Size size = new Size(Math.Max(1, ClientSize.Width), Math.Max(1, ClientSize.Height));
				if (buffer == null || buffer.Size != size)
				{
					buffer?.Dispose();
					buffer = new Bitmap(size.Width, size.Height);
				}
				Render(buffer);
			}
			e.Graphics.DrawImageUnscaled(buffer, 0, 0);
		}

		/// <summary>Draws the whole visible grid into the bitmap.</summary>
		private void Render(Bitmap target)
		{
			ComputeLayout();
			bool ownerDraw = DrawMode == DrawModeEnum.OwnerDraw && OwnerDrawCell != null;
			using (Graphics g = Graphics.FromImage(target))
			using (Graphics dcGraphics = ownerDraw ? Graphics.FromImage(target) : null)
			{
				// Owner-draw handlers get a device context on a second Graphics of the same
				// bitmap, so the Graphics they are handed stays free to draw on while it is out.
				IntPtr hdc = ownerDraw ? dcGraphics.GetHdc() : IntPtr.Zero;
				try
				{
					g.Clear(BackColorBkg);
					int scrollEnd = EndScrollRow, cEnd = cols.Count;
					Rectangle body = Rectangle.FromLTRB(fixedWidth, fixedHeight, viewWidth, frozenTop);
					PaintArea(g, hdc, FirstScrollRow, scrollEnd, 1, cEnd, body);
					PaintArea(g, hdc, 0, FixedRows, 1, cEnd, Rectangle.FromLTRB(fixedWidth, border, viewWidth, fixedHeight));
					PaintArea(g, hdc, scrollEnd, rows.Count, 1, cEnd, Rectangle.FromLTRB(fixedWidth, frozenTop, viewWidth, viewHeight));
					PaintArea(g, hdc, FirstScrollRow, scrollEnd, 0, 1, Rectangle.FromLTRB(border, fixedHeight, fixedWidth, frozenTop));
					PaintArea(g, hdc, scrollEnd, rows.Count, 0, 1, Rectangle.FromLTRB(border, frozenTop, fixedWidth, viewHeight));
					PaintArea(g, hdc, 0, FixedRows, 0, 1, Rectangle.FromLTRB(border, border, fixedWidth, fixedHeight));
				}
				finally
				{
					if (ownerDraw) dcGraphics.ReleaseHdc(hdc);
				}
				PaintFocus(g);
				PaintScrollBar(g, true);
				PaintScrollBar(g, false);
				if (BorderStyle == BorderStyleEnum.FixedSingle)
					using (Pen pen = new Pen(BorderColor)) g.DrawRectangle(pen, 0, 0, target.Width - 1, target.Height - 1);
				else if (BorderStyle == BorderStyleEnum.Light3D)
					ControlPaint.DrawBorder3D(g, new Rectangle(Point.Empty, target.Size), Border3DStyle.SunkenOuter);
			}
		}

		/// <summary>Paints the cells of rows [r1, r2) and columns [c1, c2) clipped to one area.</summary>
		private void PaintArea(Graphics g, IntPtr hdc, int r1, int r2, int c1, int c2, Rectangle clip)
		{
			if (clip.Width <= 0 || clip.Height <= 0) return;
			g.SetClip(clip);
			var shown = new List<Point>();
			for (int r = r1; r < r2; r++)
			{
				if (rowH[r] == 0 || rowY[r] >= clip.Bottom || rowY[r] + rowH[r] <= clip.Top) continue;
				for (int c = c1; c < c2; c++)
				{
					if (colW[c] == 0 || colX[c] >= clip.Right || colX[c] + colW[c] <= clip.Left) continue;
					shown.Add(new Point(c, r));
				}
			}
			var painted = new HashSet<Rectangle>();
			var spills = new List<Action>();
			foreach (Point p in shown)
			{
				Rectangle merge = MergeOf(p.Y, p.X);
				if (!painted.Add(merge)) continue;
				Rectangle bounds = Rectangle.FromLTRB(colX[merge.Left], rowY[merge.Top],
					colX[merge.Right - 1] + colW[merge.Right - 1], rowY[merge.Bottom - 1] + rowH[merge.Bottom - 1]);
				PaintCell(g, hdc, merge.Top, merge.Left, bounds, spills);
			}
			foreach (Action spill in spills) spill();
			// A page is drawn scaled: a border on the area's left or top edge keeps its whole width there.
			if (printing) g.SetClip(Rectangle.FromLTRB(clip.Left - 1, clip.Top - 1, clip.Right, clip.Bottom));
			foreach (Point p in shown) PaintLines(g, p.Y, p.X, clip);
			g.ResetClip();
		}

		private bool IsFixed(int row, int col) { return row < FixedRows || col == 0; }

		/// <summary>A row that is neither hidden nor filtered out: it gets a place on screen and on paper.</summary>
		private bool RowShown(int row) { return rows[row].Visible && !rows[row].Filtered; }

		internal Rectangle SelectionBounds()
		{
			Rectangle sel = Rectangle.FromLTRB(Math.Min(selCol, activeCol), Math.Min(selRow, activeRow),
				Math.Max(selCol, activeCol) + 1, Math.Max(selRow, activeRow) + 1);
			if (SelectionMode != SelectionModeEnum.Free) sel = Rectangle.FromLTRB(1, sel.Top, cols.Count, sel.Bottom);
			return sel;
		}

		private Color BackgroundOf(int row, int col)
		{
			Rectangle sel = SelectionBounds();
			bool inSel = !printing && sel.Contains(col, row);
			if (IsFixed(row, col))
			{
				Color own = GetData(row, col, false)?.BackColor ?? Color.Empty;
				if (!own.IsEmpty) return own;
				bool header = (row < FixedRows && col > 0 && col >= sel.Left && col < sel.Right)
					|| (row >= FixedRows && col == 0 && row >= sel.Top && row < sel.Bottom);
				return header && !printing ? BackColorFixedSel : BackColorFixed;
			}
			if (inSel)
			{
				bool single = sel.Width * sel.Height == 1 || MergeOf(row, col).Size == sel.Size;
				if (row == activeRow && col == activeCol) { if (!single) return BackColorActiveCellSel; }
				else return BackColorSel;
			}
			Color color = GetData(row, col, false)?.BackColor ?? Color.Empty;
			if (!color.IsEmpty) return color;
			Color alternate = (row - FixedRows) % 2 == 0 ? BackColor1 : BackColor2;
			return alternate.IsEmpty ? BackColor : alternate;
		}

		private void PaintCell(Graphics g, IntPtr hdc, int row, int col, Rectangle bounds, List<Action> spills)
		{
			bool blank = printing && !(GetData(row, col, false)?.Printable ?? true);
			using (SolidBrush brush = new SolidBrush(blank ? Color.White : BackgroundOf(row, col)))
				g.FillRectangle(brush, bounds);
			if (blank) return;
			bool isFixed = IsFixed(row, col);
			if (isFixed && FixedRowColStyle != FixedRowColStyleEnum.Flat)
			{
				g.DrawLine(SystemPens.ControlLightLight, bounds.Left, bounds.Top, bounds.Right - 2, bounds.Top);
				g.DrawLine(SystemPens.ControlLightLight, bounds.Left, bounds.Top, bounds.Left, bounds.Bottom - 2);
			}
			if (DrawMode == DrawModeEnum.OwnerDraw && OwnerDrawCell != null)
			{
				var args = new OwnerDrawCellEventArgs(row, col, bounds, hdc, g);
				OwnerDrawCell(this, args);
				if (args.Handled) return;
			}
			Chart chart = Chart(row, col);
			if (chart != null) { DrawChart(g, chart, Rectangle.Inflate(bounds, -1, -1)); return; }
			if (row < FixedRows && col >= 1)
			{
				if (row == FixedRows - 1) PaintSortIndicator(g, col, bounds);
				if (row == 0 && AllowFilter) { PaintFilterButton(g, col, bounds); bounds.Width -= 14; }   // the text keeps clear of it
			}
			CellData data = GetData(row, col, false);
			string text = row < FixedRows || col == 0 ? data?.Text ?? "" : DisplayText(row, col);
			AlignmentEnum alignment = CellAlignment(row, col);
			if (!isFixed && PaintCellType(g, row, col, bounds, ref text)) return;
			Image image;
			if (data != null && data.ImageKey.Length > 0 && Images.Images.TryGetValue(data.ImageKey, out image))
				DrawImage(g, image, bounds, alignment);
			if (col == 0 && row >= FixedRows && text.Length == 0)
			{
				if (DisplayRowArrow && row == activeRow) DrawArrow(g, bounds, Brushes.Black);
				else if (DisplayRowNumber) text = row.ToString(CultureInfo.CurrentCulture);
				alignment = AlignmentEnum.CenterCenter;
			}
			if (row == 0 && col == 0 && text.Length == 0)
				DrawCornerArrow(g, bounds);
			if (data != null && data.Comment.Length > 0 && !printing)
				g.FillPolygon(Brushes.Red, new[] { new Point(bounds.Right - 7, bounds.Top), new Point(bounds.Right - 1, bounds.Top), new Point(bounds.Right - 1, bounds.Top + 6) });
			if (text.Length == 0) return;
			Font font = CellFont(row, col);
			Color fore = CellForeColor(row, col);
			if (alignment == AlignmentEnum.ExpandIntoAdjacents)
			{
				// Drawn after the other cells of the area, over the empty neighbours to the right.
				Rectangle spill = bounds;
				Rectangle merge = MergeOf(row, col);
				for (int c = merge.Right; c < cols.Count && (GetData(row, c, false)?.Text ?? "").Length == 0; c++)
					spill.Width += colW[c];
				spills.Add(() => DrawText(g, text, font, fore, spill, AlignmentEnum.LeftCenter, false));
				return;
			}
			if (CellType(row, col) == CellTypeEnum.HyperLink && font == defaultFont) font = new Font(font, font.Style | FontStyle.Underline);
			if (CellType(row, col) == CellTypeEnum.HyperLink && (data == null || data.ForeColor.IsEmpty)) fore = Color.Blue;
			DrawText(g, text, font, fore, bounds, alignment, data != null && data.WrapText);
		}

		/// <summary>The parts a cell type draws itself; true when nothing else is drawn. Buttons narrow the text's room.</summary>
		private bool PaintCellType(Graphics g, int row, int col, Rectangle bounds, ref string text)
		{
			Rectangle button = new Rectangle(bounds.Right - 17, bounds.Top + 1, 16, bounds.Height - 3);
			bool active = row == activeRow && col == activeCol;
			switch (CellType(row, col))
			{
				case CellTypeEnum.CheckBox:
					Rectangle box = new Rectangle(bounds.Left + (bounds.Width - 13) / 2, bounds.Top + (bounds.Height - 13) / 2, 13, 13);
					ControlPaint.DrawCheckBox(g, box, ButtonState.Flat | (IsChecked(row, col) ? ButtonState.Checked : ButtonState.Normal));
					return true;
				case CellTypeEnum.Button:
					ControlPaint.DrawButton(g, Rectangle.Inflate(new Rectangle(bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1), -1, -1), ButtonState.Normal);
					DrawText(g, text, CellFont(row, col), SystemColors.ControlText, bounds, AlignmentEnum.CenterCenter, false);
					return true;
				case CellTypeEnum.EllipsisButton:
					DrawText(g, text, CellFont(row, col), CellForeColor(row, col), new Rectangle(bounds.X, bounds.Y, bounds.Width - 17, bounds.Height), CellAlignment(row, col), false);
					g.FillRectangle(SystemBrushes.Control, button);
					ControlPaint.DrawButton(g, button, ButtonState.Normal);
					DrawText(g, "...", defaultFont, SystemColors.ControlText, button, AlignmentEnum.CenterCenter, false);
					return true;
				case CellTypeEnum.ComboBox:
				case CellTypeEnum.Calendar:
					if (active && !IsLocked(row, col)) ControlPaint.DrawComboButton(g, button, ButtonState.Flat);
					return false;
				case CellTypeEnum.Barcode:
				case CellTypeEnum.QRCode:
					return DrawSymbol(g, row, col, bounds, text);
			}
			return false;
		}

		internal static bool IsNumber(string text)
		{
			double value;
			return double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out value);
		}

		/// <summary>Horizontal (0 left, 1 centre, 2 right) and vertical (0 top, 1 centre, 2 bottom) place of an alignment.</summary>
		private static void Place(AlignmentEnum alignment, string text, out int horizontal, out int vertical)
		{
			switch (alignment)
			{
				case AlignmentEnum.Headings: horizontal = 1; vertical = 1; return;
				case AlignmentEnum.ExpandIntoAdjacents: horizontal = 0; vertical = 1; return;
			}
			int h = (int)alignment / 4, v = (int)alignment % 4;
			horizontal = h == 0 ? (IsNumber(text) ? 2 : 0) : h - 1;
			vertical = v == 0 ? 1 : v - 1;
		}

		internal void DrawText(Graphics g, string text, Font font, Color color, Rectangle bounds, AlignmentEnum alignment, bool wrap)
		{
			int horizontal, vertical;
			Place(alignment, text, out horizontal, out vertical);
			Rectangle inner = Rectangle.Inflate(bounds, -2, -1);
			using (Region clip = g.Clip)
			using (StringFormat format = new StringFormat(StringFormat.GenericTypographic))
			using (SolidBrush brush = new SolidBrush(color))
			{
				g.IntersectClip(bounds);   // libgdiplus does not clip centred text to its box
				format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
				format.Alignment = (StringAlignment)horizontal;
				format.LineAlignment = StringAlignment.Center;
				format.Trimming = StringTrimming.None;
				List<string> lines = wrap ? WrapLines(g, text, font, inner.Width) : new List<string>(text.Replace("\r", "").Split('\n'));
				int lineHeight = wrap && LineSpacing > 0 ? LineSpacing : font.Height;
				int height = lineHeight * lines.Count;
				int y = vertical == 0 ? inner.Top : vertical == 1 ? inner.Top + (inner.Height - height) / 2 : inner.Bottom - height;
				foreach (string line in lines)
				{
					// A box twice the font's height, centred on the line, leaves the glyphs room.
					g.DrawString(line, font, brush, new RectangleF(inner.Left, y + lineHeight / 2 - font.Height, inner.Width, 2 * font.Height), format);
					y += lineHeight;
				}
				g.Clip = clip;
			}
		}

		/// <summary>Breaks text into lines that fit the width, at spaces where it can, else between characters.</summary>
		private static List<string> WrapLines(Graphics g, string text, Font font, int width)
		{
			var lines = new List<string>();
			foreach (string paragraph in text.Replace("\r", "").Split('\n'))
			{
				string line = "";
				foreach (char ch in paragraph)
				{
					string longer = line + ch;
					if (line.Length > 0 && g.MeasureString(longer, font, PointF.Empty, StringFormat.GenericTypographic).Width > width)
					{
						int space = line.LastIndexOf(' ');
						if (space > 0 && ch != ' ' && line.Substring(0, space).Trim().Length > 0) { lines.Add(line.Substring(0, space)); line = line.Substring(space + 1) + ch; }
						else { lines.Add(line); line = ch == ' ' ? "" : ch.ToString(); }
					}
					else line = longer;
				}
				lines.Add(line);
			}
			return lines;
		}

		private static void DrawImage(Graphics g, Image image, Rectangle bounds, AlignmentEnum alignment)
		{
			Rectangle inner = new Rectangle(bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
			if (alignment <= AlignmentEnum.GeneralBottom)
			{
				g.DrawImage(image, inner);
				return;
			}
			Size size = image.Size;
			if (size.Width > inner.Width || size.Height > inner.Height)
			{
				double scale = Math.Min((double)inner.Width / size.Width, (double)inner.Height / size.Height);
				size = new Size((int)(size.Width * scale), (int)(size.Height * scale));
			}
			int horizontal, vertical;
			Place(alignment, "", out horizontal, out vertical);
			int x = inner.Left + (inner.Width - size.Width) * horizontal / 2;
			int y = inner.Top + (inner.Height - size.Height) * vertical / 2;
			g.DrawImage(image, new Rectangle(x, y, size.Width, size.Height));
		}

		private static void DrawArrow(Graphics g, Rectangle bounds, Brush brush)
		{
			int cx = bounds.Left + bounds.Width / 2, cy = bounds.Top + bounds.Height / 2;
			g.FillPolygon(brush, new[] { new Point(cx - 3, cy - 5), new Point(cx + 3, cy), new Point(cx - 3, cy + 5) });
		}

		private static void DrawCornerArrow(Graphics g, Rectangle bounds)
		{
			int size = Math.Min(10, Math.Min(bounds.Width, bounds.Height) - 4);
			if (size <= 2) return;
			int right = bounds.Right - 3, bottom = bounds.Bottom - 3;
			g.FillPolygon(Brushes.DimGray, new[] { new Point(right, bottom - size), new Point(right, bottom), new Point(right - size, bottom) });
		}

		/// <summary>Grid lines and the borders set on the cell, on its right and bottom (and left and top) edges.
		/// A left or top border on the painted area's edge goes just inside it.</summary>
		private void PaintLines(Graphics g, int row, int col, Rectangle clip)
		{
			Rectangle r = CellRect(row, col);
			Rectangle merge = MergeOf(row, col);
			bool lastInRow = col + 1 >= merge.Right, lastInCol = row + 1 >= merge.Bottom;
			bool isFixed = IsFixed(row, col);
			if (printing ? PageSetup.PrintGridLines : isFixed || !HideGridLines)
			{
				Color lineColor = isFixed ? (FixedRowColStyle == FixedRowColStyleEnum.Flat ? CellBorderColorFixed : SystemColors.ControlDark) : GridColor;
				using (Pen pen = new Pen(lineColor))
				{
					if (lastInRow) g.DrawLine(pen, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
					if (lastInCol) g.DrawLine(pen, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
				}
			}
			CellData d = GetData(row, col, false);
			if (d == null) return;
			int left = Math.Max(r.Left - 1, clip.Left), top = Math.Max(r.Top - 1, clip.Top);
			if (col == merge.Left) DrawBorder(g, d.Left, left, top, left, r.Bottom - 1, true);
			if (row == merge.Top) DrawBorder(g, d.Top, left, top, r.Right - 1, top, false);
			if (lastInRow) DrawBorder(g, d.Right, r.Right - 1, top, r.Right - 1, r.Bottom - 1, true);
			if (lastInCol) DrawBorder(g, d.Bottom, left, r.Bottom - 1, r.Right - 1, r.Bottom - 1, false);
			if (merge.Size == new Size(1, 1))
			{
				DrawBorder(g, d.DiagonalUp, r.Left, r.Bottom - 1, r.Right - 1, r.Top, false);
				DrawBorder(g, d.DiagonalDown, r.Left, r.Top, r.Right - 1, r.Bottom - 1, false);
			}
		}

		private void DrawBorder(Graphics g, LineStyleEnum style, int x1, int y1, int x2, int y2, bool vertical)
		{
			if (style == LineStyleEnum.None || style == LineStyleEnum.Transparent) return;
			Color color = style == LineStyleEnum.Light ? ControlPaint.Light(CellBorderColor) : CellBorderColor;
			using (Pen pen = new Pen(color))
			{
				g.DrawLine(pen, x1, y1, x2, y2);
				if (style == LineStyleEnum.Double)
				{
					if (vertical) g.DrawLine(pen, x1 + 1, y1, x2 + 1, y2);
					else g.DrawLine(pen, x1, y1 + 1, x2, y2 + 1);
				}
			}
		}

		private void PaintFocus(Graphics g)
		{
			if (!DisplayFocusRect || activeRow >= rowH.Length || activeCol >= colW.Length) return;
			if (ReadonlyFocusRect == FocusRectEnum.None && IsLocked(activeRow, activeCol)) return;
			Rectangle merge = MergeOf(activeRow, activeCol);
			Rectangle r = Rectangle.FromLTRB(colX[merge.Left], rowY[merge.Top],
				colX[merge.Right - 1] + colW[merge.Right - 1], rowY[merge.Bottom - 1] + rowH[merge.Bottom - 1]);
			if (r.Width <= 0 || r.Height <= 0) return;
			g.SetClip(Rectangle.FromLTRB(fixedWidth, fixedHeight, viewWidth, frozenTop));
			using (Pen pen = new Pen(SelectionBorderColor, 2) { Alignment = PenAlignment.Inset })
				g.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
			g.ResetClip();
		}

		internal bool IsLocked(int row, int col)
		{
			return Locked || (GetData(row, col, false)?.Locked ?? ColumnInfo(col).Locked);
		}
		#endregion

		#region Comments
		private void UpdateComment(int row, int col)
		{
			string comment = row >= 0 && col >= 0 ? GetData(row, col, false)?.Comment ?? "" : "";
			if (comment.Length > 0) ShowComment(comment, row, col);
			else HideComment();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			HideComment();
		}

		private void ShowComment(string text, int row, int col)
		{
			if (commentWindow != null && (string)commentWindow.Tag == text) return;
			HideComment();
			int lineCount;
			using (Graphics g = CreateGraphics()) lineCount = WrapLines(g, text, defaultFont, CommentWindowWidth - 8).Count;
			Rectangle textBounds = new Rectangle(2, 3, CommentWindowWidth - 4, lineCount * (LineSpacing > 0 ? LineSpacing : defaultFont.Height) + 2);
			commentWindow = new Form
			{
				FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual,
				BackColor = SystemColors.Info, Tag = text, TopMost = true,
				ClientSize = new Size(CommentWindowWidth, textBounds.Height + 6)
			};
			commentWindow.Paint += (s, e) =>
			{
				e.Graphics.DrawRectangle(SystemPens.InfoText, 0, 0, CommentWindowWidth - 1, textBounds.Height + 5);
				DrawText(e.Graphics, text, defaultFont, SystemColors.InfoText, textBounds, AlignmentEnum.LeftTop, true);
			};
			Rectangle cell = CellRect(row, col);
			commentWindow.Location = PointToScreen(new Point(cell.Right + 4, cell.Top));
			commentWindow.Show(FindForm());
		}

		private void HideComment()
		{
			if (commentWindow == null) return;
			commentWindow.Close();
			commentWindow.Dispose();
			commentWindow = null;
		}
		#endregion
	}
}
