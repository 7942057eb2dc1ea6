// Stand-in for the FlexCell grid control that the demo forms use: charts drawn from cell ranges,
// and barcode and QR code cells (encoded by ZXing.Net).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using ZXing;
using ZXing.Common;
using ZXing.OneD;
using ZXing.QrCode;
using ZXing.QrCode.Internal;

namespace FlexCell
{
	public partial class Grid
	{
		private static readonly Color[] Palette = { Color.FromArgb(79, 129, 189), Color.FromArgb(192, 80, 77), Color.FromArgb(155, 187, 89), Color.FromArgb(128, 100, 162), Color.FromArgb(75, 172, 198), Color.FromArgb(247, 150, 70) };

		#region Charts
		/// <summary>Draws a chart over its merged range, from the cells of its data range as they are now.</summary>
		private void DrawChart(Graphics g, Chart chart, Rectangle bounds)
		{
			var labels = Enumerable.Range(chart.FirstCol + 1, Math.Max(0, chart.LastCol - chart.FirstCol)).Select(c => DisplayText(chart.FirstRow, c)).ToList();
			var names = new List<string>();
			var values = new List<double[]>();
			for (int r = chart.FirstRow + 1; r <= chart.LastRow; r++)
			{
				names.Add(DisplayText(r, chart.FirstCol));
				values.Add(Enumerable.Range(chart.FirstCol + 1, labels.Count).Select(c => Cell(r, c).DoubleValue).ToArray());
			}
			g.FillRectangle(Brushes.White, bounds);
			if (labels.Count == 0 || values.Count == 0) return;
			Font font = defaultFont;
			// The legend names the series (the pie's slices are the categories).
			var legend = chart.ChartType == FlexCell.Chart.ChartTypeEnum.Pie3D ? labels : names;
			int legendWidth = legend.Max(n => (int)g.MeasureString(n, font).Width) + 24;
			for (int i = 0; i < legend.Count; i++)
			{
				int y = bounds.Top + (bounds.Height - legend.Count * (font.Height + 4)) / 2 + i * (font.Height + 4);
				using (SolidBrush brush = new SolidBrush(Palette[i % Palette.Length])) g.FillRectangle(brush, bounds.Right - legendWidth, y + 2, 10, 10);
				g.DrawString(legend[i], font, Brushes.Black, bounds.Right - legendWidth + 14, y);
			}
			Rectangle plot = Rectangle.FromLTRB(bounds.Left + 40, bounds.Top + 12, bounds.Right - legendWidth - 12, bounds.Bottom - font.Height - 10);
			if (plot.Width <= 10 || plot.Height <= 10) return;
			if (chart.ChartType == FlexCell.Chart.ChartTypeEnum.Pie3D) { DrawPie(g, chart, plot, values[0], font); return; }

			double max = Math.Max(1, values.SelectMany(v => v).Max());
			double step = Math.Pow(10, Math.Floor(Math.Log10(max)));
			if (max / step < 2) step /= 5; else if (max / step < 5) step /= 2;
			max = Math.Ceiling(max / step) * step;
			Func<double, float> yOf = v => plot.Bottom - (float)(v / max * plot.Height);
			for (double v = 0; v <= max + step / 2; v += step)
			{
				g.DrawLine(Pens.Gainsboro, plot.Left, yOf(v), plot.Right, yOf(v));
				string tick = v.ToString("0.##");
				g.DrawString(tick, font, Brushes.Black, plot.Left - g.MeasureString(tick, font).Width - 2, yOf(v) - font.Height / 2);
			}
			g.DrawLine(Pens.Black, plot.Left, plot.Top, plot.Left, plot.Bottom);
			g.DrawLine(Pens.Black, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
			float slot = (float)plot.Width / labels.Count;
			for (int c = 0; c < labels.Count; c++)
			{
				SizeF size = g.MeasureString(labels[c], font);
				g.DrawString(labels[c], font, Brushes.Black, plot.Left + slot * c + (slot - size.Width) / 2, plot.Bottom + 3);
			}
			for (int s = 0; s < values.Count; s++)
			{
				Color color = Palette[s % Palette.Length];
				using (SolidBrush brush = new SolidBrush(color))
				using (Pen pen = new Pen(color, 2))
				{
					PointF? last = null;
					for (int c = 0; c < labels.Count; c++)
					{
						double v = values[s][c];
						if (chart.ChartType == FlexCell.Chart.ChartTypeEnum.Column)
						{
							float width = slot * 0.7f / values.Count, x = plot.Left + slot * c + slot * 0.15f + width * s;
							g.FillRectangle(brush, x, yOf(v), width, plot.Bottom - yOf(v));
							if (chart.DisplayDataLabels) DrawLabel(g, v, font, x + width / 2, yOf(v));
						}
						else
						{
							PointF point = new PointF(plot.Left + slot * c + slot / 2, yOf(v));
							if (last.HasValue) g.DrawLine(pen, last.Value, point);
							g.FillRectangle(brush, point.X - 3, point.Y - 3, 7, 7);
							if (chart.DisplayDataLabels) DrawLabel(g, v, font, point.X, point.Y - 3);
							last = point;
						}
					}
				}
			}
		}

		private static void DrawLabel(Graphics g, double value, Font font, float centreX, float bottom)
		{
			string text = value.ToString("0.##");
			SizeF size = g.MeasureString(text, font);
			g.DrawString(text, font, Brushes.Black, centreX - size.Width / 2, bottom - size.Height);
		}

		/// <summary>A pie of the first series with a darker rim below it for depth.</summary>
		private static void DrawPie(Graphics g, Chart chart, Rectangle plot, double[] values, Font font)
		{
			double total = values.Where(v => v > 0).Sum();
			if (total <= 0) return;
			int depth = Math.Max(4, plot.Height / 10);
			int width = Math.Min(plot.Width, (plot.Height - depth) * 2);
			Rectangle ellipse = new Rectangle(plot.Left + (plot.Width - width) / 2, plot.Top, width, Math.Max(4, (plot.Height - depth) * 2 / 3));
			SmoothingMode mode = g.SmoothingMode;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			var labels = new List<Action>();   // drawn over all the slices
			for (int d = depth; d >= 0; d--)
			{
				float start = -90;
				for (int i = 0; i < values.Length; i++)
				{
					float sweep = (float)(Math.Max(0, values[i]) / total * 360);
					Color color = Palette[i % Palette.Length];
					using (SolidBrush brush = new SolidBrush(d == 0 ? color : ControlPaintDark(color)))
						g.FillPie(brush, ellipse.X, ellipse.Y + d, ellipse.Width, ellipse.Height, start, sweep);
					if (d == 0 && chart.DisplayDataLabels && sweep > 0)
					{
						// FillPie's angles are true angles from the centre: the label goes on the ray through the
						// middle of the sweep, at 0.7 of the way to the ellipse's edge.
						double angle = (start + sweep / 2) * Math.PI / 180, a = ellipse.Width / 2.0, b = ellipse.Height / 2.0;
						double reach = 0.7 * a * b / Math.Sqrt(Math.Pow(b * Math.Cos(angle), 2) + Math.Pow(a * Math.Sin(angle), 2));
						float x = ellipse.Left + (float)(a + Math.Cos(angle) * reach);
						float y = ellipse.Top + (float)(b + Math.Sin(angle) * reach);
						double value = values[i];
						labels.Add(() => DrawLabel(g, value, font, x, y + font.Height / 2));
					}
					start += sweep;
				}
			}
			labels.ForEach(label => label());
			g.SmoothingMode = mode;
		}

		private static Color ControlPaintDark(Color color) { return Color.FromArgb(color.R * 2 / 3, color.G * 2 / 3, color.B * 2 / 3); }
		#endregion

		#region Barcodes
		/// <summary>A barcode or QR cell: the symbol for its text, or the text itself when the symbology refuses it.</summary>
		private bool DrawSymbol(Graphics g, int row, int col, Rectangle bounds, string text)
		{
			if (text.Length == 0) return true;
			Rectangle inner = Rectangle.Inflate(bounds, -3, -3);
			bool qr = CellType(row, col) == CellTypeEnum.QRCode;
			try
			{
				if (qr)
				{
					BitMatrix matrix = new QRCodeWriter().encode(text, BarcodeFormat.QR_CODE, 0, 0,
						new Dictionary<EncodeHintType, object> { { EncodeHintType.ERROR_CORRECTION, ErrorCorrectionLevel.M }, { EncodeHintType.CHARACTER_SET, "UTF-8" }, { EncodeHintType.MARGIN, 0 } });
					int module = Math.Max(1, Math.Min(QRCodeModuleSize, Math.Min(inner.Width, inner.Height) / matrix.Width));
					int left = inner.Left + (inner.Width - matrix.Width * module) / 2, top = inner.Top + (inner.Height - matrix.Height * module) / 2;
					g.FillRectangle(Brushes.White, left - 2 * module, top - 2 * module, (matrix.Width + 4) * module, (matrix.Height + 4) * module);
					for (int y = 0; y < matrix.Height; y++)
						for (int x = 0; x < matrix.Width; x++)
							if (matrix[x, y]) g.FillRectangle(Brushes.Black, left + x * module, top + y * module, module, module);
					return true;
				}
				BarcodeTypeEnum type = GetData(row, col).BarcodeType;
				string data = type == BarcodeTypeEnum.Ean128 ? text.Replace("\\F", "\u00f1") : text;
				EncodingOptions options = type == BarcodeTypeEnum.Ean128 ? new Code128EncodingOptions { GS1Format = true } : new EncodingOptions();
				if (type >= BarcodeTypeEnum.Code128A && type <= BarcodeTypeEnum.Code128C)   // each in its own code set
					options = new Code128EncodingOptions { ForceCodeset = (Code128EncodingOptions.Codesets)(type - BarcodeTypeEnum.Code128A) };
				options.PureBarcode = true;
				options.Margin = 0;
				BarcodeFormat format = type == BarcodeTypeEnum.Ean13 ? BarcodeFormat.EAN_13 : type == BarcodeTypeEnum.Code39 ? BarcodeFormat.CODE_39
					: type == BarcodeTypeEnum.Interleaved2of5 ? BarcodeFormat.ITF : BarcodeFormat.CODE_128;
				BitMatrix bars = new MultiFormatWriter().encode(data, format, 0, 1, options.Hints);
				Font font = CellFont(row, col);
				int textHeight = DisplayBarcodeText ? font.Height : 0;
				int barWidth = StretchBarcode ? inner.Width : Math.Min(inner.Width, bars.Width * Math.Max(1, inner.Width / Math.Max(1, bars.Width) / 2 + 1));
				if (!StretchBarcode && bars.Width * 2 <= inner.Width) barWidth = bars.Width * Math.Max(1, Math.Min(3, inner.Width / bars.Width));
				float unit = (float)barWidth / bars.Width;
				float left0 = inner.Left + (inner.Width - barWidth) / 2;   // whole pixels: whole-pixel modules stay sharp
				// Stretched, a module is a fraction of pixels: each bar is one shape with smoothed edges, so that
				// bars and spaces keep their widths' ratios.
				SmoothingMode mode = g.SmoothingMode;
				g.SmoothingMode = SmoothingMode.AntiAlias;
				for (int x = 0, end; x < bars.Width; x = end)
				{
					for (end = x + 1; end < bars.Width && bars[end, 0] == bars[x, 0]; end++) { }
					if (bars[x, 0]) g.FillRectangle(Brushes.Black, left0 + x * unit, inner.Top, (end - x) * unit, inner.Height - textHeight);
				}
				g.SmoothingMode = mode;
				if (DisplayBarcodeText) DrawText(g, type == BarcodeTypeEnum.Ean128 ? text.Replace("\\F", "") : text, font, Color.Black, new Rectangle(inner.Left, inner.Bottom - textHeight, inner.Width, textHeight), AlignmentEnum.CenterCenter, false);
				return true;
			}
			catch (ArgumentException) { return false; }
			catch (WriterException) { return false; }
		}
		#endregion
	}
}
