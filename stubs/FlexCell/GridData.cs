// Stand-in for the FlexCell grid control that the demo forms use: sorting, filtering, deleting
// rows and binding to a DataTable.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace FlexCell
{
	public partial class Grid
	{
		private int sortCol = -1;
		private SortEnum sortOrder;
		private readonly Dictionary<int, string> filters = new Dictionary<int, string>();
		private DataView view;

		#region Sorting
		/// <summary>Sorts the rows between the fixed rows and the frozen bottom rows by a column; numbers as numbers.</summary>
		internal void SortBy(int col, SortEnum order)
		{
			if (!CommitEdit() || order == SortEnum.None) return;
			int first = FixedRows, end = EndScrollRow;
			if (IsNewRow(end - 1)) end--;   // the new-row line stays last
			if (end - first < 2) return;
			var sorted = rows.GetRange(first, end - first)
				.Select((row, index) => new { row, index, text = row.Cells[col]?.Text ?? "" }).ToList();
			sorted.Sort((a, b) =>
			{
				int result = CompareTexts(a.text, b.text);
				if (order == SortEnum.Descending) result = -result;
				return result != 0 ? result : a.index.CompareTo(b.index);
			});
			for (int i = 0; i < sorted.Count; i++) rows[first + i] = sorted[i].row;
			sortCol = col; sortOrder = order;
			Redraw();
		}

		private static int CompareTexts(string a, string b)
		{
			double x, y;
			bool xNumber = double.TryParse(a, NumberStyles.Any, CultureInfo.CurrentCulture, out x);
			bool yNumber = double.TryParse(b, NumberStyles.Any, CultureInfo.CurrentCulture, out y);
			if (xNumber && yNumber) return x.CompareTo(y);
			if (xNumber != yNumber) return xNumber ? -1 : 1;
			return string.Compare(a, b, StringComparison.CurrentCulture);
		}

		/// <summary>A header click: ascending first, descending when the column is clicked again.</summary>
		private void HeaderClicked(int row, int col)
		{
			col = MergeOf(row, col).Left;
			if (col < 1 || !AllowUserSort) return;
			SortBy(col, sortCol == col && sortOrder == SortEnum.Ascending ? SortEnum.Descending : SortEnum.Ascending);
		}

		/// <summary>Puts bound rows back in the data source's order.</summary>
		public void RemoveSort()
		{
			sortCol = -1;
			if (view == null) { Redraw(); return; }
			int first = FixedRows;
			var bound = rows.GetRange(first, rows.Count - first).Where(r => r.DataRow != null).ToList();
			var others = rows.GetRange(first, rows.Count - first).Where(r => r.DataRow == null).ToList();
			var order = new Dictionary<DataRow, int>();
			for (int i = 0; i < view.Count; i++) order[view[i].Row] = i;
			bound.Sort((a, b) => (order.ContainsKey(a.DataRow) ? order[a.DataRow] : int.MaxValue).CompareTo(order.ContainsKey(b.DataRow) ? order[b.DataRow] : int.MaxValue));
			rows.RemoveRange(first, rows.Count - first);
			rows.AddRange(bound);
			rows.AddRange(others);
			Redraw();
		}

		private void PaintSortIndicator(Graphics g, int col, Rectangle bounds)
		{
			if (col != sortCol || ColumnInfo(col).UserSortIndicator == SortIndicatorEnum.None) return;
			Rectangle mark = new Rectangle(bounds.Right - 14, bounds.Top, 12, bounds.Height);
			DrawText(g, sortOrder == SortEnum.Ascending ? "▲" : "▼", defaultFont, SortIndicatorColor, mark, AlignmentEnum.CenterCenter, false);
		}
		#endregion

		#region Filtering
		private static Rectangle FilterButton(Rectangle bounds) { return new Rectangle(bounds.Right - 14, bounds.Top + (bounds.Height - 12) / 2, 12, 12); }

		private void PaintFilterButton(Graphics g, int col, Rectangle bounds)
		{
			Rectangle button = FilterButton(bounds);
			ControlPaint.DrawComboButton(g, button, filters.ContainsKey(col) ? ButtonState.Checked : ButtonState.Flat);
		}

		/// <summary>The header's filter button: a list of the column's values and (All).</summary>
		private bool FilterClicked(int row, int col, Point p)
		{
			if (!AllowFilter || row != 0 || col < 1) return false;
			Rectangle bounds = CellRect(row, col);
			if (!FilterButton(bounds).Contains(p)) return false;
			var values = new List<string> { "(All)" };
			for (int r = FixedRows; r < rows.Count; r++)
				if (!IsNewRow(r)) { string text = DisplayText(r, col); if (!values.Contains(text)) values.Add(text); }
			values.Sort(1, values.Count - 1, Comparer<string>.Create(CompareTexts));
			ShowList(values, values.IndexOf(filters.ContainsKey(col) ? filters[col] : "(All)"), defaultFont,
				new Rectangle(bounds.X, bounds.Y, Math.Max(bounds.Width, 120), bounds.Height), index => SetFilter(col, index == 0 ? null : values[index]));
			return true;
		}

		/// <summary>Shows only the rows whose column shows the value; null shows them all again.</summary>
		internal void SetFilter(int col, string value)
		{
			if (value == null) filters.Remove(col); else filters[col] = value;
			for (int r = FixedRows; r < rows.Count; r++)
			{
				bool match = IsNewRow(r) || filters.All(f => DisplayText(r, f.Key) == f.Value);
				rows[r].Filtered = !match;
			}
			TopRow = TopRow;
			Redraw();
		}

		private void ClearFilters()
		{
			filters.Clear();
			foreach (RowData row in rows) row.Filtered = false;
		}
		#endregion

		#region Deleting rows
		/// <summary>Deletes whole rows after BeforeUserDeleteRow, with their DataRows when bound.</summary>
		internal void DeleteRows(int first, int last)
		{
			if (!CommitEdit()) return;
			var args = new BeforeUserDeleteRowEventArgs();
			BeforeUserDeleteRow?.Invoke(this, args);
			if (args.Cancel) return;
			for (int r = Math.Min(last, rows.Count - 1); r >= Math.Max(first, FixedRows); r--)
			{
				if (IsNewRow(r)) continue;
				// Through the view, which also drops a row that AddNew has not ended (Delete on it does nothing).
				if (rows[r].DataRow != null) view.Cast<DataRowView>().First(item => item.Row == rows[r].DataRow).Delete();
				else
				{
					rows.RemoveAt(r);
					int row = r;
					merges.RemoveAll(m => m.Top <= row && m.Bottom > row);
					ShiftMerges(m => m.Top > row ? new Rectangle(m.X, m.Y - 1, m.Width, m.Height) : m);
				}
			}
			ClampActive();
			Redraw();
		}
		#endregion

		#region Inserting and deleting rows and columns
		internal void ReplaceData(int row, int col, CellData data) { GetData(row, col); rows[row].Cells[col] = data; }

		/// <summary>Empty rows before a row; merges below move down, merges across it grow.</summary>
		internal void InsertRows(int at, int count)
		{
			for (int i = 0; i < count; i++) rows.Insert(at, NewRow());
			ShiftMerges(m => m.Top >= at ? new Rectangle(m.X, m.Y + count, m.Width, m.Height) : m.Bottom > at ? new Rectangle(m.X, m.Y, m.Width, m.Height + count) : m);
			Redraw();
		}

		internal void InsertCols(int at, int count)
		{
			for (int i = 0; i < count; i++)
			{
				cols.Insert(at, new ColumnData());
				foreach (RowData row in rows) row.Cells.Insert(at, null);
			}
			ShiftMerges(m => m.Left >= at ? new Rectangle(m.X + count, m.Y, m.Width, m.Height) : m.Right > at ? new Rectangle(m.X, m.Y, m.Width + count, m.Height) : m);
			Redraw();
		}

		internal void DeleteCols(int first, int last)
		{
			first = Math.Max(first, 1);
			int count = last - first + 1;
			if (count <= 0 || cols.Count - count < 1) return;
			merges.RemoveAll(m => m.Left <= last && m.Right > first);
			for (int c = last; c >= first; c--)
			{
				cols.RemoveAt(c);
				foreach (RowData row in rows) row.Cells.RemoveAt(c);
			}
			ShiftMerges(m => m.Left > last ? new Rectangle(m.X - count, m.Y, m.Width, m.Height) : m);
			ClampActive();
			Redraw();
		}

		private void ShiftMerges(Func<Rectangle, Rectangle> shift)
		{
			for (int i = 0; i < merges.Count; i++) merges[i] = shift(merges[i]);
		}
		#endregion

		#region Binding
		[Browsable(false)] public CurrencyManager ListManager { get; private set; }

		/// <summary>Binds a DataTable: grid column i shows table column i-1, one grid row per table row.</summary>
		[Browsable(false)]
		public object DataSource
		{
			get { return dataSource; }
			set
			{
				if (view != null) { view.ListChanged -= View_ListChanged; ListManager.PositionChanged -= ListManager_PositionChanged; }
				dataSource = value;
				DataTable table = value as DataTable;
				if (table == null) return;
				if (BindingContext == null) BindingContext = new BindingContext();
				ListManager = (CurrencyManager)BindingContext[table];
				view = (DataView)ListManager.List;
				view.ListChanged += View_ListChanged;
				ListManager.PositionChanged += ListManager_PositionChanged;
				Cols = table.Columns.Count + 1;
				for (int c = 0; c < table.Columns.Count; c++)
				{
					DataColumn column = table.Columns[c];
					cols[c + 1].Name = column.ColumnName;
					GetData(0, c + 1).Text = column.ColumnName;
					Type type = column.DataType;
					if (type == typeof(bool)) cols[c + 1].CellType = CellTypeEnum.CheckBox;
					else if (type == typeof(int) || type == typeof(long) || type == typeof(short) || type == typeof(byte)) cols[c + 1].Mask = MaskEnum.Digital;
					else if (type == typeof(double) || type == typeof(float) || type == typeof(decimal)) cols[c + 1].Mask = MaskEnum.Numeric;
				}
				Rebind();
			}
		}

		/// <summary>Whether a bound grid ends in the new-row line: AllowNew on a grid that can be typed into
		/// (a locked grid is for picking only).</summary>
		private bool HasNewRowLine { get { return allowNew && !Locked && view != null; } }

		private bool IsNewRow(int row) { return HasNewRowLine && row == rows.Count - 1 && rows[row].DataRow == null; }

		/// <summary>Builds one grid row per row of the table's view, and the new-row line.</summary>
		private void Rebind()
		{
			if (view == null) return;
			var headers = rows.Take(FixedRows).ToList();
			rows.Clear();
			rows.AddRange(headers);
			for (int i = 0; i < view.Count; i++) rows.Add(BoundRow(view[i].Row));
			if (HasNewRowLine) rows.Add(NewRow());
			sortCol = -1;
			if (filters.Count > 0) SetFilter(filters.Keys.First(), filters.Values.First());
			ClampActive();
			Redraw();
		}

		private RowData BoundRow(DataRow dataRow)
		{
			RowData row = NewRow();
			row.DataRow = dataRow;
			FillRow(row);
			return row;
		}

		private void FillRow(RowData row)
		{
			for (int c = 1; c < cols.Count && c - 1 < row.DataRow.Table.Columns.Count; c++)
			{
				object value = row.DataRow.RowState == DataRowState.Deleted ? null : row.DataRow[c - 1];
				if (row.Cells[c] == null) row.Cells[c] = new CellData();
				row.Cells[c].Text = value == null || value == DBNull.Value ? "" : Convert.ToString(value, CultureInfo.CurrentCulture);
			}
		}

		private int RowOf(DataRow dataRow)
		{
			for (int r = FixedRows; r < rows.Count; r++) if (rows[r].DataRow == dataRow) return r;
			return -1;
		}

		private void View_ListChanged(object sender, ListChangedEventArgs e)
		{
			switch (e.ListChangedType)
			{
				case ListChangedType.ItemAdded:
					DataRow added = view[e.NewIndex].Row;
					if (RowOf(added) >= 0) break;
					int at = IsNewRow(rows.Count - 1) ? rows.Count - 1 : rows.Count;
					rows.Insert(at, BoundRow(added));
					Redraw();
					break;
				case ListChangedType.ItemDeleted:
					for (int r = rows.Count - 1; r >= FixedRows; r--)
						if (rows[r].DataRow != null && (rows[r].DataRow.RowState == DataRowState.Deleted || rows[r].DataRow.RowState == DataRowState.Detached && !IsPending(rows[r].DataRow)))
							rows.RemoveAt(r);
					ClampActive();
					Redraw();
					break;
				case ListChangedType.ItemChanged:
					if (e.NewIndex >= 0 && e.NewIndex < view.Count)
					{
						int r = RowOf(view[e.NewIndex].Row);
						if (r >= 0) { FillRow(rows[r]); Redraw(); }
					}
					break;
				case ListChangedType.Reset:
					Rebind();
					break;
			}
		}

		/// <summary>A bound grid follows its list manager: when the position moves (AddNew moves it to the added row), the active row moves there.</summary>
		private void ListManager_PositionChanged(object sender, EventArgs e)
		{
			int position = ListManager.Position;
			int row = position >= 0 && position < view.Count ? RowOf(view[position].Row) : -1;
			if (row >= FixedRows && row != activeRow) MoveTo(row, Math.Max(activeCol, 1));
		}

		private bool IsPending(DataRow dataRow)
		{
			for (int i = 0; i < view.Count; i++) if (view[i].Row == dataRow) return true;
			return false;
		}

		/// <summary>Writes an edited text back into the bound DataRow with the column's type; typing into the new-row line adds a row.</summary>
		private void WriteBack(int row, int col, string text)
		{
			if (view == null || row < FixedRows || col < 1 || col > view.Table.Columns.Count) return;
			DataRow dataRow = rows[row].DataRow;
			if (dataRow == null)
			{
				if (!IsNewRow(row)) return;
				dataRow = view.Table.NewRow();
				rows[row].DataRow = dataRow;
				rows.Add(NewRow());
				dataRow[col - 1] = ToColumnType(text, view.Table.Columns[col - 1]);
				view.Table.Rows.Add(dataRow);
				return;
			}
			dataRow[col - 1] = ToColumnType(text, view.Table.Columns[col - 1]);
		}

		private static object ToColumnType(string text, DataColumn column)
		{
			if (text.Length == 0) return DBNull.Value;
			if (column.DataType == typeof(bool)) return text == "1" || string.Equals(text, "True", StringComparison.OrdinalIgnoreCase);
			try { return Convert.ChangeType(text, column.DataType, CultureInfo.CurrentCulture); }
			catch (FormatException) { return DBNull.Value; }
			catch (OverflowException) { return DBNull.Value; }
		}

		/// <summary>Whether a bound cell holds DBNull, which shows NullText.</summary>
		internal bool IsNull(int row, int col)
		{
			DataRow dataRow = rows[row].DataRow;
			return dataRow != null && dataRow.RowState != DataRowState.Deleted && col >= 1 && col - 1 < dataRow.Table.Columns.Count && dataRow[col - 1] == DBNull.Value;
		}
		#endregion
	}
}
