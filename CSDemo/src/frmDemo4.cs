/*
 * A Windows Forms dialog that lets the user lay out the columns of a database table in a FlexCell
 * grid. Each grid row describes one column: name, data type, length, a nullable flag and a
 * description. Load sets up the grid's columns, input masks and data type list, then fills in
 * sample rows. Grid events then keep the rows valid: picking a type fills in a default length
 * through GetDefaultLength, leaving a name or type cell checks it, editing the last row adds
 * another, and owner drawing puts icons in column 0. The two icons are loaded in Load and released
 * in Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace CSDemo {
	public class frmDemo4 : System.Windows.Forms.Form {
		//
		//Form 覆盖 Dispose 以清理组件列表。
		//
		protected override void Dispose(bool disposing) {
			// The icons are only assigned in Load, so the null-conditional calls cover a form
			// disposed before it was ever loaded; they are released whatever the value of
			// disposing.
			this.m_IconKey?.Dispose();
			this.m_IconEdit?.Dispose();
			if (disposing
					&& components != null) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}
		private System.ComponentModel.IContainer components;
		private FlexCell.Grid grid1;
		internal System.Windows.Forms.MenuStrip MenuStrip1;
		internal System.Windows.Forms.ToolStripMenuItem mnuFile;
		internal System.Windows.Forms.ToolStripMenuItem mnuQuit;
		internal System.Windows.Forms.ToolStripMenuItem mnuAbout;

		//
		//注意: 以下过程是 Windows 窗体设计器所必需的
		//可以使用 Windows 窗体设计器来修改它。
		//不要使用代码编辑器修改它。

		private void InitializeComponent() {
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
			this.grid1.CellChanging += new FlexCell.Grid.CellChangingEventHandler(this.grid1_CellChanging);
			this.grid1.EditRow += new FlexCell.Grid.EditRowEventHandler(this.grid1_EditRow);
			this.grid1.LeaveCell += new FlexCell.Grid.LeaveCellEventHandler(this.grid1_LeaveCell);
			this.grid1.MaskError += new FlexCell.Grid.MaskErrorEventHandler(this.grid1_MaskError);
			this.grid1.OwnerDrawCell += new FlexCell.Grid.OwnerDrawCellEventHandler(this.grid1_OwnerDrawCell);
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
			// frmDemo4
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(639, 446);
			this.Controls.Add(this.grid1);
			this.Controls.Add(this.MenuStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDemo4";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Demo4 - SQL Server企业管理器";
			this.Load += new System.EventHandler(this.frmDemo4_Load);
			this.MenuStrip1.ResumeLayout(false);
			this.MenuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#region 自动生成代码

		public frmDemo4() {
			//该调用是 Windows 窗体设计器所必需的。
			InitializeComponent();
        }

		#endregion
		

		private void frmDemo4_Load(object sender, System.EventArgs e) {
			//显示关键字或要编辑的行的图标
			this.m_IconKey = global::CSDemo.Properties.Resources.ICON3;
			this.m_IconEdit = global::CSDemo.Properties.Resources.ICON4;

			// Redraw stays off during the bulk setup and is switched back on once the column
			// widths are set.
			grid1.AutoRedraw = false;
			grid1.Cols = 6;
			grid1.AutoScale = true;
			grid1.DisplayFocusRect = false;		//不显示焦点矩形框
			grid1.ExtendLastCol = true;			//最后一列延伸
			grid1.BoldFixedCell = false;		//固定单元格字体
			grid1.AllowUserPaste = FlexCell.ClipboardDataEnum.flexPasteValues;
			// Owner-draw mode is what makes grid1_OwnerDrawCell run, and that handler paints the
			// row icons.
			grid1.DrawMode = FlexCell.DrawModeEnum.flexOwnerDrawCell;
			//提前第一行
			grid1.AdditionalSettings = 32;
			//设置字体类型
			grid1.DefaultFont = new System.Drawing.Font("Tahoma", 8);

			//设置列名
			grid1.Cell(0, 1).Text = "列名";
			// Row 0 is the header row; column 0 has no caption because it only shows the icons.
			grid1.Cell(0, 2).Text = "数据类型";
			grid1.Cell(0, 3).Text = "长度";
			grid1.Cell(0, 4).Text = "允许空";
			grid1.Cell(0, 5).Text = "描述";

			//设置单元格类型
			grid1.Column(1).CellType = FlexCell.CellTypeEnum.flexCellTypeEdit;
			grid1.Column(2).CellType = FlexCell.CellTypeEnum.flexCellTypeCombo;
			grid1.Column(3).CellType = FlexCell.CellTypeEnum.flexCellTypeEdit;
			// The check box column holds "1" or "0" as text, the same form used by the sample rows
			// and by the handlers that fill in defaults.
			grid1.Column(4).CellType = FlexCell.CellTypeEnum.flexCellTypeCheckBox;
			grid1.Column(5).CellType = FlexCell.CellTypeEnum.flexCellTypeEdit;

			//设置掩码
			grid1.Column(1).Mask = FlexCell.MaskEnum.flexTextLettersNumbers;
			grid1.Column(2).Mask = FlexCell.MaskEnum.flexTextLettersNumbers;
			grid1.Column(3).Mask = FlexCell.MaskEnum.flexTextNumbers;
			//小数位数
			grid1.Column(3).DecimalLength = 0;

			//设置最大长度
			grid1.Column(1).MaxLength = 16;
			grid1.Column(2).MaxLength = 16;
			grid1.Column(3).MaxLength = 3;

			//列宽
			grid1.Column(0).Width = 20;
			grid1.Column(1).Width = 140;
			grid1.Column(2).Width = 120;
			grid1.Column(3).Width = 80;
			grid1.Column(4).Width = 80;
			grid1.Column(5).Width = 150;

			grid1.AutoRedraw = true;

			//数据类型下拉框
			grid1.ComboBox(2).AutoComplete = true;					//自动补齐
			grid1.ComboBox(2).DropDownFont = new System.Drawing.Font("Tahoma", 8);
			// The list is cleared before filling so it holds only these types. All are lowercase,
			// which matches the case labels in GetDefaultLength and the FindItem check in
			// LeaveCell.
			grid1.ComboBox(2).Items.Clear();
			grid1.ComboBox(2).Items.Add("bigint");
			grid1.ComboBox(2).Items.Add("binary");
			grid1.ComboBox(2).Items.Add("bit");
			grid1.ComboBox(2).Items.Add("char");
			grid1.ComboBox(2).Items.Add("datetime");
			grid1.ComboBox(2).Items.Add("decimal");
			grid1.ComboBox(2).Items.Add("float");
			grid1.ComboBox(2).Items.Add("image");
			grid1.ComboBox(2).Items.Add("int");
			grid1.ComboBox(2).Items.Add("money");
			grid1.ComboBox(2).Items.Add("nchar");
			grid1.ComboBox(2).Items.Add("ntext");
			grid1.ComboBox(2).Items.Add("numeric");
			grid1.ComboBox(2).Items.Add("nvarchar");
			grid1.ComboBox(2).Items.Add("real");
			grid1.ComboBox(2).Items.Add("smalldatetime");
			grid1.ComboBox(2).Items.Add("smallint");
			grid1.ComboBox(2).Items.Add("smallmoney");
			grid1.ComboBox(2).Items.Add("sql_variant");
			grid1.ComboBox(2).Items.Add("text");
			grid1.ComboBox(2).Items.Add("timestamp");
			grid1.ComboBox(2).Items.Add("tinyint");
			grid1.ComboBox(2).Items.Add("uniqueidentifier");
			grid1.ComboBox(2).Items.Add("varbinary");
			grid1.ComboBox(2).Items.Add("varchar");

			//预先加载一些数据
			grid1.Rows = 1;
			// Setting Rows to 1 first leaves only the header, so these items start at row 1. Each
			// string is split on tabs into columns 1 to 5, for example a length of "5" and a
			// nullable flag of "0".
			grid1.AddItem("SupplierCode\tchar\t5\t0\t供应商代码", false);
			grid1.AddItem("SupplierName\tvarchar\t50\t0\t供应商名称", false);
			grid1.AddItem("Address\tvarchar\t50\t1\t地址", false);
			grid1.AddItem("Tel\tvarchar\t20\t1\t电话", false);
			grid1.AddItem("Fax\tvarchar\t20\t1\t传真", false);
			grid1.AddItem("Email\tvarchar\t30\t1\t电子邮箱", false);
			grid1.AddItem("LogUser\tvarchar\t16\t0\t操作员代码", false);
			grid1.AddItem("LogType\tchar\t1\t0\t修改标志", false);
			grid1.AddItem("LogDateTime\tdatetime\t8\t0\t修改日期", false);

			// The grid is padded to 30 rows; the rows after the sample data start empty.
			grid1.Rows = 30;
		}
		private void frmDemo4_Resize(object sender, System.EventArgs e) {
			grid1.Size = this.ClientSize;
		}
		//更换数据类型，改变长度
		private void grid1_CellChanging(object Sender, FlexCell.Grid.CellChangingEventArgs e) {
			// Only a change in the type column sets a new length. The type text is lowercased
			// before the lookup, so "INT" gives "4". The nullable flag is set to "1" only when it
			// is empty, so an existing "0" is kept.
			if (e.Col == 2) {
				grid1.Cell(e.Row, 3).Text = GetDefaultLength(grid1.Cell(e.Row, 2).Text.ToLower());
				if (grid1.Cell(e.Row, 4).Text == "") {
					grid1.Cell(e.Row, 4).Text = "1";
				}
			}
		}
		//编辑最后一行时自动增加一行
		private void grid1_EditRow(object Sender, FlexCell.Grid.EditRowEventArgs e) {
			// Editing the last row appends a blank row so there is always one more to type into.
			// The selection start is saved and restored around AddItem so the edit position does
			// not move.
			if (e.Row == grid1.Rows - 1) {
				short shStart = grid1.SelectionStart;
				grid1.AddItem("", true);
				grid1.SelectionStart = shStart;
			}
		}
		private void grid1_LeaveCell(object Sender, FlexCell.Grid.LeaveCellEventArgs e) {
			int i;

			if (e.Row == 0) {	//第一行不需要检查
				return;
			}
			switch (e.Col) {
				case 1: { //键验证内容是否合法
						// Names are compared in upper case, so "Tel" and "TEL" count as
						// duplicates. Only the current cell is trimmed; other rows are compared as
						// they stand. The two loops check rows above and below this one and skip
						// the row itself.
						string strText = grid1.Cell(e.Row, e.Col).Text.Trim().ToUpper();
						if (strText != "") {
							//检查重复
							for (i = 1; i < e.Row; i++) {
								//上边
								if (grid1.Cell(i, 1).Text.ToUpper() == strText) {
									MessageBox.Show("列 '" + grid1.Cell(e.Row, 1).Text
										+ "' 已经存在。", "演示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
									// Setting Cancel stops the user from leaving the cell until
									// the duplicate name is changed.
									e.Cancel = true;
									return;
								}
							}

							//向下边
							for (i = e.Row + 1; i < grid1.Rows; i++) {
								if (grid1.Cell(i, 1).Text.ToUpper() == strText) {
									MessageBox.Show("列 '" + grid1.Cell(e.Row, 1).Text
										+ "' 已经存在。", "演示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
									e.Cancel = true;
									return;
								}
							}
						}

						// A named row with no type gets the defaults char, length 10 and nullable.
						if (grid1.Cell(e.Row, 1).Text.Trim() != "" && grid1.Cell(e.Row, 2).Text.ToUpper() == "") {//设置默认类型
							grid1.Cell(e.Row, 2).Text = "char";
							grid1.Cell(e.Row, 3).Text = "10";
							grid1.Cell(e.Row, 4).Text = "1";
							return;
						}
						break;
					}
				case 2: //检查数据类型
					// Rows with neither a name nor a type are skipped, so the padding rows can be
					// passed through freely. FindItem returns -1 when the trimmed text is not in
					// the type list.
					if (grid1.Cell(e.Row, 1).Text != "" || grid1.Cell(e.Row, 2).Text != "") {
						if (grid1.ComboBox(e.Col).FindItem(grid1.Cell(e.Row, 2).Text.Trim(), 0, false) == -1) {
							MessageBox.Show("输入项必须与列表中的一项相匹配。", "演示",
								MessageBoxButtons.OK, MessageBoxIcon.Hand);
							e.Cancel = true;
						}
					}
					break;
			}
		}
		private void grid1_MaskError(object Sender, FlexCell.Grid.MaskErrorEventArgs e) {
			// Only the name and length columns get a message here.
			switch (e.Col) {
				case 1:
					MessageBox.Show("列名只能输入字母和数字。", "演示"
						,  MessageBoxButtons.OK, MessageBoxIcon.Hand);
					break;
				case 3:
					MessageBox.Show("长度只能输入数字。", "演示"
						,  MessageBoxButtons.OK, MessageBoxIcon.Hand);
					break;
			}
		}

		private const int DI_NORMAL = 3;
		[System.Runtime.InteropServices.DllImport("user32", EntryPoint = "DrawIconEx", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
		private static extern int DrawIconEx(nint hDC, int xLeft, int yTop, nint hIcon, int cxWidth, int cyWidth, int istepIfAniCur, int hbrFlickerFreeDraw, int diFlags);
		private System.Drawing.Icon m_IconKey;
		private System.Drawing.Icon m_IconEdit;

		//在第一列绘制关键字图标
		private void grid1_OwnerDrawCell(object Sender, FlexCell.Grid.OwnerDrawCellEventArgs e) {
			// Icons go in column 0 of data rows only. The active row shows the edit icon, and it
			// takes priority over row 1's key icon. The 16x16 icon is centred in the cell: with a
			// cell 20 wide and 18 high it lands 2 pixels from the left and 1 from the top.
			if (e.Col == 0 && e.Row > 0) {
				if (e.Row == grid1.ActiveCell.Row) {
					DrawIconEx(e.hDC, e.Bounds.Left + (e.Bounds.Width - 16) / 2, e.Bounds.Top + (e.Bounds.Height - 16) / 2, m_IconEdit.Handle, 16, 16, 0, 0, DI_NORMAL);
				} else if (e.Row == 1) {
					DrawIconEx(e.hDC, e.Bounds.Left + (e.Bounds.Width - 16) / 2, e.Bounds.Top + (e.Bounds.Height - 16) / 2, m_IconKey.Handle, 16, 16, 0, 0, DI_NORMAL);
				}
			}
		}

		private void mnuQuit_Click(object sender, System.EventArgs e) {
			this.Close();
		}

		private void mnuAbout_Click(object sender, System.EventArgs e) {
			string strInfo = "本例程模仿SQL Server企业管理器中设计表的窗口，" +
				"通过本例程您可以学习到FlexCell控件各种事件的用法。";

			MessageBox.Show(strInfo, "演示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		//获取缺省的类型长度
		private string GetDefaultLength(string strType) {
			switch (strType) {
				case "bigint":
					return "8";
				case "binary":
					return "50";
				case "bit":
					return "1";
				case "char":
					return "10";
				case "datetime":
					return "8";
				case "decimal":
					return "9";
				case "float":
					return "8";
				case "image":
					return "16";
				case "int":
					return "4";
				case "money":
					return "8";
				case "nchar":
					return "10";
				case "ntext":
					return "16";
				case "numeric":
					return "9";
				case "nvarchar":
					return "50";
				case "real":
					return "4";
				case "smalldatetime":
					return "4";
				case "smallint":
					return "2";
				case "smallmoney":
					return "4";
				case "sql_variant":
					return "";
				case "text":
					return "16";
				case "timestamp":
					return "8";
				case "tinyint":
					return "1";
				case "uniqueidentifier":
					return "50";
				case "varbinary":
					return "50";
				case "varchar":
					return "50";
				default:
					return "";
			}
		}
	}
}
