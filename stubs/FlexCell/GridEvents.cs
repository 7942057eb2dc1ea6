// Stand-in for the FlexCell grid control that the demo forms use: the grid's own events, their
// arguments and delegates, nested in Grid as the forms name them.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FlexCell
{
	public partial class Grid
	{
		public delegate void ClickEventHandler(object Sender, EventArgs e);
		public delegate void MouseDownEventHandler(object Sender, MouseEventArgs e);
		public delegate void KeyDownEventHandler(object Sender, KeyEventArgs e);
		public delegate void ButtonClickEventHandler(object Sender, ButtonClickEventArgs e);
		public delegate void ComboDropDownEventHandler(object Sender, ComboDropDownEventArgs e);
		public delegate void OwnerDrawCellEventHandler(object Sender, OwnerDrawCellEventArgs e);
		public delegate void CellChangeEventHandler(object Sender, CellChangeEventArgs e);
		public delegate void CellChangingEventHandler(object Sender, CellChangingEventArgs e);
		public delegate void EditRowEventHandler(object Sender, EditRowEventArgs e);
		public delegate void LeaveCellEventHandler(object Sender, LeaveCellEventArgs e);
		public delegate void LeaveRowEventHandler(object Sender, LeaveRowEventArgs e);
		public delegate void MaskErrorEventHandler(object Sender, MaskErrorEventArgs e);
		public delegate void HyperLinkClickEventHandler(object Sender, HyperLinkClickEventArgs e);
		public delegate void BeforeUserDeleteRowEventHandler(object Sender, BeforeUserDeleteRowEventArgs e);

		public new event ClickEventHandler Click;
		public new event MouseDownEventHandler MouseDown;
		public new event KeyDownEventHandler KeyDown;
		public event ButtonClickEventHandler ButtonClick;
		public event ComboDropDownEventHandler ComboDropDown;
		public event OwnerDrawCellEventHandler OwnerDrawCell;
		public event CellChangeEventHandler CellChange;
		public event CellChangingEventHandler CellChanging;
		public event EditRowEventHandler EditRow;
		public event LeaveCellEventHandler LeaveCell;
		public event LeaveRowEventHandler LeaveRow;
		public event MaskErrorEventHandler MaskError;
		public event HyperLinkClickEventHandler HyperLinkClick;
		public event BeforeUserDeleteRowEventHandler BeforeUserDeleteRow;

		public class CellEventArgs : EventArgs
		{
			public int Row { get; }
			public int Col { get; }
			public CellEventArgs(int row, int col) { Row = row; Col = col; }
		}

		public class ButtonClickEventArgs : CellEventArgs
		{
			public ButtonClickEventArgs(int row, int col) : base(row, col) { }
		}

		public class ComboDropDownEventArgs : CellEventArgs
		{
			public ComboDropDownEventArgs(int row, int col) : base(row, col) { }
		}

		public class CellChangeEventArgs : CellEventArgs
		{
			public CellChangeEventArgs(int row, int col) : base(row, col) { }
		}

		public class CellChangingEventArgs : CellEventArgs
		{
			public CellChangingEventArgs(int row, int col) : base(row, col) { }
		}

		public class MaskErrorEventArgs : CellEventArgs
		{
			public MaskErrorEventArgs(int row, int col) : base(row, col) { }
		}

		public class LeaveCellEventArgs : CellEventArgs
		{
			public bool Cancel { get; set; }
			public LeaveCellEventArgs(int row, int col) : base(row, col) { }
		}

		public class EditRowEventArgs : EventArgs
		{
			public int Row { get; }
			public EditRowEventArgs(int row) { Row = row; }
		}

		public class LeaveRowEventArgs : EventArgs
		{
			public int Row { get; }
			public bool Cancel { get; set; }
			public LeaveRowEventArgs(int row) { Row = row; }
		}

		public class BeforeUserDeleteRowEventArgs : EventArgs
		{
			public bool Cancel { get; set; }
		}

		public class HyperLinkClickEventArgs : CellEventArgs
		{
			public string URL { get; set; }
			public bool Changed { get; set; }
			public HyperLinkClickEventArgs(int row, int col, string url) : base(row, col) { URL = url; }
		}

		public class OwnerDrawCellEventArgs : CellEventArgs
		{
			public Rectangle Bounds { get; }
			public IntPtr hDC { get; }
			public Graphics Graphics { get; }
			public bool Handled { get; set; }
			public OwnerDrawCellEventArgs(int row, int col, Rectangle bounds, IntPtr hdc, Graphics graphics) : base(row, col)
			{
				Bounds = bounds; hDC = hdc; Graphics = graphics;
			}
		}
	}
}
