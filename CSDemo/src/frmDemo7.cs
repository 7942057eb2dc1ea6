/*
 * Shows a sortable order table in a FlexCell grid whose last row holds running totals. The Load
 * handler turns on user sorting, pasting and resizing, and builds a two-row merged header. It
 * fills eight data rows with a name, a company, a unit price and a quantity, and sets up a bold,
 * locked totals row that is frozen at the bottom. grid1_CellChange keeps the derived values in
 * step. When a price or quantity changes in a data row, it recomputes that row's amount as price
 * times quantity and rewrites the totals in the bottom row.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CSDemo
{
	/// <summary>
	/// Summary description for Demo7.
	/// </summary>
    public class frmDemo7 : System.Windows.Forms.Form
	{
        private System.ComponentModel.IContainer components;
        private FlexCell.Grid grid1;
        internal System.Windows.Forms.MenuStrip MenuStrip1;
        internal System.Windows.Forms.ToolStripMenuItem mnuFile;
        internal System.Windows.Forms.ToolStripMenuItem mnuQuit;
        internal System.Windows.Forms.ToolStripMenuItem mnuAbout;

		public frmDemo7()
		{
			InitializeComponent();
		}


		private void frmDemo7_Load(object sender, System.EventArgs e)
		{
			grid1.AutoRedraw = false;

			// User paste, resizing in both directions and column sorting are enabled. Selection
			// works list-box style, with no focus rectangle.
			grid1.AllowUserPaste = FlexCell.ClipboardDataEnum.flexUserPasteValue;
            grid1.AllowUserResizing = FlexCell.ResizeEnum.flexResizeBoth;
            grid1.AllowUserSort = true;
            grid1.AutoScale = true;
            grid1.DisplayFocusRect = false;
            // ExtendLastCol lets the final column stretch over any width left over.
            grid1.ExtendLastCol = true;
            grid1.SelectionMode = FlexCell.SelectionModeEnum.flexSelectionByListBox;
            grid1.FixedRowColStyle = FlexCell.FixedRowColStyleEnum.flex3D;
			grid1.SortIndicatorColor = Color.White;

			grid1.BoldFixedCell = false;
			grid1.CommentWindowWidth = 250;

			//Build the grid
			grid1.Rows = 11;
			// Rows = 11 with two fixed header rows leaves rows 2 to 10, which hold eight data rows
			// and one totals row.
			grid1.Cols = 6;
			grid1.FixedRows = 2;

			// The last row (index 10) is frozen at the bottom and serves as the totals row.
			grid1.FrozenBottomRows = 1;

            // Columns 0, 1 and 2 each span both header rows. Row 0 across columns 3 to 5 forms a
            // group heading over the price, quantity and amount labels in row 1.
            grid1.Range(0, 0, 1, 0).Merge();
            grid1.Range(0, 1, 1, 1).Merge();
            grid1.Range(0, 2, 1, 2).Merge();
            grid1.Range(0, 3, 0, 5).Merge();
            grid1.Range(0, 1, 1, 5).Alignment = FlexCell.AlignmentEnum.flexAlignCenterCenter;

            // The totals row takes its label in column 3 along with a cell comment. Its cells get
            // the fixed-cell back colour, are locked and are shown in bold.
            grid1.Cell(grid1.Rows - 1, 3).Text = "合计：";
            grid1.Cell(grid1.Rows - 1, 3).Comment = "这是一个冻结行，不参与排序，会一直显示在表格的底部。";
            grid1.Cell(grid1.Rows - 1, 3).Alignment = FlexCell.AlignmentEnum.flexAlignRightCenter;
            grid1.Range(grid1.Rows - 1, 1, grid1.Rows - 1, 5).BackColor = grid1.BackColorFixed;
            grid1.Range(grid1.Rows - 1, 1, grid1.Rows - 1, 5).Locked = true;
            grid1.Range(grid1.Rows - 1, 1, grid1.Rows - 1, 5).FontBold = true;
			grid1.Column(0).Width = 18;
			grid1.Column(1).Width = 190;
			grid1.Column(2).Width = 180;
			grid1.Column(3).Width = 80;
			grid1.Column(4).Width = 80;
			grid1.Column(5).Width = 80;
			grid1.Column(3).Alignment = FlexCell.AlignmentEnum.flexAlignRightCenter;
			grid1.Column(4).Alignment = FlexCell.AlignmentEnum.flexAlignRightCenter;
			grid1.Column(5).Alignment = FlexCell.AlignmentEnum.flexAlignRightCenter;
			// Columns 3 to 5 take numbers only. Price and amount show two decimals, and quantity
			// has no DecimalLength set.
			grid1.Column(3).Mask = FlexCell.MaskEnum.flexMaskNumber;
			grid1.Column(4).Mask = FlexCell.MaskEnum.flexMaskNumber;
			grid1.Column(5).Mask = FlexCell.MaskEnum.flexMaskNumber;
			grid1.Column(3).DecimalLength = 2;
			grid1.Column(5).DecimalLength = 2;
			// The amount column is locked because its values are written by grid1_CellChange.
			grid1.Column(5).Locked = true;

			grid1.Cell(0, 1).Text = "组件名称";
			grid1.Cell(0, 2).Text = "公司";
			grid1.Cell(0, 3).Text = "定单";
			grid1.Cell(1, 3).Text = "单价";
			grid1.Cell(1, 4).Text = "数量";
			grid1.Cell(1, 5).Text = "金额";

			// Data rows 2 to 9 receive only price and quantity here; column 5 is not filled in
			// this method.
			grid1.Cell(2, 1).Text = "Spread V6.0";
			grid1.Cell(2, 2).Text = "FarPoint Technologies";
			grid1.Cell(2, 3).Text = "592";
            grid1.Cell(2, 4).Text = "6";
			
			grid1.Cell(3, 1).Text = "VSFlexGrid Pro V8.0 Q4 2003";
			grid1.Cell(3, 2).Text = "ComponentOne";
			grid1.Cell(3, 3).Text = "389";
			grid1.Cell(3, 4).Text = "4";

			grid1.Cell(4, 1).Text = "True DBGrid Pro";
			grid1.Cell(4, 2).Text = "ComponentOne";
			grid1.Cell(4, 3).Text = "389";
			grid1.Cell(4, 4).Text = "2";

			grid1.Cell(5, 1).Text = "itGrid";
			grid1.Cell(5, 2).Text = "it-partners.com";
			grid1.Cell(5, 3).Text = "579";
			grid1.Cell(5, 4).Text = "3";
			
			grid1.Cell(6, 1).Text = "Janus GridEX";
			grid1.Cell(6, 2).Text = "Janus Systems";
			grid1.Cell(6, 3).Text = "320";
			grid1.Cell(6, 4).Text = "5";
			
			grid1.Cell(7, 1).Text = "#Grid V2.0";
			grid1.Cell(7, 2).Text = "Data Dynamics";
			grid1.Cell(7, 3).Text = "291";
			grid1.Cell(7, 4).Text = "1";

            grid1.Cell(8, 1).Text = "ExpressQuantumGrid Suite V4.5.1";
            grid1.Cell(8, 2).Text = "Developer Express";
            grid1.Cell(8, 3).Text = "341";
            grid1.Cell(8, 4).Text = "3";

            grid1.Cell(9, 1).Text = "FlexCell Grid Control";
            grid1.Cell(9, 2).Text = "FlexCell Technologies";
            grid1.Cell(9, 3).Text = "159";
            grid1.Cell(9, 4).Text = "1";

            // Sorts on the amount column in descending order and marks that column with a
            // text-style sort indicator.
            grid1.Column(5).Sort(FlexCell.SortEnum.flexSortDescending);
            grid1.Column(5).UserSortIndicator = FlexCell.SortIndicatorEnum.flexSortIndicatorText;

            grid1.AutoRedraw = true;
			grid1.Refresh();
		}

		private void frmDemo7_Resize(object sender, System.EventArgs e)
		{
            grid1.Size = this.ClientSize;
		}

		/// <summary>
		/// Only data rows are handled, from FixedRows (2) up to Rows - 2 (9). Changes reported for
		/// the header rows or for totals row 10 fall outside this check.
		/// </summary>
		private void grid1_CellChange(object Sender, FlexCell.Grid.CellChangeEventArgs e)
		{
			long LVal;
			float FVal;
			if ((e.Row >= grid1.FixedRows) & (e.Row < grid1.Rows - 1))
			{
				if (e.Col == 3) //我们需要监视单价这一列
				{
					// The amount is computed only when both price and quantity are non-empty;
					// otherwise it is cleared, so a half-filled row adds nothing to the total. For
					// example, price 592 and quantity 6 give 3552.
					if ((grid1.Cell(e.Row, 3).Text != "") & (grid1.Cell(e.Row, 4).Text != ""))
					{
						FVal = grid1.Cell(e.Row, 3).SingleValue * grid1.Cell(e.Row, 4).SingleValue;
						grid1.Cell(e.Row, 5).Text = FVal.ToString();
					}
					else
					{
						grid1.Cell(e.Row, 5).Text = "";
					}
					// The amount total is rebuilt from scratch over rows 2 to Rows - 2, so it
					// stays correct after any edit or clear. The start index 2 matches FixedRows.
					FVal = 0;
					for (int i = 2; i < grid1.Rows - 1; i++)
					{
						FVal = FVal + grid1.Cell(i, 5).SingleValue;
					}
					// Writes the sum into the amount column of the totals row.
					grid1.Cell(grid1.Rows - 1, 5).Text = FVal.ToString();
				}
				else if (e.Col == 4) //我们需要监视数量这一列
				{
					if ((grid1.Cell(e.Row, 3).Text != "")
							& (grid1.Cell(e.Row, 4).Text != ""))
					{
						FVal = grid1.Cell(e.Row, 3).SingleValue * grid1.Cell(e.Row, 4).SingleValue;
						grid1.Cell(e.Row, 5).Text = FVal.ToString();
					}
					else
					{
						grid1.Cell(e.Row, 5).Text = "";
					}
					// A quantity edit also changes the quantity total, which is summed as whole
					// numbers through LongValue. With the loaded data this gives 6+4+2+3+5+1+3+1 =
					// 25.
					LVal = 0;
					for (int i = 2; i < grid1.Rows - 1; i++)
					{
						LVal = LVal + grid1.Cell(i, 4).LongValue;
					}
					grid1.Cell(grid1.Rows - 1, 4).Text = LVal.ToString();
					// The amount total is then refreshed the same way as for a price edit.
					FVal = 0;
					for (int i = 2; i < grid1.Rows - 1; i++)
					{
						FVal = FVal + grid1.Cell(i, 5).SingleValue;
					}
					grid1.Cell(grid1.Rows - 1, 5).Text = FVal.ToString();
				}
			}
		}

		private void mnuQuit_Click(object sender, System.EventArgs e)
		{
            Close();
		}

		private void mnuAbout_Click(object sender, System.EventArgs e)
		{
			string msg = "本例程演示如何对表格内容进行排序。";
            MessageBox.Show(msg, "演示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
		}

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only when managed resources are being released and it
            // exists; base disposal always runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.grid1 = new FlexCell.Grid();
            this.MenuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuQuit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grid1
            // 
            this.grid1.DefaultFont = new System.Drawing.Font("Tahoma", 8F);
            this.grid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid1.Location = new System.Drawing.Point(0, 25);
            this.grid1.Name = "grid1";
            this.grid1.Size = new System.Drawing.Size(639, 421);
            this.grid1.TabIndex = 0;
            this.grid1.CellChange += new FlexCell.Grid.CellChangeEventHandler(this.grid1_CellChange);
            // 
            // MenuStrip1
            // 
            this.MenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuAbout});
            this.MenuStrip1.Location = new System.Drawing.Point(0, 0);
            this.MenuStrip1.Name = "MenuStrip1";
            this.MenuStrip1.Size = new System.Drawing.Size(639, 25);
            this.MenuStrip1.TabIndex = 3;
            this.MenuStrip1.Text = "MenuStrip1";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuQuit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(58, 21);
            this.mnuFile.Text = "文件(&F)";
            // 
            // mnuQuit
            // 
            this.mnuQuit.Name = "mnuQuit";
            this.mnuQuit.Size = new System.Drawing.Size(118, 22);
            this.mnuQuit.Text = "退出(&Q)";
            this.mnuQuit.Click += new System.EventHandler(this.mnuQuit_Click);
            // 
            // mnuAbout
            // 
            this.mnuAbout.Name = "mnuAbout";
            this.mnuAbout.Size = new System.Drawing.Size(60, 21);
            this.mnuAbout.Text = "关于(&A)";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // frmDemo7
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(639, 446);
            this.Controls.Add(this.grid1);
            this.Controls.Add(this.MenuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDemo7";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Demo7 - 排序";
            this.Load += new System.EventHandler(this.frmDemo7_Load);
            this.MenuStrip1.ResumeLayout(false);
            this.MenuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

	}
}
