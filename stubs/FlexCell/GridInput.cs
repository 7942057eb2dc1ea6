// Stand-in for the FlexCell grid control that the demo forms use: mouse, keyboard, in-place
// editing, masks and the cell types' buttons, lists and links.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace FlexCell
{
	public partial class Grid
	{
		private TextBox editor;
		private DateTimePicker dateEditor;
		private int editRow, editCol, resizeCol = -1, resizeRow = -1;
		private bool selecting;
		private ListBox dropList;
		private short selectionStart;

		#region Moving and selecting
		/// <summary>Moves the active cell, after LeaveCell and (for another row) LeaveRow, either of which can cancel.</summary>
		internal bool MoveTo(int row, int col, bool extend = false)
		{
			if (!CommitEdit()) return false;
			if (row != activeRow || col != activeCol)
			{
				var leaveCell = new LeaveCellEventArgs(activeRow, activeCol);
				LeaveCell?.Invoke(this, leaveCell);
				if (leaveCell.Cancel) { Focus(); return false; }
				if (row != activeRow)
				{
					var leaveRow = new LeaveRowEventArgs(activeRow);
					LeaveRow?.Invoke(this, leaveRow);
					if (leaveRow.Cancel) { Focus(); return false; }
				}
			}
			if (extend && MultiSelect) { selRow = row; selCol = col; }
			else { activeRow = selRow = row; activeCol = selCol = col; }
			EnsureVisible(row, col);
			Redraw();
			return true;
		}

		private int NextColumn(int col, int step, bool tabStopsOnly)
		{
			for (int c = col + step; c >= 1 && c < cols.Count; c += step)
				if (cols[c].Visible && (!tabStopsOnly || cols[c].TabStop)) return c;
			return col;
		}

		private int NextRow(int row, int step)
		{
			for (int r = row + step; r >= FixedRows && r < rows.Count; r += step)
				if (rows[r].Visible) return r;
			return row;
		}
		#endregion

		#region Mouse
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			if (ScrollBarMouseDown(e.Location)) return;
			int row, col;
			bool onCell = HitTest(e.Location, out row, out col);
			MouseRow = Math.Max(0, row); MouseCol = Math.Max(0, col);
			if (onCell && e.Button == MouseButtons.Left)
			{
				if (ResizeEdge(e.Location, row, col, out resizeCol, out resizeRow)) return;
				if (row >= FixedRows && col >= 1)
				{
					bool wasActive = row == activeRow && col == activeCol;
					if (MoveTo(row, col, (ModifierKeys & Keys.Shift) != 0))
					{
						selecting = true;
						CellClicked(row, col, e.Location, wasActive);
					}
				}
				else if (col == 0 && row >= FixedRows && MoveTo(row, NextColumn(0, 1, false)))
					selRow = row;
				else if (row < FixedRows && col >= 1 && !FilterClicked(row, col, e.Location))
					HeaderClicked(row, col);
			}
			MouseDown?.Invoke(this, e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (dragOffset >= 0) { ScrollBarDrag(e.Location); return; }
			if (resizeCol >= 0) { cols[resizeCol].Width = Math.Max(4, e.X - colX[resizeCol]); Redraw(); return; }
			if (resizeRow >= 0) { rows[resizeRow].Height = Math.Max(4, e.Y - rowY[resizeRow]); Redraw(); return; }
			int row, col;
			if (HitTest(e.Location, out row, out col)) { MouseRow = row; MouseCol = col; }
			if (selecting && e.Button == MouseButtons.Left && row >= FixedRows && col >= 1 && MultiSelect && (row != selRow || col != selCol))
			{
				selRow = row; selCol = col;
				Redraw();
			}
			Cursor = ResizeEdge(e.Location, row, col, out int edgeCol, out int edgeRow)
				? (edgeCol >= 0 ? Cursors.VSplit : Cursors.HSplit) : Cursors.Default;
			UpdateComment(row, col);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			dragOffset = resizeCol = resizeRow = -1;
			selecting = false;
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			Click?.Invoke(this, e);
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			if (MouseRow >= FixedRows && MouseCol >= 1 && MouseRow == activeRow) StartEdit(null);
		}

		/// <summary>A border between two columns in the header rows, or two rows in the fixed column.</summary>
		private bool ResizeEdge(Point p, int row, int col, out int edgeCol, out int edgeRow)
		{
			edgeCol = edgeRow = -1;
			if (AllowUserResizing == ResizeEnum.None || row < 0 || col < 0) return false;
			if (row < FixedRows)
			{
				Rectangle r = CellRect(row, col);
				if (p.X >= r.Right - 3) edgeCol = col;
				else if (p.X <= r.Left + 2 && col > 0) edgeCol = NextColumn(col, -1, false);
			}
			else if (col == 0)
			{
				Rectangle r = CellRect(row, col);
				if (p.Y >= r.Bottom - 3) edgeRow = row;
			}
			return edgeCol >= 0 || edgeRow >= 0;
		}

		/// <summary>What a click does in a cell of each type: toggle, drop down, press, follow.</summary>
		private void CellClicked(int row, int col, Point p, bool wasActive)
		{
			Rectangle merge = MergeOf(row, col);
			row = merge.Top; col = merge.Left;
			Rectangle bounds = Rectangle.FromLTRB(colX[col], rowY[row], colX[merge.Right - 1] + colW[merge.Right - 1], rowY[merge.Bottom - 1] + rowH[merge.Bottom - 1]);
			bool locked = IsLocked(row, col), buttonsWork = !locked || LockButton;
			switch (CellType(row, col))
			{
				case CellTypeEnum.CheckBox:
					if (!locked) UserSetText(row, col, ToggledText(row, col));
					break;
				case CellTypeEnum.ComboBox:
				case CellTypeEnum.Calendar:
					if (!locked && p.X >= bounds.Right - 17) StartEdit(null, true);
					break;
				case CellTypeEnum.Button:
					if (buttonsWork) ButtonClick?.Invoke(this, new ButtonClickEventArgs(row, col));
					break;
				case CellTypeEnum.EllipsisButton:
					if (buttonsWork && p.X >= bounds.Right - 17) ButtonClick?.Invoke(this, new ButtonClickEventArgs(row, col));
					break;
				case CellTypeEnum.HyperLink:
					if (buttonsWork) FollowLink(row, col);
					break;
				default:
					if (wasActive && SelectionMode == SelectionModeEnum.RowEdit) StartEdit(null);
					break;
			}
		}

		private void FollowLink(int row, int col)
		{
			var args = new HyperLinkClickEventArgs(row, col, GetData(row, col, false)?.Text ?? "");
			HyperLinkClick?.Invoke(this, args);
			if (string.IsNullOrEmpty(args.URL)) return;
			try { System.Diagnostics.Process.Start(args.URL); }
			catch (Exception) { }
		}

		/// <summary>A check box's text after a toggle: 1/0, or True/False where it holds a bound Boolean.</summary>
		private string ToggledText(int row, int col)
		{
			bool boolean = rows[row].DataRow != null || IsNewRow(row);
			return IsChecked(row, col) ? (boolean ? "False" : "0") : (boolean ? "True" : "1");
		}

		internal bool IsChecked(int row, int col)
		{
			string text = GetData(row, col, false)?.Text ?? "";
			return text == "1" || string.Equals(text, "True", StringComparison.OrdinalIgnoreCase);
		}
		#endregion

		#region Keyboard
		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right: case Keys.Tab: case Keys.Return: case Keys.Escape:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		/// <summary>Every character is the grid's to type, never a menu's mnemonic.</summary>
		protected override bool IsInputChar(char charCode) { return true; }

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			KeyDown?.Invoke(this, e);
			if (e.Handled) return;
			int row = activeRow, col = activeCol;
			switch (e.KeyCode)
			{
				case Keys.Up: MoveTo(NextRow(row, -1), col, e.Shift); break;
				case Keys.Down: MoveTo(NextRow(row, 1), col, e.Shift); break;
				case Keys.Left: MoveTo(row, NextColumn(col, -1, false), e.Shift); break;
				case Keys.Right: MoveTo(row, NextColumn(col, 1, false), e.Shift); break;
				case Keys.Tab: MoveTo(row, NextColumn(col, e.Shift ? -1 : 1, true)); break;
				case Keys.Return: MoveTo(NextRow(row, 1), col); break;
				case Keys.F2: StartEdit(null, true); break;
				case Keys.Space:
					if (CellType(row, col) == CellTypeEnum.CheckBox && !IsLocked(row, col)) { UserSetText(row, col, ToggledText(row, col)); e.Handled = true; }
					break;
				case Keys.V:
					if (e.Control && AllowUserPaste != ClipboardDataEnum.None) { PasteText(Clipboard.GetText(), row, col); e.Handled = true; }
					break;
				default: return;
			}
			e.Handled = true;
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (e.Handled || char.IsControl(e.KeyChar) || e.KeyChar == ' ' && CellType(activeRow, activeCol) == CellTypeEnum.CheckBox) return;
			StartEdit(e.KeyChar);
			e.Handled = true;
		}

		/// <summary>Tab- and newline-separated text written from a cell on, as the user typed it.</summary>
		internal void PasteText(string text, int row, int col)
		{
			string[] lines = (text ?? "").Replace("\r", "").TrimEnd('\n').Split('\n');
			for (int i = 0; i < lines.Length && row + i < rows.Count; i++)
			{
				string[] parts = lines[i].Split('\t');
				for (int j = 0; j < parts.Length && col + j < cols.Count; j++)
					if (!IsLocked(row + i, col + j)) UserSetText(row + i, col + j, parts[j]);
			}
		}
		#endregion

		#region Editing
		[System.ComponentModel.Browsable(false)]
		public short SelectionStart
		{
			get { return editor != null ? (short)editor.SelectionStart : selectionStart; }
			set { selectionStart = value; if (editor != null) editor.SelectionStart = Math.Min(value, editor.TextLength); }
		}

		/// <summary>The text the cell shows: a combo's display text for its stored value.</summary>
		internal string DisplayText(int row, int col)
		{
			string text = GetData(row, col, false)?.Text ?? "";
			if (text.Length == 0 && IsNull(row, col)) return NullText;
			if (CellType(row, col) != CellTypeEnum.ComboBox) return text;
			ComboBox combo = ComboOf(row, col);
			DataTable table = combo.DataSource as DataTable;
			if (table == null || combo.ValueMember.Length == 0 || combo.DisplayMember.Length == 0) return text;
			foreach (DataRow item in table.Rows)
				if (Convert.ToString(item[combo.ValueMember], CultureInfo.CurrentCulture) == text)
					return Convert.ToString(item[combo.DisplayMember], CultureInfo.CurrentCulture);
			return text;
		}

		private ComboBox ComboOf(int row, int col)
		{
			return ColumnInfo(col).CellType == CellTypeEnum.ComboBox ? ComboBox(col) : sharedCombo;
		}

		/// <summary>The column a RowEdit grid edits: the active one when it can be edited, else the row's first that can.</summary>
		private int EditColumn(int row, int col)
		{
			if (SelectionMode != SelectionModeEnum.RowEdit || !IsLocked(row, col)) return col;
			for (int c = 1; c < cols.Count; c++)
				if (cols[c].Visible && !IsLocked(row, c)) return c;
			return col;
		}

		/// <summary>Opens the in-place editor on the active cell, with a first typed character or the cell's text.</summary>
		internal void StartEdit(char? first, bool dropDown = false)
		{
			if (editor != null || dateEditor != null || activeRow < FixedRows) return;
			int row = activeRow, col = EditColumn(activeRow, activeCol);
			Rectangle merge = MergeOf(row, col);
			row = merge.Top; col = merge.Left;
			if (IsLocked(row, col)) return;
			CellTypeEnum type = CellType(row, col);
			ComputeLayout();
			EnsureVisible(row, col);
			Rectangle bounds = Rectangle.FromLTRB(colX[col], rowY[row], colX[merge.Right - 1] + colW[merge.Right - 1] - 1, rowY[merge.Bottom - 1] + rowH[merge.Bottom - 1] - 1);
			string text = GetData(row, col, false)?.Text ?? "";
			editRow = row; editCol = col;
			switch (type)
			{
				case CellTypeEnum.CheckBox: case CellTypeEnum.Button: case CellTypeEnum.HyperLink:
				case CellTypeEnum.Barcode: case CellTypeEnum.QRCode:
					return;
				case CellTypeEnum.Calendar: case CellTypeEnum.DateTimeBox: case CellTypeEnum.TimeBox:
					StartDateEdit(type, text, bounds, dropDown);
					return;
				case CellTypeEnum.ComboBox:
					if (ComboOf(row, col).Locked || ComboOf(row, col).ToolStripDropDown != null || dropDown) { OpenCombo(row, col, bounds); return; }
					break;
			}
			if (first.HasValue && !MaskAccepts(row, col, "", 0, first.Value)) { MaskError?.Invoke(this, new MaskErrorEventArgs(row, col)); Focus(); return; }   // the form's message box took the keyboard
			editor = new TextBox
			{
				BorderStyle = System.Windows.Forms.BorderStyle.None, Font = CellFont(row, col), Bounds = Rectangle.Inflate(bounds, -2, -2),
				MaxLength = ColumnInfo(col).MaxLength,
				Text = first.HasValue ? CaseOf(row, col, first.Value).ToString() : text,
				BackColor = CellBackColor(row, col), ForeColor = CellForeColor(row, col)
			};
			if (editor.MaxLength == 0) editor.MaxLength = short.MaxValue;
			editor.KeyPress += Editor_KeyPress;
			editor.KeyDown += Editor_KeyDown;
			editor.PreviewKeyDown += (s, e) => e.IsInputKey |= e.KeyCode == Keys.Tab;   // Editor_KeyDown's, not the next control's
			if (type == CellTypeEnum.ComboBox && ComboOf(row, col).AutoComplete) editor.TextChanged += Editor_AutoComplete;
			Controls.Add(editor);
			editor.Focus();
			editor.SelectionStart = editor.TextLength;
			EditRow?.Invoke(this, new EditRowEventArgs(row));
		}

		private void StartDateEdit(CellTypeEnum type, string text, Rectangle bounds, bool dropDown)
		{
			dateEditor = new DateTimePicker { Bounds = bounds, Font = CellFont(editRow, editCol) };
			if (type == CellTypeEnum.TimeBox) { dateEditor.Format = DateTimePickerFormat.Time; dateEditor.ShowUpDown = true; }
			else if (type == CellTypeEnum.DateTimeBox) { dateEditor.Format = DateTimePickerFormat.Custom; dateEditor.CustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern; }
			else dateEditor.Format = DateTimePickerFormat.Short;
			DateTime value;
			if (DateTime.TryParse(text, out value)) dateEditor.Value = value;
			dateEditor.KeyDown += Editor_KeyDown;
			Controls.Add(dateEditor);
			dateEditor.Focus();
			EditRow?.Invoke(this, new EditRowEventArgs(editRow));
		}

		/// <summary>Ends the edit: the new text goes into the cell, then CellChanging. EndCurrentEdit does the same by code.</summary>
		internal bool CommitEdit()
		{
			string text;
			if (editor != null) text = editor.Text;
			else if (dateEditor != null)
				text = dateEditor.Format == DateTimePickerFormat.Time ? dateEditor.Value.ToLongTimeString()
					: dateEditor.Format == DateTimePickerFormat.Short ? dateEditor.Value.ToShortDateString() : dateEditor.Value.ToString(dateEditor.CustomFormat);
			else return true;
			CloseEditor();
			UserSetText(editRow, editCol, text);
			return true;
		}

		private void CloseEditor()
		{
			Control closing = (Control)editor ?? dateEditor;
			editor = null; dateEditor = null;
			if (closing == null) return;
			bool hadFocus = closing.ContainsFocus;
			Controls.Remove(closing);
			closing.Dispose();
			if (hadFocus) Focus();
			Redraw();
		}

		/// <summary>A change made by the user: the text goes in (CellChange), then CellChanging.</summary>
		internal void UserSetText(int row, int col, string text)
		{
			if ((GetData(row, col, false)?.Text ?? "") == text) return;
			SetText(row, col, text);
			CellChanging?.Invoke(this, new CellChangingEventArgs(row, col));
		}

		public void EndCurrentEdit()
		{
			CommitEdit();
			ListManager?.EndCurrentEdit();
		}

		private void Editor_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Escape: CloseEditor(); break;
				case Keys.Return: CommitEdit(); break;
				case Keys.Tab: if (CommitEdit()) MoveTo(activeRow, NextColumn(activeCol, e.Shift ? -1 : 1, true)); break;
				case Keys.Up: if (CommitEdit()) MoveTo(NextRow(activeRow, -1), activeCol); break;
				case Keys.Down:
					if (e.Alt && editor != null && CellType(editRow, editCol) == CellTypeEnum.ComboBox) { CommitEdit(); StartEdit(null, true); }
					else if (CommitEdit()) MoveTo(NextRow(activeRow, 1), activeCol);
					break;
				default: return;
			}
			e.Handled = e.SuppressKeyPress = true;
		}

		private void Editor_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (char.IsControl(e.KeyChar)) return;
			if (!MaskAccepts(editRow, editCol, editor.Text, editor.SelectionStart, e.KeyChar, editor.SelectionLength))
			{
				e.Handled = true;
				MaskError?.Invoke(this, new MaskErrorEventArgs(editRow, editCol));
				editor?.Focus();   // the form's message box took the keyboard
				return;
			}
			char cased = CaseOf(editRow, editCol, e.KeyChar);
			if (cased != e.KeyChar)
			{
				e.Handled = true;
				editor.SelectedText = cased.ToString();
			}
		}

		private void Editor_AutoComplete(object sender, EventArgs e)
		{
			if (editor == null || editor.SelectionStart != editor.TextLength || editor.TextLength == 0) return;
			string typed = editor.Text;
			foreach (string item in ComboItems(ComboOf(editRow, editCol)))
			{
				if (item.Length > typed.Length && item.StartsWith(typed, StringComparison.OrdinalIgnoreCase))
				{
					editor.TextChanged -= Editor_AutoComplete;
					editor.Text = typed + item.Substring(typed.Length);
					editor.Select(typed.Length, item.Length - typed.Length);
					editor.TextChanged += Editor_AutoComplete;
					return;
				}
			}
		}

		private MaskEnum MaskOf(int row, int col) { return GetData(row, col, false)?.Mask ?? ColumnInfo(col).Mask; }

		private char CaseOf(int row, int col, char ch)
		{
			MaskEnum mask = MaskOf(row, col);
			return mask == MaskEnum.Upper ? char.ToUpper(ch) : mask == MaskEnum.Lower ? char.ToLower(ch) : ch;
		}

		/// <summary>Whether the mask lets the character be typed at the caret.</summary>
		internal bool MaskAccepts(int row, int col, string text, int caret, char ch, int selected = 0)
		{
			switch (MaskOf(row, col))
			{
				case MaskEnum.Letter: case MaskEnum.Upper: case MaskEnum.Lower:
					return char.IsLetter(ch);
				case MaskEnum.Digital:
					return char.IsDigit(ch);
				case MaskEnum.flexTextLettersNumbers:
					return char.IsLetterOrDigit(ch);
				case MaskEnum.Numeric:
					string result = text.Substring(0, caret) + ch + text.Substring(caret + selected);
					int decimals = ColumnInfo(col).DecimalLength, point = result.IndexOf('.');
					if (!(char.IsDigit(ch) || ch == '.' || ch == '-' || ch == '+')) return false;
					if (result.LastIndexOfAny(new[] { '-', '+' }) > 0 || point != result.LastIndexOf('.')) return false;
					return point < 0 || decimals < 0 || (decimals > 0 && result.Length - point - 1 <= decimals);
				default:
					return true;
			}
		}
		#endregion

		#region Combo lists
		internal static List<string> ComboItems(ComboBox combo)
		{
			DataTable table = combo.DataSource as DataTable;
			if (table == null) return combo.Items;
			var items = new List<string>();
			foreach (DataRow row in table.Rows) items.Add(Convert.ToString(row[combo.DisplayMember.Length > 0 ? combo.DisplayMember : combo.ValueMember]));
			return items;
		}

		/// <summary>Drops the cell's list (or the form's own popup) under the cell; ComboDropDown comes first.</summary>
		private void OpenCombo(int row, int col, Rectangle bounds)
		{
			ComboBox combo = ComboOf(row, col);
			if (combo == sharedCombo) combo.Items.Clear();
			ComboDropDown?.Invoke(this, new ComboDropDownEventArgs(row, col));
			Point below = new Point(bounds.Left, bounds.Bottom + 1);
			if (combo.ToolStripDropDown != null)
			{
				combo.ToolStripDropDown.Show(this, below);
				Grid hosted = combo.ToolStripDropDown.Items.OfType<ToolStripControlHost>().Select(h => h.Control).OfType<Grid>().FirstOrDefault();
				TrackKeys(combo.ToolStripDropDown, key => hosted?.OnKeyDown(new KeyEventArgs(key)));
				// Mono's table layout leaves a docked host at no size: give its control the popup's room.
				foreach (ToolStripItem item in combo.ToolStripDropDown.Items)
					if (item is ToolStripControlHost && item.Dock == DockStyle.Fill)
						((ToolStripControlHost)item).Control.Bounds = combo.ToolStripDropDown.ClientRectangle;
				return;
			}
			List<string> items = ComboItems(combo);
			ShowList(items, items.IndexOf(DisplayText(row, col)), combo.DropDownFont ?? defaultFont, bounds, index => combo.Pick(row, col, index));
		}

		/// <summary>A drop-down list under a cell; a click or Return picks an item.</summary>
		private void ShowList(List<string> items, int selected, Font font, Rectangle bounds, Action<int> picked)
		{
			ListBox list = new ListBox { Font = font, IntegralHeight = false, BorderStyle = System.Windows.Forms.BorderStyle.None };
			list.Items.AddRange(items.ToArray());
			list.SelectedIndex = selected;
			list.Size = new Size(Math.Max(bounds.Width, 60), Math.Min(Math.Max(1, items.Count), 10) * list.ItemHeight + 4);
			ToolStripDropDown popup = new ToolStripDropDown { AutoSize = false, Padding = Padding.Empty, Size = list.Size + new Size(2, 2) };
			ToolStripControlHost host = new ToolStripControlHost(list) { AutoSize = false, Size = list.Size, Margin = Padding.Empty };
			popup.Items.Add(host);
			dropList = list;
			Action pick = () =>
			{
				int index = list.SelectedIndex;
				popup.Close();
				if (index >= 0) picked(index);
			};
			list.MouseClick += (s, e) => pick();
			popup.Closed += (s, e) => { dropList = null; BeginInvoke((Action)popup.Dispose); };
			popup.Show(this, new Point(bounds.Left, bounds.Bottom + 1));
			list.Focus();
			TrackKeys(popup, key =>
			{
				if (key == Keys.Return) pick();
				else list.SelectedIndex = Math.Max(0, Math.Min(list.Items.Count - 1, list.SelectedIndex + (key == Keys.Down ? 1 : -1)));
			});
		}

		/// <summary>While the drop-down is open, Up, Down and Return go to its list or hosted grid (Mono sends
		/// every key to an open ToolStripDropDown, which eats them); Escape stays the drop-down's own. When it
		/// closes, the keyboard comes back to the grid.</summary>
		private void TrackKeys(ToolStripDropDown popup, Action<Keys> handle)
		{
			var filter = new DropDownKeys(key =>
			{
				if (IsDisposed || !popup.Visible) return false;
				handle(key);
				return true;
			});
			Application.AddMessageFilter(filter);
			ToolStripDropDownClosedEventHandler closed = null;
			closed = (s, e) =>
			{
				popup.Closed -= closed;
				Application.RemoveMessageFilter(filter);
				// Mono keeps a drop-down with no owner item as the keyboard capture after Close (only its own
				// Escape releases it) and reads its Handle at the next key or click: release it.
				typeof(ToolStrip).GetProperty("KeyboardActive", BindingFlags.Instance | BindingFlags.NonPublic)?.SetValue(popup, false);
				Focus();
			};
			popup.Closed += closed;
		}

		private sealed class DropDownKeys : IMessageFilter
		{
			private readonly Func<Keys, bool> handle;

			public DropDownKeys(Func<Keys, bool> handle) { this.handle = handle; }

			public bool PreFilterMessage(ref Message m)
			{
				const int WM_KEYDOWN = 0x100;
				Keys key = (Keys)(int)m.WParam & Keys.KeyCode;
				return m.Msg == WM_KEYDOWN && (key == Keys.Up || key == Keys.Down || key == Keys.Return) && handle(key);
			}
		}
		#endregion

		public void AboutBox()
		{
			MessageBox.Show("FlexCell grid stand-in: a small grid control written for the demo forms of this project.",
				"About", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
