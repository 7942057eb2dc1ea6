/*
 * Shows a 100-row, 6-column grid in a light blue scheme, with three report titles set up for the
 * print preview menu item to show. The Load handler builds the grid once. The colour menu items
 * swap its border, header and scrollbar colours in place, and the arrow item toggles the text of
 * the corner cell. Each restyle turns AutoRedraw off, sets the colours, turns AutoRedraw back on
 * and calls Refresh.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FlexCell;
using CSDemo.Properties;

namespace CSDemo
{
	public partial class frmDemo9 : System.Windows.Forms.Form
	{
		public frmDemo9()
		{
			InitializeComponent();
		}
		private void frmDemo9_Load(System.Object sender, System.EventArgs e)
		{
			// Painting is turned off while the look, size and content are set, then turned back on
			// with a Refresh after the rows are filled, so the grid is drawn once, not per change.
			grid1.AutoRedraw = false;
			grid1.AutoScale = true;
			grid1.BoldFixedCell = false;
			grid1.DisplayClientBorder = false;
			grid1.FixedRowColStyle = FlexCell.FixedRowColStyleEnum.Both;
			grid1.ScrollBarStyle = FlexCell.ScrollBarStyleEnum.Both;
			grid1.BorderStyle = FlexCell.BorderStyleEnum.FixedSingle;
			grid1.BorderColor = Color.FromArgb(101, 147, 207);
			grid1.BackColorFixed = Color.FromArgb(229, 236, 244);
			grid1.BackColorFixedSel = Color.FromArgb(229, 236, 244);
			grid1.BackColorSel = Color.FromArgb(192, 192, 192);
			grid1.SelectionBorderColor = Color.White;
			grid1.GridColor = Color.FromArgb(208, 215, 229);
			grid1.BackColorBkg = Color.White;
			grid1.BackColorScrollBar = Color.FromArgb(235, 242, 250);
			grid1.DefaultFont = new System.Drawing.Font("Times New Roman", 10.5f, System.Drawing.FontStyle.Regular);
			//打印预览相关属性
			grid1.PageSetup.TopMargin = 1.5f;
			grid1.PageSetup.BottomMargin = 2.4f;
			grid1.PageSetup.FooterMargin = 2;
			grid1.PageSetup.CenterHorizontally = true;
			grid1.PageSetup.PrintGridLines = true;
			grid1.PageSetup.PrintFixedRow = true;
			// 设置行数和列数
			grid1.Rows = 101;
			grid1.Cols = 7;
			grid1.DefaultRowHeight = 22;
			grid1.Column(0).Width = 22;
			int i;
			for (i = 1; i <= 6; i++) {
				grid1.Column(i).Width = 96;
				// Header letters come from character code 64 + i, so columns 1 to 6 get A to F.
				grid1.Cell(0, i).Text = Convert.ToChar(64 + i).ToString();
			}
			int r;
			// Only column 1 gets text, so row 5 shows "Row 5"; the other data cells stay empty.
			for (r = 1; r <= 100; r++) {
				grid1.Cell(r, 1).Text = "Row " + r.ToString();
			}
			grid1.AutoRedraw = true;
			grid1.Refresh();
			// 装载图片，以供报表标题使用
			grid1.Images.Add(CSDemo.Properties.Resources.logo, "logo");
			// 添加报表标题
			//    第1行的标题，采用默认设置
			grid1.ReportTitles.Add(new FlexCell.ReportTitle());
			// Item is counted from 1 here, so Item(1) is the default title added just above; it
			// gets the image registered under the key "logo".
			grid1.ReportTitles.Item(1).ImageKey = "logo";
			grid1.ReportTitles.Add(new FlexCell.ReportTitle("Main Report Title", new System.Drawing.Font("Times New Roman", 20f, System.Drawing.FontStyle.Regular), System.Windows.Forms.HorizontalAlignment.Center, Color.Black, true, 0));
			grid1.ReportTitles.Add(new FlexCell.ReportTitle("Date: &D|Test|Page &P of &N", new System.Drawing.Font("Times New Roman", 10.5f, System.Drawing.FontStyle.Regular), System.Windows.Forms.HorizontalAlignment.Left, Color.Black, true, 0));
			// Only the third title is aligned to the header; the first two keep their default
			// alignment target.
			grid1.ReportTitles.Item(3).AlignTo = AlignToEnum.Header;
		}
		private void frmDemo9_Resize(System.Object sender, System.EventArgs e)
		{
			// Keeps the grid the same size as the form's client area.
			grid1.Size = this.ClientSize;
		}
		#region 使用菜单操作
		private void mnuPrintPreview_Click(object sender, System.EventArgs e)
		{
			grid1.PrintPreview();
		}
		private void mnuQuit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		private void mnuAbout_Click(object sender, System.EventArgs e)
		{
			string msg = "本例程演示如何设置报表标题，请点击 [打印预览] 菜单观看效果。";
			MessageBox.Show(msg, "演示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
		private void mnuColor1_Click(object sender, System.EventArgs e)
		{
			// The three colour items act as a radio group: each handler checks its own item and
			// clears the other two by hand.
			mnuColor1.Checked = true;
			mnuColor2.Checked = false;
			mnuColor3.Checked = false;
			// Painting is paused so the four colour changes below repaint once, at the Refresh.
			grid1.AutoRedraw = false;
			// These are the same values Load uses, so this item restores the startup scheme. Only
			// these four colours differ between schemes; the selection, grid line and background
			// colours set in Load stay the same.
			grid1.BorderColor = Color.FromArgb(101, 147, 207);
			grid1.BackColorFixed = Color.FromArgb(229, 236, 244);
			grid1.BackColorFixedSel = Color.FromArgb(229, 236, 244);
			grid1.BackColorScrollBar = Color.FromArgb(235, 242, 250);
			grid1.AutoRedraw = true;
			grid1.Refresh();
		}
		private void mnuColor2_Click(object sender, System.EventArgs e)
		{
			mnuColor1.Checked = false;
			mnuColor2.Checked = true;
			mnuColor3.Checked = false;
			grid1.AutoRedraw = false;
			grid1.BorderColor = Color.FromArgb(86, 153, 165);
			grid1.BackColorFixed = Color.FromArgb(230, 240, 242);
			grid1.BackColorFixedSel = Color.FromArgb(230, 240, 242);
			grid1.BackColorScrollBar = Color.FromArgb(238, 245, 247);
			grid1.AutoRedraw = true;
			grid1.Refresh();
		}
		private void mnuColor3_Click(object sender, System.EventArgs e)
		{
			mnuColor1.Checked = false;
			mnuColor2.Checked = false;
			mnuColor3.Checked = true;
			grid1.AutoRedraw = false;
			grid1.BorderColor = Color.FromArgb(128, 128, 192);
			grid1.BackColorFixed = Color.FromArgb(240, 240, 247);
			grid1.BackColorFixedSel = Color.FromArgb(240, 240, 247);
			grid1.BackColorScrollBar = Color.FromArgb(240, 240, 247);
			grid1.AutoRedraw = true;
			grid1.Refresh();
		}
		private void mnuDisplayArrow_Click(object sender, System.EventArgs e)
		{
			// The check mark tracks whether the arrow is shown, so each click flips the check and
			// rewrites the corner cell at row 0, column 0.
			if (mnuDisplayArrow.Checked) {
				mnuDisplayArrow.Checked = false;
				// 使用一个空格，以清除箭头
				grid1.Cell(0, 0).Text = " ";
			} else {
				mnuDisplayArrow.Checked = true;
				grid1.Cell(0, 0).Text = "";
			}
		}
		#endregion
	}
}
