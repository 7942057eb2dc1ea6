// Stand-in for the FlexCell grid control that the demo forms use. Not the vendor's control: only
// the members the forms call, each doing the plain thing its caller needs, drawn with
// System.Drawing on a Windows Forms control.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace FlexCell
{
	public partial class Grid : Control
	{
		private readonly List<RowData> rows = new List<RowData>();
		private readonly List<ColumnData> cols = new List<ColumnData>();
		private readonly List<Rectangle> merges = new List<Rectangle>();   // X = first col, Y = first row
		private readonly Dictionary<long, Chart> charts = new Dictionary<long, Chart>();
		private readonly ComboBox sharedCombo;
		private int activeRow = 1, activeCol = 1, selRow, selCol;
		private bool autoRedraw = true;
		private Font defaultFont = new Font("Tahoma", 8f);
		private object dataSource;

		public Grid()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
				| ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			BackColor = Color.White;
			sharedCombo = new ComboBox(this);
			Rows = 50;
			Cols = 10;
			selRow = activeRow; selCol = activeCol;
		}

		#region Size and storage
		public int Rows
		{
			get { return rows.Count; }
			set
			{
				value = Math.Max(value, 1);
				while (rows.Count > value) rows.RemoveAt(rows.Count - 1);
				while (rows.Count < value) rows.Add(NewRow());
				ClampActive();
				Redraw();
			}
		}

		public int Cols
		{
			get { return cols.Count; }
			set
			{
				value = Math.Max(value, 1);
				while (cols.Count > value) cols.RemoveAt(cols.Count - 1);
				while (cols.Count < value) cols.Add(new ColumnData { Width = cols.Count == 0 ? 18 : 64 });
				foreach (RowData row in rows)
				{
					while (row.Cells.Count > value) row.Cells.RemoveAt(row.Cells.Count - 1);
					while (row.Cells.Count < value) row.Cells.Add(null);
				}
				ClampActive();
				Redraw();
			}
		}

		private RowData NewRow()
		{
			RowData row = new RowData();
			for (int c = 0; c < cols.Count; c++) row.Cells.Add(null);
			return row;
		}

		internal CellData GetData(int row, int col, bool create = true)
		{
			CheckCell(row, col);
			List<CellData> cells = rows[row].Cells;
			if (cells[col] == null && create) cells[col] = new CellData();
			return cells[col];
		}

		private void CheckCell(int row, int col)
		{
			if (row < 0 || row >= rows.Count) throw new ArgumentOutOfRangeException(nameof(row), row, "No such row.");
			if (col < 0 || col >= cols.Count) throw new ArgumentOutOfRangeException(nameof(col), col, "No such column.");
		}

		internal RowData RowInfo(int row) { CheckCell(row, 0); return rows[row]; }
		internal ColumnData ColumnInfo(int col) { CheckCell(0, col); return cols[col]; }
		internal int RowHeight(int row) { int h = RowInfo(row).Height; return h < 0 ? DefaultRowHeight : h; }

		internal void SetText(int row, int col, string text)
		{
			CellData data = GetData(row, col);
			text = text ?? "";
			if (data.Text == text) return;
			data.Text = text;
			WriteBack(row, col, text);
			CellChange?.Invoke(this, new CellChangeEventArgs(row, col));
			Redraw();
		}
		#endregion

		#region Handles
		public Cell Cell(int row, int col) { CheckCell(row, col); return new Cell(this, row, col); }
		public Cell Cell(int row, string colName) { return Cell(row, ColumnIndex(colName)); }
		public Column Column(int col) { CheckCell(0, col); return new Column(this, col); }
		public Column Column(string colName) { return Column(ColumnIndex(colName)); }
		public Row Row(int row) { CheckCell(row, 0); return new Row(this, row); }
		public Range Range(int row1, int col1, int row2, int col2) { CheckCell(row1, col1); CheckCell(row2, col2); return new Range(this, row1, col1, row2, col2); }
		public Range Selection
		{
			get { Rectangle sel = SelectionBounds(); return new Range(this, sel.Top, sel.Left, sel.Bottom - 1, sel.Right - 1); }
		}
		public Cell ActiveCell => new Cell(this, activeRow, activeCol);

		private int ColumnIndex(string name)
		{
			for (int c = 0; c < cols.Count; c++)
				if (string.Equals(cols[c].Name, name, StringComparison.OrdinalIgnoreCase)) return c;
			throw new ArgumentException("No column named " + name + ".", nameof(name));
		}

		/// <summary>A column's own combo box; cells given the combo type one by one share ComboBox(0).</summary>
		public ComboBox ComboBox(int col)
		{
			if (col == 0) return sharedCombo;
			ColumnData data = ColumnInfo(col);
			return data.ComboBox ?? (data.ComboBox = new ComboBox(this));
		}

		public void AddChart(int row, int col) { CheckCell(row, col); charts[((long)row << 32) | (uint)col] = new Chart(); Redraw(); }
		public Chart Chart(int row, int col) { Chart chart; return charts.TryGetValue(((long)row << 32) | (uint)col, out chart) ? chart : null; }

		[Browsable(false)] public ImageCollection Images { get; } = new ImageCollection();
		[Browsable(false)] public ReportTitleCollection ReportTitles { get; } = new ReportTitleCollection();
		[Browsable(false)] public PageSetup PageSetup { get; } = new PageSetup();
		#endregion

		#region Merges
		internal void AddMerge(int row1, int col1, int row2, int col2)
		{
			RemoveMerges(row1, col1, row2, col2);
			merges.Add(Rectangle.FromLTRB(col1, row1, col2 + 1, row2 + 1));
			Redraw();
		}

		internal void RemoveMerges(int row1, int col1, int row2, int col2)
		{
			Rectangle area = Rectangle.FromLTRB(col1, row1, col2 + 1, row2 + 1);
			merges.RemoveAll(m => m.IntersectsWith(area));
			Redraw();
		}

		/// <summary>The merged range holding the cell, or the cell alone.</summary>
		internal Rectangle MergeOf(int row, int col)
		{
			foreach (Rectangle m in merges)
				if (m.Contains(col, row)) return m;
			return new Rectangle(col, row, 1, 1);
		}
		#endregion

		#region Rows
		public void AddItem(string text, bool redraw)
		{
			rows.Add(NewRow());
			string[] parts = (text ?? "").Split('\t');
			int row = rows.Count - 1;
			for (int i = 0; i < parts.Length && i + 1 < cols.Count; i++)
				if (parts[i].Length > 0) GetData(row, i + 1).Text = parts[i];
			if (redraw) Redraw();
		}

		public void RemoveItem(int row)
		{
			CheckCell(row, 0);
			rows.RemoveAt(row);
			ClampActive();
			Redraw();
		}
		#endregion

		#region Selection
		private void ClampActive()
		{
			activeRow = Math.Max(Math.Min(FixedRows, rows.Count - 1), Math.Min(activeRow, rows.Count - 1));
			activeCol = Math.Max(0, Math.Min(activeCol, cols.Count - 1));
			selRow = Math.Max(Math.Min(FixedRows, rows.Count - 1), Math.Min(selRow, rows.Count - 1));
			selCol = Math.Max(0, Math.Min(selCol, cols.Count - 1));
		}

		internal void SetActiveCell(int row, int col) { if (row >= FixedRows && col >= 1) MoveTo(row, col); else Select(row, col, row, col); }

		internal void Select(int row1, int col1, int row2, int col2)
		{
			CheckCell(row1, col1); CheckCell(row2, col2);
			activeRow = row1; activeCol = col1; selRow = row2; selCol = col2;
			Redraw();
		}

		internal void EnsureVisible(int row, int col)
		{
			CheckCell(row, col);
			if (row >= FixedRows && row < TopRow) { TopRow = row; return; }
			else if (row >= TopRow && row < rows.Count - FrozenBottomRows)
			{
				ComputeLayout();
				while (TopRow < row && rowY[row] + rowH[row] > frozenTop) { topRow = TopRow + 1; ComputeLayout(); }
				Redraw();
			}
		}

		[Browsable(false)] public int MouseRow { get; private set; }
		[Browsable(false)] public int MouseCol { get; private set; }

		private int topRow = 1;
		public int TopRow
		{
			get { return Math.Max(topRow, FixedRows); }
			set { topRow = Math.Max(FixedRows, Math.Min(value, MaxTopRow())); Redraw(); }
		}
		#endregion

		#region Appearance properties
		public bool AutoRedraw
		{
			get { return autoRedraw; }
			set { autoRedraw = value; if (value) Invalidate(); }
		}

		public new Font DefaultFont
		{
			get { return defaultFont; }
			set { defaultFont = value ?? defaultFont; Redraw(); }
		}

		private int defaultRowHeight = 20;
		public int DefaultRowHeight { get { return defaultRowHeight; } set { defaultRowHeight = value; Redraw(); } }
		private int fixedRows = 1;
		public int FixedRows { get { return fixedRows; } set { fixedRows = Math.Max(0, value); ClampActive(); Redraw(); } }
		public int FrozenBottomRows { get; set; }

		public new BorderStyleEnum BorderStyle { get; set; } = BorderStyleEnum.FixedSingle;
		public Color BorderColor { get; set; } = SystemColors.ControlDark;
		public Color BackColor1 { get; set; } = Color.Empty;
		public Color BackColor2 { get; set; } = Color.Empty;
		public Color BackColorFixed { get; set; } = SystemColors.Control;
		public Color BackColorFixedSel { get; set; } = Color.FromArgb(218, 218, 218);
		public Color BackColorBkg { get; set; } = SystemColors.AppWorkspace;
		public Color BackColorSel { get; set; } = Color.FromArgb(198, 214, 239);
		public Color BackColorActiveCellSel { get; set; } = Color.White;
		public Color BackColorScrollBar { get; set; } = SystemColors.ScrollBar;
		public Color SelectionBorderColor { get; set; } = Color.Black;
		public Color GridColor { get; set; } = Color.FromArgb(192, 192, 192);
		public Color CellBorderColor { get; set; } = Color.Black;
		public Color CellBorderColorFixed { get; set; } = SystemColors.ControlDark;
		public Color SortIndicatorColor { get; set; } = SystemColors.ControlDark;
		public bool BoldFixedCell { get; set; } = true;
		public FixedRowColStyleEnum FixedRowColStyle { get; set; }
		public ScrollBarStyleEnum ScrollBarStyle { get; set; }
		public ScrollBarsEnum ScrollBars { get; set; } = ScrollBarsEnum.Both;
		public bool DisplayFocusRect { get; set; } = true;
		public FocusRectEnum ReadonlyFocusRect { get; set; }
		public bool DisplayClientBorder { get; set; } = true;
		public bool DisplayRowNumber { get; set; }
		public bool DisplayRowArrow { get; set; }
		public bool HideGridLines { get; set; }
		public bool ExtendLastCol { get; set; }
		public bool EnableVisualStyles { get; set; } = true;
		public bool AutoScale { get; set; }
		public int LineSpacing { get; set; }
		public int CommentWindowWidth { get; set; } = 200;
		public int MouseWheelSpeed { get; set; } = 3;
		public int AdditionalSettings { get; set; }
		public DrawModeEnum DrawMode { get; set; }
		public string NullText { get; set; } = "";
		public bool DisplayBarcodeText { get; set; } = true;
		public bool StretchBarcode { get; set; }
		public int QRCodeModuleSize { get; set; } = 3;
		public CorrectionLevelEnum CorrectionLevel { get; set; }
		#endregion

		#region Behaviour properties
		public bool Locked { get; set; }
		public bool LockButton { get; set; }
		public bool MultiSelect { get; set; } = true;
		public SelectionModeEnum SelectionMode { get; set; }
		public bool AllowUserSort { get; set; }
		private bool allowFilter, allowNew;
		public bool AllowFilter { get { return allowFilter; } set { allowFilter = value; if (!value) ClearFilters(); Redraw(); } }
		public bool AllowNew { get { return allowNew; } set { allowNew = value; if (dataSource is DataTable) Rebind(); } }
		public ClipboardDataEnum AllowUserPaste { get; set; }
		public ResizeEnum AllowUserResizing { get; set; }


		#endregion

		#region Files and printing
		public void NewFile() { }
		public bool OpenFile(string path) { return false; }
		public bool SaveFile(string path) { return false; }
		public bool LoadFromXML(string path) { return false; }
		public bool ExportToXML(string path) { return false; }
		public bool ExportToCSV(string path, bool withFixedRow, bool withFixedCol) { return false; }
		public bool ExportToExcel(string path, bool withFixedRow, bool withFixedCol) { return false; }
		public bool ExportToHTML(string path) { return false; }
		public bool ExportToPDF(string path) { return false; }
		public void PrintPreview() { }
		public void Print() { }
		public void ShowPageSetupDialog() { }
		#endregion

		#region Cell formats
		internal Font CellFont(int row, int col)
		{
			CellData data = GetData(row, col, false);
			Font font = data?.Font ?? defaultFont;
			bool bold = (data != null && data.FontBold) || (BoldFixedCell && (row < FixedRows || col == 0));
			return bold && !font.Bold ? new Font(font, font.Style | FontStyle.Bold) : font;
		}

		internal Color CellForeColor(int row, int col)
		{
			Color color = GetData(row, col, false)?.ForeColor ?? Color.Empty;
			return color.IsEmpty ? ForeColor : color;
		}

		internal Color CellBackColor(int row, int col)
		{
			Color color = GetData(row, col, false)?.BackColor ?? Color.Empty;
			if (!color.IsEmpty) return color;
			if (row < FixedRows || col == 0) return BackColorFixed;
			return BackColor;
		}

		internal AlignmentEnum CellAlignment(int row, int col)
		{
			return GetData(row, col, false)?.Alignment ?? ColumnInfo(col).Alignment;
		}

		internal CellTypeEnum CellType(int row, int col)
		{
			CellTypeEnum? own = GetData(row, col, false)?.CellType;
			return own.HasValue && own.Value != CellTypeEnum.Default ? own.Value : ColumnInfo(col).CellType;
		}
		#endregion

		internal void Redraw()
		{
			if (autoRedraw) Invalidate();
		}

		public override void Refresh()
		{
			if (autoRedraw) base.Refresh();
		}
	}
}
