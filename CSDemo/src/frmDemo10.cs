/*
 * Shows a product list in a FlexCell grid bound to an in-memory DataTable, with a second table
 * feeding a category drop-down. The Load handler builds both tables and binds the grid, then
 * overrides the header text, widths and column behaviour. After that, each menu toggle flips its
 * own check mark and copies it to a grid property. The LeaveRow, MaskError and BeforeUserDeleteRow
 * handlers gate edits, and LeaveRow rereads the verify check on every call, so toggling it applies
 * at the next row change.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CSDemo
{
	/// <summary>
	/// CS_Demo10 的摘要说明。
	/// </summary>
	public class frmDemo10 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Bound source of the grid; its five columns in order appear as grid columns 1 to 5, with
		/// column 0 left for the row arrow.
		/// </summary>
		private System.Data.DataTable productTable;
		/// <summary>
		/// Lookup rows for the category drop-down; its Byte ID matches the Byte Category column of
		/// productTable.
		/// </summary>
		private System.Data.DataTable categoryTable;
		/// <summary>
		/// Disposed in Dispose only when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private FlexCell.Grid grid1;
		internal System.Windows.Forms.MenuStrip MenuStrip1;
		internal System.Windows.Forms.ToolStripMenuItem mnuFile;
		internal System.Windows.Forms.ToolStripMenuItem mnuQuit;
		internal System.Windows.Forms.ToolStripMenuItem mnuAbout;
		private System.Windows.Forms.ToolStripMenuItem mnuAllowUserSort;
		private System.Windows.Forms.ToolStripMenuItem mnuRemoveSort;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem mnuAllowNew;
		private System.Windows.Forms.ToolStripMenuItem mnuNullText;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem mnuAddNew;
		private System.Windows.Forms.ToolStripMenuItem mnuDeleteRows;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem mnuVerifyData;
		private System.Windows.Forms.ToolStripMenuItem mnuAllowFilter;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;

		public frmDemo10()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}


		private void frmDemo10_Load(object sender, System.EventArgs e)
		{
			// Products DataTable
			productTable = new DataTable();
			// Column order fixes the grid column each value lands in, so Cell(0,n), Column(n) and
			// the LeaveRow checks all depend on it.
			productTable.Columns.Add("Product ID", Type.GetType("System.Int32"));
			productTable.Columns.Add("Product Name", Type.GetType("System.String") );
			productTable.Columns.Add("Category", Type.GetType("System.Byte") );
			productTable.Columns.Add("Unit Price", Type.GetType("System.Double") );
			productTable.Columns.Add("Discontinued", Type.GetType("System.Boolean") );


			// Values go in column order; integer prices such as 18 and category numbers such as 0
			// are converted by the DataTable to the Double and Byte column types.
			productTable.Rows.Add(new Object[]{1, "Chai", 0, 18, false});
			productTable.Rows.Add(new Object[]{2, "Chang", 0, 19, false});
			productTable.Rows.Add(new Object[]{3, "Aniseed Syrup", 1, 10, false});
			productTable.Rows.Add(new Object[]{4, "Chef Anton's Cajun Seasoning", 1, 22, true});
			productTable.Rows.Add(new Object[]{5, "Chef Anton's Gumbo Mix", 1, 21.35, true});
			productTable.Rows.Add(new Object[]{6, "Grandma's Boysenberry Spread", 1, 25, false});
			// Category numbers must be IDs in categoryTable (0 to 7) for the drop-down to show a
			// name; here 6 is shown as Produce.
			productTable.Rows.Add(new Object[]{7, "Uncle Bob's Organic Dried Pears", 6, 30, false});
			productTable.Rows.Add(new Object[]{8, "Northwoods Cranberry Sauce", 1, 40, false});
			productTable.Rows.Add(new Object[]{9, "Mishi Kobe Niku", 5, 97, true});
			productTable.Rows.Add(new Object[]{10, "Ikura", 7, 31, true});
			productTable.Rows.Add(new Object[]{11, "Queso Cabrales", 3, 21, false});
			productTable.Rows.Add(new Object[]{12, "Queso Manchego La Pastora", 3, 38, false});
			productTable.Rows.Add(new Object[]{13, "Konbu", 7, 6, false});
			productTable.Rows.Add(new Object[]{14, "Tofu", 6, 23.25, false});
			productTable.Rows.Add(new Object[]{15, "Genen Shouyu", 1, 15.5, false});
			productTable.Rows.Add(new Object[]{16, "Pavlova", 2, 17.45, false});
			productTable.Rows.Add(new Object[]{17, "Alice Mutton", 5, 39, true});
			productTable.Rows.Add(new Object[]{18, "Carnarvon Tigers", 7, 62.5, false});
			productTable.Rows.Add(new Object[]{19, "Teatime Chocolate Biscuits", 2, 9.2, false});
			productTable.Rows.Add(new Object[]{20, "Sir Rodney's Marmalade", 2, 81, false});
			productTable.Rows.Add(new Object[]{21, "Sir Rodney's Scones", 2, 10, false});
			productTable.Rows.Add(new Object[]{22, "Nord-Ost Matjeshering", 7, 25.89, false});
			productTable.Rows.Add(new Object[]{23, "Gorgonzola Telino", 3, 12.5, false});
			productTable.Rows.Add(new Object[]{24, "Mascarpone Fabioli", 3, 32, false});
			productTable.Rows.Add(new Object[]{25, "Geitost", 3, 2.5, false});
			productTable.Rows.Add(new Object[]{26, "Sasquatch Ale", 0, 14, false});
			productTable.Rows.Add(new Object[]{27, "Steeleye Stout", 0, 18, false});
			productTable.Rows.Add(new Object[]{28, "Inlagd Sill", 7, 19, false});
			productTable.Rows.Add(new Object[]{29, "Gravad lax", 7, 26, false});
			productTable.Rows.Add(new Object[]{30, "Chartreuse verte", 0, 18, false});
			productTable.Rows.Add(new Object[]{31, "Boston Crab Meat", 7, 18.4, false});
			productTable.Rows.Add(new Object[]{32, "Jack's New England Clam Chowder", 7, 9.65, false});
			productTable.Rows.Add(new Object[]{33, "Singaporean Hokkien Fried Mee", 4, 14, true});
			productTable.Rows.Add(new Object[]{34, "Ipoh Coffee", 0, 46, false});
			productTable.Rows.Add(new Object[]{35, "Gula Malacca", 1, 19.45, false});
			productTable.Rows.Add(new Object[]{36, "Spegesild", 7, 12, false});
			productTable.Rows.Add(new Object[]{37, "Zaanse koeken", 2, 9.5, false});
			productTable.Rows.Add(new Object[]{38, "Chocolade", 2, 12.75, false});
			productTable.Rows.Add(new Object[]{39, "Maxilaku", 2, 20, false});
			productTable.Rows.Add(new Object[]{40, "Outback Lager", 0, 15, false});

			categoryTable = new DataTable();

			categoryTable.Columns.Add("ID", Type.GetType("System.Byte") );
			categoryTable.Columns.Add("Name", Type.GetType("System.String") );

			categoryTable.Rows.Add(new Object[]{0, "Beverages"});
			categoryTable.Rows.Add(new Object[]{1, "Condiments"});
			categoryTable.Rows.Add(new Object[]{2, "Confections"});
			categoryTable.Rows.Add(new Object[]{3, "Dairy Products"});
			categoryTable.Rows.Add(new Object[]{4, "Grains/Cereals"});
			categoryTable.Rows.Add(new Object[]{5, "Meat/Poultry"});
			categoryTable.Rows.Add(new Object[]{6, "Produce"});
			categoryTable.Rows.Add(new Object[]{7, "Seafood"});

			// Header text and column settings below come after binding, so they replace what the
			// binding put in row 0.
			grid1.DataSource = productTable;
			grid1.AutoScale = true;
			grid1.BoldFixedCell = false;
			grid1.DisplayFocusRect = false;
			grid1.DisplayRowArrow = true;
			grid1.ExtendLastCol = true;

			// These start values match the initial menu checks (filter checked, sort unchecked),
			// which the toggle handlers invert.
			grid1.AllowUserSort = false;
			grid1.AllowFilter = true;

			// 在FixedCell里面显示列名
			// 也可以跳过此步，直接用 grid1.DataSource = productTable;
			// 绑定数据源，数据表的列名将自动显示到FixedCell里面。
			grid1.Cell(0,1).Text = "产品编号";
			grid1.Cell(0,2).Text = "产品名称";
			grid1.Cell(0,3).Text = "类别";
			grid1.Cell(0,4).Text = "单价";
			grid1.Cell(0,5).Text = "已终止";

			// Column 0 is the row-header column that shows the row arrow, so it is kept narrow.
			grid1.Column(0).Width = 16;
			grid1.Column(1).Width = 80;
			grid1.Column(2).Width = 220;
			grid1.Column(3).Width = 120;
			grid1.Column(4).Width = 80;
			grid1.Column(5).Width = 80;

			grid1.Column(1).Alignment = FlexCell.AlignmentEnum.RightCenter;
			grid1.Column(3).Alignment = FlexCell.AlignmentEnum.LeftCenter;

			// 设置类别的显示方式为下拉框
			grid1.Column(3).CellType = FlexCell.CellTypeEnum.ComboBox;
			// 设置类别只能是产品分类的编号
			grid1.Column(3).Mask = FlexCell.MaskEnum.UnsignedInteger;
			// The cell holds the Byte ID while the list shows Name; for example, Ikura's category
			// 7 displays as Seafood.
			grid1.ComboBox(3).DropDownFont = new Font("Tahoma", 8);
			grid1.ComboBox(3).DataSource = categoryTable;
			grid1.ComboBox(3).ValueMember = "ID";
			grid1.ComboBox(3).DisplayMember = "Name";
			grid1.ComboBox(3).Locked = true;
			grid1.ComboBox(3).AutoComplete = true;
			
			// Redraws once so all the settings above show together.
			grid1.Refresh();
		}

		/// <summary>
		/// Validates the row being left. Setting e.Cancel and returning stops at the first empty
		/// field, so only one warning appears per attempt.
		/// </summary>
		private void grid1_LeaveRow(object Sender, FlexCell.Grid.LeaveRowEventArgs e)
		{
			if (this.mnuVerifyData.Checked == false)
				return;

			// Row 0 is the header row. The last row is exempt while adding new rows is allowed, so
			// it can stay blank without blocking navigation.
			if (e.Row < 1 || (e.Row == grid1.Rows -1 && this.mnuAllowNew.Checked == true))
				return;

			// [产品名称] 不能为空
			if (grid1.Cell(e.Row, 2).Text == "")
			{
				e.Cancel = true;
				MessageBox.Show("[产品名称] 不能为空，请重新输入。","演示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}

			// [类别] 不能为空
			if (grid1.Cell(e.Row, 3).Text == "")
			{
				e.Cancel = true;
				MessageBox.Show("[类别] 不能为空，请重新输入。","演示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}

			// [单价] 不能为空
			if (grid1.Cell(e.Row, 4).Text == "")
			{
				e.Cancel = true;
				MessageBox.Show("[单价] 不能为空，请重新输入。","演示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
		}

		/// <summary>
		/// Only columns 1 and 4 get a message; a mask error in any other column, such as the
		/// category column 3, is passed over silently.
		/// </summary>
		private void grid1_MaskError(object Sender, FlexCell.Grid.MaskErrorEventArgs e)
		{
			if (e.Col == 1)
			{
				MessageBox.Show("[产品编号] 列只能输入数字。","演示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}

			if (e.Col == 4)
			{
				MessageBox.Show("[单价] 列只能输入数字。","演示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
		}

		private void grid1_BeforeUserDeleteRow(object Sender, FlexCell.Grid.BeforeUserDeleteRowEventArgs e)
		{
			// A YesNo box returns only Yes or No, so any answer but No lets the delete go ahead.
			if (MessageBox.Show("您确定要删除选中的行？", "演示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				e.Cancel = true;
		}

		private void mnuAllowFilter_Click(object sender, System.EventArgs e)
		{
			mnuAllowFilter.Checked = ! mnuAllowFilter.Checked;
			grid1.AllowFilter = mnuAllowFilter.Checked ;
		}

		private void mnuAllowUserSort_Click(object sender, System.EventArgs e)
		{
			mnuAllowUserSort.Checked = ! mnuAllowUserSort.Checked;
			grid1.AllowUserSort = mnuAllowUserSort.Checked ;
			// Turning sorting off also clears any active sort, so rows return to unsorted order
			// rather than staying in the last sorted order.
			if (grid1.AllowUserSort == false)
				grid1.RemoveSort();
		}

		private void mnuRemoveSort_Click(object sender, System.EventArgs e)
		{
			grid1.RemoveSort();
		}

		private void mnuAllowNew_Click(object sender, System.EventArgs e)
		{
			// Commits any pending cell edit before AllowNew changes, so an edit in the new-row
			// area is not left half done.
			grid1.EndCurrentEdit();

			mnuAllowNew.Checked = ! mnuAllowNew.Checked;
			grid1.AllowNew = mnuAllowNew.Checked ;
		}

		private void mnuNullText_Click(object sender, System.EventArgs e)
		{
			mnuNullText.Checked = ! mnuNullText.Checked;

			// The grid shows this text for DBNull cells; Refresh then repaints the cells already
			// on screen.
			if (mnuNullText.Checked == true)
				grid1.NullText = "(Null)";
			else
				grid1.NullText = "";
			grid1.Refresh();
		}

		private void mnuVerifyData_Click(object sender, System.EventArgs e)
		{
			// Nothing else is needed here because grid1_LeaveRow reads this check each time a row
			// is left.
			mnuVerifyData.Checked = ! mnuVerifyData.Checked;
		}

		private void mnuAddNew_Click(object sender, System.EventArgs e)
		{
			// Ends the current edit first, so a pending value is written to its own record before
			// the list manager moves to the new one.
			grid1.EndCurrentEdit();

			// 当数据源检测到该变化时,它会通知 grid1 添加一个新行.
			grid1.ListManager.AddNew();
		}

		private void mnuDeleteRows_Click(object sender, System.EventArgs e)
		{
			// Removes whole rows covered by the current selection, not just the selected cells.
			grid1.Selection.DeleteByRow();
		}

		private void mnuQuit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void mnuAbout_Click(object sender, System.EventArgs e)
		{
			string s;

			s = "本例程演示如何将控件绑定到数据源。";
			MessageBox.Show(s, "演示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components may be null, so it is checked before disposal; base.Dispose then
				// releases the form's own controls.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.grid1 = new FlexCell.Grid();
			this.MenuStrip1 = new System.Windows.Forms.MenuStrip();
			this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAllowFilter = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuAllowUserSort = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRemoveSort = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuAllowNew = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuNullText = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuVerifyData = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuAddNew = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDeleteRows = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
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
			this.grid1.BeforeUserDeleteRow += new FlexCell.Grid.BeforeUserDeleteRowEventHandler(this.grid1_BeforeUserDeleteRow);
			this.grid1.LeaveRow += new FlexCell.Grid.LeaveRowEventHandler(this.grid1_LeaveRow);
			this.grid1.MaskError += new FlexCell.Grid.MaskErrorEventHandler(this.grid1_MaskError);
			// 
			// MenuStrip1
			// 
			this.MenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuAbout});
			this.MenuStrip1.Location = new System.Drawing.Point(0, 0);
			this.MenuStrip1.Name = "MenuStrip1";
			this.MenuStrip1.Size = new System.Drawing.Size(639, 25);
			this.MenuStrip1.TabIndex = 4;
			this.MenuStrip1.Text = "MenuStrip1";
			// 
			// mnuFile
			// 
			this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAllowFilter,
            this.toolStripMenuItem4,
            this.mnuAllowUserSort,
            this.mnuRemoveSort,
            this.toolStripMenuItem1,
            this.mnuAllowNew,
            this.mnuNullText,
            this.mnuVerifyData,
            this.toolStripMenuItem2,
            this.mnuAddNew,
            this.mnuDeleteRows,
            this.toolStripMenuItem3,
            this.mnuQuit});
			this.mnuFile.Name = "mnuFile";
			this.mnuFile.Size = new System.Drawing.Size(58, 21);
			this.mnuFile.Text = "文件(&F)";
			// 
			// mnuAllowFilter
			// 
			this.mnuAllowFilter.Checked = true;
            this.mnuAllowFilter.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mnuAllowFilter.Name = "mnuAllowFilter";
			this.mnuAllowFilter.Size = new System.Drawing.Size(152, 22);
			this.mnuAllowFilter.Text = "允许筛选";
            this.mnuAllowFilter.Click += new System.EventHandler(this.mnuAllowFilter_Click);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(149, 6);
			// 
			// mnuAllowUserSort
			// 
			this.mnuAllowUserSort.Name = "mnuAllowUserSort";
			this.mnuAllowUserSort.Size = new System.Drawing.Size(152, 22);
			this.mnuAllowUserSort.Text = "允许排序";
			this.mnuAllowUserSort.Click += new System.EventHandler(this.mnuAllowUserSort_Click);
			// 
			// mnuRemoveSort
			// 
			this.mnuRemoveSort.Name = "mnuRemoveSort";
			this.mnuRemoveSort.Size = new System.Drawing.Size(152, 22);
			this.mnuRemoveSort.Text = "取消排序";
			this.mnuRemoveSort.Click += new System.EventHandler(this.mnuRemoveSort_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(149, 6);
			// 
			// mnuAllowNew
			// 
			this.mnuAllowNew.Checked = true;
            this.mnuAllowNew.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mnuAllowNew.Name = "mnuAllowNew";
			this.mnuAllowNew.Size = new System.Drawing.Size(152, 22);
			this.mnuAllowNew.Text = "允许添加新行";
			this.mnuAllowNew.Click += new System.EventHandler(this.mnuAllowNew_Click);
			// 
			// mnuNullText
			// 
			this.mnuNullText.Checked = true;
            this.mnuNullText.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mnuNullText.Name = "mnuNullText";
			this.mnuNullText.Size = new System.Drawing.Size(152, 22);
			this.mnuNullText.Text = "显示Null值";
			this.mnuNullText.Click += new System.EventHandler(this.mnuNullText_Click);
			// 
			// mnuVerifyData
			// 
			this.mnuVerifyData.Name = "mnuVerifyData";
			this.mnuVerifyData.Size = new System.Drawing.Size(152, 22);
			this.mnuVerifyData.Text = "验证数据";
			this.mnuVerifyData.Click += new System.EventHandler(this.mnuVerifyData_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(149, 6);
			// 
			// mnuAddNew
			// 
			this.mnuAddNew.Name = "mnuAddNew";
			this.mnuAddNew.Size = new System.Drawing.Size(152, 22);
			this.mnuAddNew.Text = "添加新行";
			this.mnuAddNew.Click += new System.EventHandler(this.mnuAddNew_Click);
			// 
			// mnuDeleteRows
			// 
			this.mnuDeleteRows.Name = "mnuDeleteRows";
			this.mnuDeleteRows.Size = new System.Drawing.Size(152, 22);
			this.mnuDeleteRows.Text = "删除选定行";
			this.mnuDeleteRows.Click += new System.EventHandler(this.mnuDeleteRows_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(149, 6);
			// 
			// mnuQuit
			// 
			this.mnuQuit.Name = "mnuQuit";
			this.mnuQuit.Size = new System.Drawing.Size(152, 22);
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
			// frmDemo10
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(639, 446);
			this.Controls.Add(this.grid1);
			this.Controls.Add(this.MenuStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDemo10";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Demo10 - 绑定数据源";
			this.Load += new System.EventHandler(this.frmDemo10_Load);
			this.MenuStrip1.ResumeLayout(false);
			this.MenuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
