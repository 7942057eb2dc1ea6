/*
 * Builds a property-sheet style grid and makes it behave like one. Row 0 and column 0 are hidden.
 * Column 1 holds the group images, column 2 the locked property names, and column 3 the values as
 * text, combo, ellipsis-button or hyperlink cells. Rows 1, 10, 15, 17 and 22 are group headers
 * with merged bold captions. Clicking a header swaps its image and shows or hides its rows through
 * SetRowVisible. The combo, button and hyperlink handlers choose their action by row number, so
 * every handler and the layout in Load rely on the same fixed rows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FlexCell;

namespace CSDemo
{
	public partial class frmDemo3 : System.Windows.Forms.Form
	{
		#region ---------- Windows Form ----------
		public frmDemo3()
		{
			InitializeComponent();
		}

		private void frmDemo3_Load(object sender, System.EventArgs e)
		{
			//置关闭重画模式
			grid1.AutoRedraw = false;

			//定义表格的行数和列数
			grid1.Cols = 4;
			// Rows 1 to 24 hold the sheet, and every row number used in this class points at one
			// of these fixed positions.
			grid1.Rows = 25;

			grid1.Row(0).Visible = false;
			grid1.Column(0).Visible = false;

			//设置被选中的单元区域呈处于编辑状态
			grid1.SelectionMode = SelectionModeEnum.RowEdit;

			//自动调整单元格尺寸
			grid1.AutoScale = true;

			//最后一列自动填充
			grid1.ExtendLastCol = true;

			//隐藏焦点矩形
			grid1.DisplayFocusRect = false;

			//当表格为只读状态时按钮仍可点击
			grid1.LockButton = true;

			//只读行时隐藏焦点矩形
			grid1.ReadonlyFocusRect = FocusRectEnum.None;

			//表格的外观
			grid1.BorderStyle = BorderStyleEnum.Light3D;
			grid1.ScrollBars = ScrollBarsEnum.Vertical;
			grid1.BackColorBkg = SystemColors.Control;
			grid1.GridColor = SystemColors.Control;
			grid1.DefaultFont = new Font("Tahoma", 8);

			// Column 1 is the narrow image column, coloured like the form background.
			FlexCell.Range temprng = grid1.Range(1, 1, grid1.Rows - 1, 1);
			temprng.Alignment = AlignmentEnum.MiddleLeft;
			temprng.BackColor = SystemColors.Control;

			//添加图片
			grid1.Images.Add(CSDemo.Properties.Resources.Image1, "Image1");
			// Image2 marks an open group and Image1 a closed one; grid1_Click swaps them by key.
			grid1.Images.Add(CSDemo.Properties.Resources.Image2, "Image2");

			//添加文本
			grid1.Cell(1, 1).SetImage("Image2");
			grid1.Cell(1, 2).Text = "Appearance";
			grid1.Cell(1, 2).FontBold = true;
			grid1.Range(1, 2, 1, 3).Merge();

			// The cell type picks the event: ComboBox cells (rows 2, 4, 7, 11-14) raise
			// ComboDropDown and EllipsisButton cells (rows 3, 6, 8, 9, 16) raise ButtonClick.
			grid1.Cell(2, 3).CellType = CellTypeEnum.ComboBox;
			grid1.Cell(4, 3).CellType = CellTypeEnum.ComboBox;
			grid1.Cell(7, 3).CellType = CellTypeEnum.ComboBox;
			grid1.Cell(3, 3).CellType = CellTypeEnum.EllipsisButton;
			grid1.Cell(6, 3).CellType = CellTypeEnum.EllipsisButton;
			grid1.Cell(8, 3).CellType = CellTypeEnum.EllipsisButton;
			grid1.Cell(9, 3).CellType = CellTypeEnum.EllipsisButton;

			grid1.Cell(2, 2).Text = "Appearance";
			grid1.Cell(2, 3).Text = "1 - 3D";
			grid1.Cell(3, 2).Text = "BackColor";
			grid1.Cell(3, 3).Text = "&HFFFFFF";
			grid1.Cell(4, 2).Text = "BorderStyle";
			grid1.Cell(4, 3).Text = "0 - None";
			grid1.Cell(5, 2).Text = "Caption";
			grid1.Cell(5, 3).Text = "Form1";
			grid1.Cell(6, 2).Text = "FillColor";
			grid1.Cell(6, 3).Text = "&HFFFFFF";
			grid1.Cell(7, 2).Text = "FillStyle";
			grid1.Cell(7, 3).Text = "0 - Solid";
			grid1.Cell(8, 2).Text = "ForeColor";
			grid1.Cell(8, 3).Text = "&H000000";
			grid1.Cell(9, 2).Text = "Picture";
			grid1.Cell(9, 3).Text = "Image1.bmp";

			grid1.Cell(10, 1).SetImage("Image2");
			grid1.Cell(10, 2).Text = "Behavior";
			grid1.Cell(10, 2).FontBold = true;
			grid1.Range(10, 2, 10, 3).Merge();

			grid1.Cell(12, 3).CellType = CellTypeEnum.ComboBox;
			grid1.Cell(13, 3).CellType = CellTypeEnum.ComboBox;
			grid1.Cell(14, 3).CellType = CellTypeEnum.ComboBox;
			grid1.Cell(11, 3).CellType = CellTypeEnum.ComboBox;

			grid1.Cell(11, 2).Text = "AutoRedraw";
			grid1.Cell(11, 3).Text = "False";
			grid1.Cell(12, 2).Text = "ClipControls";
			grid1.Cell(12, 3).Text = "True";
			grid1.Cell(13, 2).Text = "Enabled";
			grid1.Cell(13, 3).Text = "True";
			grid1.Cell(14, 2).Text = "Visible";
			grid1.Cell(14, 3).Text = "True";

			grid1.Cell(15, 1).SetImage("Image2");
			grid1.Cell(15, 2).Text = "Font";
			grid1.Cell(15, 2).FontBold = true;
			grid1.Range(15, 2, 15, 3).Merge();

			grid1.Cell(16, 3).CellType = CellTypeEnum.EllipsisButton;
			grid1.Cell(16, 2).Text = "Font";
			grid1.Cell(16, 3).Text = "Tahoma";

			grid1.Cell(17, 1).SetImage("Image2");
			grid1.Cell(17, 2).Text = "Position";
			grid1.Cell(17, 2).FontBold = true;
			grid1.Range(17, 2, 17, 3).Merge();
			grid1.Cell(18, 2).Text = "Height";
			grid1.Cell(18, 3).Text = "2000";
			grid1.Cell(19, 2).Text = "Left";
			grid1.Cell(19, 3).Text = "280";
			grid1.Cell(20, 2).Text = "Top";
			grid1.Cell(20, 3).Text = "360";
			grid1.Cell(21, 2).Text = "Width";
			grid1.Cell(21, 3).Text = "3600";

			grid1.Cell(22, 1).SetImage("Image2");
			grid1.Cell(22, 2).Text = "Other";
			grid1.Cell(22, 2).FontBold = true;
			grid1.Range(22, 2, 22, 3).Merge();
			grid1.Cell(23, 2).Text = "HomePage";
			grid1.Cell(23, 3).Text = "FlexCell Technologies";
			// grid1_HyperLinkClick reads this Tag for row 23; row 24 has no Tag.
			grid1.Cell(23, 3).Tag = "http://www.gridvendor.example/cn";
			grid1.Cell(23, 3).CellType = CellTypeEnum.HyperLink;
			grid1.Cell(23, 3).ForeColor = Color.Blue;
			grid1.Cell(24, 2).Text = "About";
			grid1.Cell(24, 3).Text = "About FlexCell";
			grid1.Cell(24, 3).CellType = CellTypeEnum.HyperLink;
			grid1.Cell(24, 3).ForeColor = Color.Blue;

			grid1.Column(1).Width = 18;
			grid1.Column(2).Width = 80;
			grid1.Column(3).Width = 80;

			// With the name columns locked, column 3 is the only editable one.
			grid1.Column(1).Locked = true;
			grid1.Column(2).Locked = true;

			//不能活动单元格所在
			grid1.Column(1).TabStop = false;
			grid1.Column(2).TabStop = false;

			// Every ComboBox cell shares ComboBox(0), and grid1_ComboDropDown fills its items for
			// each row.
			grid1.ComboBox(0).Locked = true;
			grid1.ComboBox(0).DropDownFont = grid1.DefaultFont;

			//显示表格
			grid1.AutoRedraw = true;
			grid1.Refresh();
		}

		private void frmDemo3_Resize(object sender, System.EventArgs e)
		{
			grid1.Size = ClientSize;
		}
		#endregion
		#region ---------- Grid Events ----------
		private void grid1_ButtonClick(object Sender, Grid.ButtonClickEventArgs e)
		{
			// Only rows with EllipsisButton cells appear here. Each writes a fixed value into the
			// active cell, and any other row changes nothing.
			switch (e.Row)
			{
				case 3:
					grid1.ActiveCell.Text = "&HFFFFFF";
					break;
				case 6:
					grid1.ActiveCell.Text = "&HFFFFFF";
					break;
				case 8:
					grid1.ActiveCell.Text = "&H000000";
					break;
				case 9:
					grid1.ActiveCell.Text = "(None)";
					break;
				case 16:
					grid1.ActiveCell.Text = "Arial";
					break;
			}
		}

		private void grid1_Click(object Sender, System.EventArgs e)
		{
			// Row 0 and column 0 are hidden, so positions below 1 are not body cells and are
			// ignored.
			if ((grid1.MouseRow < 1) || (grid1.MouseCol < 1))
			{
				return;
			}

			// The image key gives the state. A header showing Image2 is open, so a click swaps it
			// to Image1 and hides its rows. For example, clicking row 10 hides rows 11 to 14.
			// Cells with neither key change nothing.
			if (grid1.ActiveCell.ImageKey == "Image1")
			{
				grid1.ActiveCell.SetImage("Image2");

				// Each case maps a header row to its inclusive range of child rows, which must
				// match the layout built in frmDemo3_Load.
				switch (grid1.ActiveCell.Row)
				{
					case 1:
						SetRowVisible(2, 9, true);
						break;
					case 10:
						SetRowVisible(11, 14, true);
						break;
					case 15:
						SetRowVisible(16, 16, true);
						break;
					case 17:
						SetRowVisible(18, 21, true);
						break;
					case 22:
						SetRowVisible(23, 24, true);
						break;
				}
			}
			else if (grid1.ActiveCell.ImageKey == "Image2")
			{
				grid1.ActiveCell.SetImage("Image1");

				switch (grid1.ActiveCell.Row)
				{
					case 1:
						SetRowVisible(2, 9, false);
						break;
					case 10:
						SetRowVisible(11, 14, false);
						break;
					case 15:
						SetRowVisible(16, 16, false);
						break;
					case 17:
						SetRowVisible(18, 21, false);
						break;
					case 22:
						SetRowVisible(23, 24, false);
						break;
				}
			}
		}

		private void grid1_ComboDropDown(object Sender,Grid.ComboDropDownEventArgs e)
		{
			// The shared combo is filled for the row being opened. For example, row 4 gets six
			// entries and rows 11 to 14 get True and False, while rows with no case add nothing.
			FlexCell.ComboBox combo1 = grid1.ComboBox(0);

			switch (e.Row)
			{
				case 2:
					combo1.Items.Add("0 - Flat");
					combo1.Items.Add("1 - 3D");
					break;
				case 4:
					combo1.Items.Add("0 - None");
					combo1.Items.Add("1 - Fixed Single");
					combo1.Items.Add("2 - Sizable");
					combo1.Items.Add("3 - Fixed Dialog");
					combo1.Items.Add("4 - Fixed ToolWindow");
					combo1.Items.Add("5 - Sizable ToolWindow");
					break;
				case 7:
					combo1.Items.Add("0 - Solid");
					combo1.Items.Add("1 - Transparent");
					break;
				case 11:
				case 12:
				case 13:
				case 14:
					combo1.Items.Add("True");
					combo1.Items.Add("False");
					break;
			}
		}

		private void grid1_HyperLinkClick(object Sender,Grid.HyperLinkClickEventArgs e)
		{
			// Row 23 takes the URL from the cell's Tag. Row 24 sets an empty URL and opens the
			// grid's about box. Both set Changed along with the URL, and other rows leave e as it
			// is.
			switch (e.Row)
			{
				case 23:
					e.URL = grid1.Cell(e.Row, e.Col).Tag;
					e.Changed = true;
					break;
				case 24:
					e.URL = "";
					e.Changed = true;
					grid1.AboutBox();
					break;
			}
		}
		#endregion
		#region ---------- Menu ---------
		private void mnuQuit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void mnuAbout_Click(object sender, System.EventArgs e)
		{
			string msg = "本例程演示如何制作一个类似属性框样式的表格。";
			MessageBox.Show(msg, "演示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
		#endregion
		#region ---------- Other ----------
		/// <summary>
		/// Shows or hides rows Row1 to Row2 inclusive with redraw off, then refreshes once. It
		/// always ends with AutoRedraw on, whatever it was before. If Row1 &gt; Row2, no row
		/// changes but the grid still refreshes.
		/// </summary>
		private void SetRowVisible(int Row1, int Row2, bool Value)
		{
			grid1.AutoRedraw = false;
			for (int i = Row1; i <= Row2; i++)
			{
				grid1.Row(i).Visible = Value;
			}
			grid1.AutoRedraw = true;
			grid1.Refresh();
		}
		#endregion
	}
}
