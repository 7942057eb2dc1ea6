// Stand-in for the FlexCell grid control that the demo forms use: the cell, range, column and row
// handles the forms reach through Grid.Cell, Grid.Range, Grid.Column and Grid.Row.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;

namespace FlexCell
{
	internal class CellData
	{
		public string Text = "";
		public string Tag = "";
		public Font Font;
		public bool FontBold;
		public Color ForeColor = Color.Empty;
		public Color BackColor = Color.Empty;
		public AlignmentEnum? Alignment;
		public CellTypeEnum? CellType;
		public MaskEnum? Mask;
		public bool? Locked;
		public bool WrapText;
		public string ImageKey = "";
		public string Comment = "";
		public BarcodeTypeEnum BarcodeType;
		public bool Printable = true;
		public LineStyleEnum Left, Top, Right, Bottom, DiagonalUp, DiagonalDown;
	}

	internal class RowData
	{
		public int Height = -1;
		public bool Visible = true;
		public bool Filtered;
		public DataRow DataRow;
		public List<CellData> Cells = new List<CellData>();
	}

	internal class ColumnData
	{
		public int Width = 64;
		public bool Visible = true;
		public string Name = "";
		public CellTypeEnum CellType;
		public MaskEnum Mask;
		public AlignmentEnum Alignment;
		public bool Locked;
		public int MaxLength;
		public int DecimalLength = -1;
		public bool TabStop = true;
		public SortIndicatorEnum UserSortIndicator;
		public ComboBox ComboBox;
	}

	public class Cell
	{
		private readonly Grid grid;
		public int Row { get; }
		public int Col { get; }

		internal Cell(Grid grid, int row, int col) { this.grid = grid; Row = row; Col = col; }

		private CellData Data => grid.GetData(Row, Col);

		public string Text
		{
			get { return grid.GetData(Row, Col, false)?.Text ?? ""; }
			set { grid.SetText(Row, Col, value); }
		}

		public string Tag { get { return Data.Tag; } set { Data.Tag = value ?? ""; } }
		public Font Font { get { return grid.CellFont(Row, Col); } set { Data.Font = value; grid.Redraw(); } }
		public bool FontBold { get { return grid.CellFont(Row, Col).Bold; } set { Data.FontBold = value; grid.Redraw(); } }
		public Color ForeColor { get { return grid.CellForeColor(Row, Col); } set { Data.ForeColor = value; grid.Redraw(); } }
		public Color BackColor { get { return grid.CellBackColor(Row, Col); } set { Data.BackColor = value; grid.Redraw(); } }
		public AlignmentEnum Alignment { get { return grid.CellAlignment(Row, Col); } set { Data.Alignment = value; grid.Redraw(); } }
		public CellTypeEnum CellType { get { return grid.CellType(Row, Col); } set { Data.CellType = value; grid.Redraw(); } }
		public bool WrapText { get { return Data.WrapText; } set { Data.WrapText = value; grid.Redraw(); } }
		public string Comment { get { return Data.Comment; } set { Data.Comment = value ?? ""; grid.Redraw(); } }
		public BarcodeTypeEnum BarcodeType { get { return Data.BarcodeType; } set { Data.BarcodeType = value; grid.Redraw(); } }
		public string ImageKey => grid.GetData(Row, Col, false)?.ImageKey ?? "";

		public void SetImage(string key) { Data.ImageKey = key ?? ""; grid.Redraw(); }

		public void SetFocus() { grid.SetActiveCell(Row, Col); }

		public void EnsureVisible() { grid.EnsureVisible(Row, Col); }

		public double DoubleValue
		{
			get
			{
				double value;
				return double.TryParse(Text, NumberStyles.Any, CultureInfo.CurrentCulture, out value) ? value : 0;
			}
		}

		public float SingleValue => (float)DoubleValue;
		public long LongValue => (long)Math.Round(DoubleValue);
		public int IntegerValue => (int)Math.Round(DoubleValue);
	}

	public class Range
	{
		private readonly Grid grid;
		public int FirstRow { get; }
		public int FirstCol { get; }
		public int LastRow { get; }
		public int LastCol { get; }

		internal Range(Grid grid, int row1, int col1, int row2, int col2)
		{
			this.grid = grid;
			FirstRow = Math.Min(row1, row2); LastRow = Math.Max(row1, row2);
			FirstCol = Math.Min(col1, col2); LastCol = Math.Max(col1, col2);
		}

		private void Each(Action<int, int, CellData> action)
		{
			for (int r = FirstRow; r <= LastRow; r++)
				for (int c = FirstCol; c <= LastCol; c++)
					action(r, c, grid.GetData(r, c));
			grid.Redraw();
		}

		public AlignmentEnum Alignment { set { Each((r, c, d) => d.Alignment = value); } }
		public Color BackColor { set { Each((r, c, d) => d.BackColor = value); } }
		public Color ForeColor { set { Each((r, c, d) => d.ForeColor = value); } }
		public Font Font { set { Each((r, c, d) => d.Font = value); } }
		public bool FontBold { set { Each((r, c, d) => d.FontBold = value); } }
		public CellTypeEnum CellType { set { Each((r, c, d) => d.CellType = value); } }
		public MaskEnum Mask { set { Each((r, c, d) => d.Mask = value); } }
		public bool Locked { set { Each((r, c, d) => d.Locked = value); } }
		public bool WrapText { set { Each((r, c, d) => d.WrapText = value); } }
		public bool Printable { set { Each((r, c, d) => d.Printable = value); } }

		public void Merge() { grid.AddMerge(FirstRow, FirstCol, LastRow, LastCol); }

		public bool MergeCells
		{
			set
			{
				if (value) Merge();
				else grid.RemoveMerges(FirstRow, FirstCol, LastRow, LastCol);
			}
		}

		public void set_Borders(EdgeEnum edge, LineStyleEnum style)
		{
			Each((r, c, d) =>
			{
				if (edge == EdgeEnum.None)
				{
					d.Left = d.Top = d.Right = d.Bottom = d.DiagonalUp = d.DiagonalDown = LineStyleEnum.None;
					return;
				}
				if ((edge & EdgeEnum.Left) != 0 && c == FirstCol) d.Left = style;
				if ((edge & EdgeEnum.Top) != 0 && r == FirstRow) d.Top = style;
				if ((edge & EdgeEnum.Right) != 0 && c == LastCol) d.Right = style;
				if ((edge & EdgeEnum.Bottom) != 0 && r == LastRow) d.Bottom = style;
				if ((edge & EdgeEnum.Horizontal) != 0 && r < LastRow) d.Bottom = style;
				if ((edge & EdgeEnum.Vertical) != 0 && c < LastCol) d.Right = style;
				if ((edge & EdgeEnum.DiagonalUp) != 0) d.DiagonalUp = style;
				if ((edge & EdgeEnum.DiagonalDown) != 0) d.DiagonalDown = style;
			});
		}

		public void SelectCells() { grid.Select(FirstRow, FirstCol, LastRow, LastCol); }

		public void ClearText() { Each((r, c, d) => grid.SetText(r, c, "")); }

		public void ClearFormat()
		{
			Each((r, c, d) =>
			{
				CellData plain = new CellData { Text = d.Text, Tag = d.Tag, Comment = d.Comment, ImageKey = d.ImageKey };
				grid.ReplaceData(r, c, plain);
			});
		}

		public void ClearAll() { Each((r, c, d) => { grid.SetText(r, c, ""); grid.ReplaceData(r, c, null); }); }

		/// <summary>The texts as tab- and newline-separated lines.</summary>
		private string Text()
		{
			var lines = new List<string>();
			for (int r = FirstRow; r <= LastRow; r++)
			{
				var parts = new List<string>();
				for (int c = FirstCol; c <= LastCol; c++) parts.Add(grid.Cell(r, c).Text);
				lines.Add(string.Join("\t", parts));
			}
			return string.Join("\r\n", lines);
		}

		public void CopyData() { System.Windows.Forms.Clipboard.SetText(Text()); }
		public void CutData() { CopyData(); ClearText(); }
		public void PasteData() { grid.PasteText(System.Windows.Forms.Clipboard.GetText(), FirstRow, FirstCol); }
		public void InsertRows() { grid.InsertRows(FirstRow, LastRow - FirstRow + 1); }
		public void InsertCols() { grid.InsertCols(FirstCol, LastCol - FirstCol + 1); }
		public void DeleteByRow() { grid.DeleteRows(FirstRow, LastRow); }
		public void DeleteByCol() { grid.DeleteCols(FirstCol, LastCol); }
	}

	public class Column
	{
		private readonly Grid grid;
		private readonly int col;
		internal Column(Grid grid, int col) { this.grid = grid; this.col = col; }
		private ColumnData Data => grid.ColumnInfo(col);

		public int Width { get { return Data.Width; } set { Data.Width = value; grid.Redraw(); } }
		public bool Visible { get { return Data.Visible; } set { Data.Visible = value; grid.Redraw(); } }
		public CellTypeEnum CellType { get { return Data.CellType; } set { Data.CellType = value; grid.Redraw(); } }
		public MaskEnum Mask { get { return Data.Mask; } set { Data.Mask = value; } }
		public AlignmentEnum Alignment { get { return Data.Alignment; } set { Data.Alignment = value; grid.Redraw(); } }
		public bool Locked { get { return Data.Locked; } set { Data.Locked = value; } }
		public int MaxLength { get { return Data.MaxLength; } set { Data.MaxLength = value; } }
		public int DecimalLength { get { return Data.DecimalLength; } set { Data.DecimalLength = value; } }
		public bool TabStop { get { return Data.TabStop; } set { Data.TabStop = value; } }
		public SortIndicatorEnum UserSortIndicator { get { return Data.UserSortIndicator; } set { Data.UserSortIndicator = value; grid.Redraw(); } }

		public void Sort(SortEnum order) { grid.SortBy(col, order); }
	}

	public class Row
	{
		private readonly Grid grid;
		private readonly int row;
		internal Row(Grid grid, int row) { this.grid = grid; this.row = row; }

		public int Height { get { return grid.RowHeight(row); } set { grid.RowInfo(row).Height = value; grid.Redraw(); } }
		public bool Visible { get { return grid.RowInfo(row).Visible && !grid.RowInfo(row).Filtered; } set { grid.RowInfo(row).Visible = value; grid.Redraw(); } }

		public void SelectCells() { grid.Select(row, 1, row, grid.Cols - 1); }
	}
}
