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
		private int frozenBottomRows;
		public int FrozenBottomRows { get { return frozenBottomRows; } set { frozenBottomRows = value; Redraw(); } }

		private BorderStyleEnum borderStyleValue = BorderStyleEnum.FixedSingle;
		public new BorderStyleEnum BorderStyle { get { return borderStyleValue; } set { borderStyleValue = value; Redraw(); } }
		private Color borderColor = SystemColors.ControlDark;
		public Color BorderColor { get { return borderColor; } set { borderColor = value; Redraw(); } }
		private Color backColor1 = Color.Empty;
		public Color BackColor1 { get { return backColor1; } set { backColor1 = value; Redraw(); } }
		private Color backColor2 = Color.Empty;
		public Color BackColor2 { get { return backColor2; } set { backColor2 = value; Redraw(); } }
		private Color backColorFixed = SystemColors.Control;
		public Color BackColorFixed { get { return backColorFixed; } set { backColorFixed = value; Redraw(); } }
		private Color backColorFixedSel = Color.FromArgb(218, 218, 218);
		public Color BackColorFixedSel { get { return backColorFixedSel; } set { backColorFixedSel = value; Redraw(); } }
		private Color backColorBkg = SystemColors.AppWorkspace;
		public Color BackColorBkg { get { return backColorBkg; } set { backColorBkg = value; Redraw(); } }
		private Color backColorSel = Color.FromArgb(198, 214, 239);
		public Color BackColorSel { get { return backColorSel; } set { backColorSel = value; Redraw(); } }
		private Color backColorActiveCellSel = Color.White;
		public Color BackColorActiveCellSel { get { return backColorActiveCellSel; } set { backColorActiveCellSel = value; Redraw(); } }
		private Color backColorScrollBar = SystemColors.ScrollBar;
		public Color BackColorScrollBar { get { return backColorScrollBar; } set { backColorScrollBar = value; Redraw(); } }
		private Color selectionBorderColor = Color.Black;
		public Color SelectionBorderColor { get { return selectionBorderColor; } set { selectionBorderColor = value; Redraw(); } }
		private Color gridColor = Color.FromArgb(192, 192, 192);
		public Color GridColor { get { return gridColor; } set { gridColor = value; Redraw(); } }
		private Color cellBorderColor = Color.Black;
		public Color CellBorderColor { get { return cellBorderColor; } set { cellBorderColor = value; Redraw(); } }
		private Color cellBorderColorFixed = SystemColors.ControlDark;
		public Color CellBorderColorFixed { get { return cellBorderColorFixed; } set { cellBorderColorFixed = value; Redraw(); } }
		private Color sortIndicatorColor = SystemColors.ControlDark;
		public Color SortIndicatorColor { get { return sortIndicatorColor; } set { sortIndicatorColor = value; Redraw(); } }
		private bool boldFixedCell = true;
		public bool BoldFixedCell { get { return boldFixedCell; } set { boldFixedCell = value; Redraw(); } }
		private FixedRowColStyleEnum fixedRowColStyle;
		public FixedRowColStyleEnum FixedRowColStyle { get { return fixedRowColStyle; } set { fixedRowColStyle = value; Redraw(); } }
		private ScrollBarStyleEnum scrollBarStyle;
		public ScrollBarStyleEnum ScrollBarStyle { get { return scrollBarStyle; } set { scrollBarStyle = value; Redraw(); } }
		private ScrollBarsEnum scrollBars = ScrollBarsEnum.Both;
		public ScrollBarsEnum ScrollBars { get { return scrollBars; } set { scrollBars = value; Redraw(); } }
		private bool displayFocusRect = true;
		public bool DisplayFocusRect { get { return displayFocusRect; } set { displayFocusRect = value; Redraw(); } }
		private FocusRectEnum readonlyFocusRect;
		public FocusRectEnum ReadonlyFocusRect { get { return readonlyFocusRect; } set { readonlyFocusRect = value; Redraw(); } }
		private bool displayClientBorder = true;
		public bool DisplayClientBorder { get { return displayClientBorder; } set { displayClientBorder = value; Redraw(); } }
		private bool displayRowNumber;
		public bool DisplayRowNumber { get { return displayRowNumber; } set { displayRowNumber = value; Redraw(); } }
		private bool displayRowArrow;
		public bool DisplayRowArrow { get { return displayRowArrow; } set { displayRowArrow = value; Redraw(); } }
		private bool hideGridLines;
		public bool HideGridLines { get { return hideGridLines; } set { hideGridLines = value; Redraw(); } }
		private bool extendLastCol;
		public bool ExtendLastCol { get { return extendLastCol; } set { extendLastCol = value; Redraw(); } }
		private bool enableVisualStyles = true;
		public bool EnableVisualStyles { get { return enableVisualStyles; } set { enableVisualStyles = value; Redraw(); } }
		private bool autoScale;
		public bool AutoScale { get { return autoScale; } set { autoScale = value; Redraw(); } }
		private int lineSpacing;
		public int LineSpacing { get { return lineSpacing; } set { lineSpacing = value; Redraw(); } }
		private int commentWindowWidth = 200;
		public int CommentWindowWidth { get { return commentWindowWidth; } set { commentWindowWidth = value; Redraw(); } }
		private int mouseWheelSpeed = 3;
		public int MouseWheelSpeed { get { return mouseWheelSpeed; } set { mouseWheelSpeed = value; Redraw(); } }
		private int additionalSettings;
		public int AdditionalSettings { get { return additionalSettings; } set { additionalSettings = value; Redraw(); } }
		private DrawModeEnum drawMode;
		public DrawModeEnum DrawMode { get { return drawMode; } set { drawMode = value; Redraw(); } }
		private string nullText = "(Null)";
		public string NullText { get { return nullText; } set { nullText = value; Redraw(); } }
		private bool displayBarcodeText = true;
		public bool DisplayBarcodeText { get { return displayBarcodeText; } set { displayBarcodeText = value; Redraw(); } }
		private bool stretchBarcode;
		public bool StretchBarcode { get { return stretchBarcode; } set { stretchBarcode = value; Redraw(); } }
		private int qRCodeModuleSize = 3;
		public int QRCodeModuleSize { get { return qRCodeModuleSize; } set { qRCodeModuleSize = value; Redraw(); } }
		private CorrectionLevelEnum correctionLevel;
		public CorrectionLevelEnum CorrectionLevel { get { return correctionLevel; } set { correctionLevel = value; Redraw(); } }
		#endregion

		#region Behaviour properties
		public bool Locked { get; set; }
		public bool LockButton { get; set; }
		public bool MultiSelect { get; set; } = true;
		public SelectionModeEnum SelectionMode { get; set; }
		public bool AllowUserSort { get; set; }
		private bool allowFilter, allowNew = true;
		public bool AllowFilter { get { return allowFilter; } set { allowFilter = value; if (!value) ClearFilters(); Redraw(); } }
		public bool AllowNew { get { return allowNew; } set { allowNew = value; if (dataSource is DataTable) Rebind(); } }
		public ClipboardDataEnum AllowUserPaste { get; set; }
		public ResizeEnum AllowUserResizing { get; set; }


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
