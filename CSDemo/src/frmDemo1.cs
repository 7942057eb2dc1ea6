/*
 * Shows a form whose main grid gives each of its six visible columns a different cell type, and
 * can fill it with 5000 rows from the menu. The constructor builds a small DataTable of demo
 * entries and binds it to a second, locked grid. That grid is hosted in a ToolStripDropDown, which
 * Load attaches to the ComboBox column, so picking a row there writes that row's ID back to the
 * combo. Header cells 1 and 6 are painted by hand with Win32 calls, using icons that Load fetches
 * and Dispose releases.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using FlexCell;
using System.Runtime.InteropServices;

namespace CSDemo
{
	/// <summary>
	/// frmDemo1 的摘要说明。
	/// </summary>
	public class frmDemo1 : System.Windows.Forms.Form
	{
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Main grid, docked to fill the form; row 0 holds the column captions and column 0 is
        /// hidden once Load has run.
        /// </summary>
        private FlexCell.Grid grid1;

        internal System.Windows.Forms.MenuStrip MenuStrip1;
        internal System.Windows.Forms.ToolStripMenuItem mnuFile;
        internal System.Windows.Forms.ToolStripMenuItem mnuAddData;
        internal System.Windows.Forms.ToolStripMenuItem mnuQuit;
        internal System.Windows.Forms.ToolStripMenuItem mnuAbout;

        /// <summary>
        /// Icons drawn beside the header text of columns 1 and 6; they stay null until Load runs,
        /// which is why Dispose uses null-conditional calls on them.
        /// </summary>
        private Icon m_IconNote;
        private Icon m_IconEarth;

        /// <summary>
        /// Locked grid bound to demoTable and shown inside dropDown as the list for the ComboBox
        /// column; its Click and KeyDown handlers commit a choice.
        /// </summary>
        private FlexCell.Grid dropdownGrid;
        private ToolStripDropDown dropDown;
        /// <summary>
        /// Shared data source for dropdownGrid and for the combo of column 2, whose ValueMember is
        /// this table's ID column.
        /// </summary>
        private DataTable demoTable;

        /// <summary>
        /// Win32 flag values: DI_NORMAL draws the icon with its mask; DT_CALCRECT makes DrawText
        /// only measure, widening the rectangle instead of drawing; DT_SINGLELINE keeps text on one
        /// line; DT_VCENTER centres it vertically and works only together with DT_SINGLELINE.
        /// </summary>
        private const int DI_NORMAL = 3;
        private const int DT_CALCRECT = 1024;
        private const int DT_SINGLELINE = 32;
        private const int DT_VCENTER = 4;

        [DllImport("user32", EntryPoint="DrawIconEx", ExactSpelling=true, CharSet=CharSet.Ansi, SetLastError=true)]
        private static extern int DrawIconEx(IntPtr hDC, int xLeft, int yTop, IntPtr hIcon, int cxWidth, int cyWidth, int istepIfAniCur, int hbrFlickerFreeDraw, int diFlags);

        /// <summary>
        /// Binds the ANSI entry point, so text is marshalled as ANSI; the calls below pass nCount
        /// -1 so the whole null-terminated string is used.
        /// </summary>
        [DllImport("user32", EntryPoint="DrawTextA", ExactSpelling=true, CharSet=CharSet.Ansi, SetLastError=true)]
        private static extern int DrawText(IntPtr hDC, string lpStr, int nCount, ref RECT lpRect, int wFormat);

        /// <summary>
        /// Matches the Win32 RECT layout so it can be passed by reference to DrawText.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)] private struct RECT
		{
			public int Left;
			public int Top;
			public int Right;
			public int Bottom;
        }

        /// <summary>
        /// The header icons, once Load has set them, are disposed on both the Dispose and finalizer
        /// paths. Only the designer components and the drop-down, with its hosted grid, depend on
        /// the disposing flag.
        /// </summary>
        protected override void Dispose(bool disposing) 
        {
            m_IconNote?.Dispose();
            m_IconEarth?.Dispose();

            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
                dropDown.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent() 
        {
            this.grid1 = new FlexCell.Grid();
            this.MenuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAddData = new System.Windows.Forms.ToolStripMenuItem();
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
            this.grid1.Size = new System.Drawing.Size(639, 419);
            this.grid1.TabIndex = 0;
            this.grid1.ButtonClick += new FlexCell.Grid.ButtonClickEventHandler(this.grid1_ButtonClick);
            this.grid1.ComboDropDown += new FlexCell.Grid.ComboDropDownEventHandler(this.grid1_ComboDropDown);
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
            this.MenuStrip1.TabIndex = 2;
            this.MenuStrip1.Text = "MenuStrip1";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAddData,
            this.mnuQuit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(58, 21);
            this.mnuFile.Text = "文件(&F)";
            // 
            // mnuAddData
            // 
            this.mnuAddData.Name = "mnuAddData";
            this.mnuAddData.Size = new System.Drawing.Size(164, 22);
            this.mnuAddData.Text = "添加5000行数据";
            this.mnuAddData.Click += new System.EventHandler(this.mnuAddData_Click);
            // 
            // mnuQuit
            // 
            this.mnuQuit.Name = "mnuQuit";
            this.mnuQuit.Size = new System.Drawing.Size(164, 22);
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
            // frmDemo1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(639, 444);
            this.Controls.Add(this.grid1);
            this.Controls.Add(this.MenuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDemo1";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Demo1 - 单元格类型";
            this.Load += new System.EventHandler(this.frmDemo1_Load);
            this.MenuStrip1.ResumeLayout(false);
            this.MenuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Measures the pixel width of Text in the font selected into hDC. With DT_CALCRECT nothing
        /// is drawn and Right is pushed out to fit the line; since Left starts at 0, Right is the
        /// width, e.g. a 42-pixel string returns 42.
        /// </summary>
        static private int GetTextWidth(IntPtr hDC, string Text)
        {
            RECT R;
            R.Left = 0; R.Right = 0; R.Top = 0; R.Bottom = 0;
            DrawText(hDC, Text, -1, ref R, DT_SINGLELINE | DT_CALCRECT);
            return R.Right;
        }

        /// <summary>
        /// Order matters here: the drop-down grid binds to demoTable, so the table must exist
        /// first, and the drop-down hosts that grid, so the grid must exist before it. The
        /// drop-down is attached to the combo later, in Load.
        /// </summary>
        public frmDemo1()
		{
            InitializeComponent();

            CreateDemoTable();
            InitializeDropDownGrid();
            InitializeDropDown();
        }

        /// <summary>
        /// Builds a three-column table with 15 fixed rows; the IDs 1 to 15 are the values written
        /// into the combo when an entry is picked.
        /// </summary>
        private void CreateDemoTable()
        {
            // Create datatable.
            demoTable = new DataTable();
            demoTable.Columns.Add("ID", typeof(int));
            demoTable.Columns.Add("演示程序", typeof(string));
            demoTable.Columns.Add("描述", typeof(string));

            demoTable.Rows.Add(new object[] { 1, "Demo1", "单元格类型" });
            demoTable.Rows.Add(new object[] { 2, "Demo2", "设计器" });
            demoTable.Rows.Add(new object[] { 3, "Demo3", "属性框" });
            demoTable.Rows.Add(new object[] { 4, "Demo4", "SQL Server企业管理器" });
            demoTable.Rows.Add(new object[] { 5, "Demo5", "图表" });
            demoTable.Rows.Add(new object[] { 6, "Demo6", "图片单元格" });
            demoTable.Rows.Add(new object[] { 7, "Demo7", "排序" });
            demoTable.Rows.Add(new object[] { 8, "Demo8", "虚表" });
            demoTable.Rows.Add(new object[] { 9, "Demo9", "报表标题" });
            demoTable.Rows.Add(new object[] { 10, "Demo10", "绑定数据源" });
            demoTable.Rows.Add(new object[] { 11, "Demo11", "OwnerDraw模式" });
            demoTable.Rows.Add(new object[] { 12, "Demo12", "条形码" });
            demoTable.Rows.Add(new object[] { 13, "Demo13", "拖放" });
            demoTable.Rows.Add(new object[] { 14, "Demo14", "树状表格" });
            demoTable.Rows.Add(new object[] { 15, "Demo15", "分页显示" });
        }

        /// <summary>
        /// Turns redraw off so the property changes and the data binding don't repaint one by one,
        /// then back on with a single refresh. Row selection with MultiSelect off makes a click
        /// pick exactly one entry.
        /// </summary>
        private void InitializeDropDownGrid()
        {
            dropdownGrid = new FlexCell.Grid();
            dropdownGrid.Click += new FlexCell.Grid.ClickEventHandler(dropdownGrid_Click);
            dropdownGrid.KeyDown += new FlexCell.Grid.KeyDownEventHandler(dropdownGrid_KeyDown); 

            // Setup grid appearance.
            dropdownGrid.AutoRedraw = false; 
            dropdownGrid.BorderStyle = FlexCell.BorderStyleEnum.FixedSingle;
            dropdownGrid.BorderColor = System.Drawing.Color.Gray;
            dropdownGrid.BackColorFixedSel = Color.FromArgb(240, 240, 240);
            dropdownGrid.BackColorActiveCellSel = System.Drawing.SystemColors.Highlight;
            dropdownGrid.SelectionBorderColor = Color.White; 
            dropdownGrid.SelectionMode = SelectionModeEnum.ByRow;
            dropdownGrid.AutoScale = true;
            dropdownGrid.MultiSelect = false;
            dropdownGrid.ExtendLastCol = true;
            dropdownGrid.BoldFixedCell = false;
            dropdownGrid.DisplayClientBorder = false;
            dropdownGrid.DefaultFont = new Font("Tahoma", 8F);
            dropdownGrid.Locked = true;

            // Bind datatable.
            dropdownGrid.DataSource = demoTable;

            // Setup columns.
            dropdownGrid.Column(0).Visible = false;
            // After binding, columns can be addressed by table column name or by index; the ID
            // column is hidden from view, but its values are still read when a row is chosen.
            dropdownGrid.Column("ID").Visible = false;
            dropdownGrid.Column("演示程序").Width = 100;
            dropdownGrid.Column(0).Visible = false;
            dropdownGrid.Column(1).Width = 100;

            dropdownGrid.AutoRedraw = true;
            dropdownGrid.Refresh();
        }

        /// <summary>
        /// Wraps dropdownGrid in a ToolStripControlHost with no margin, padding or auto-sizing, so
        /// the grid fills the drop-down exactly.
        /// </summary>
        private void InitializeDropDown()
        {
            ToolStripControlHost pControlHost = new ToolStripControlHost(dropdownGrid);
            pControlHost.Dock = DockStyle.Fill;
            pControlHost.AutoSize = false;
            pControlHost.Margin = new Padding(0);

            // This Graphics is created only to read the screen DPI and is disposed at the end of
            // the method.
            Graphics g = this.CreateGraphics();

            // Create ToolStripDropDown.
            dropDown = new ToolStripDropDown();
            dropDown.AutoSize = false; 
            // Width is 300 pixels at 96 DPI, scaled to the actual DPI (144 DPI gives 450). Height
            // fits nine rows of DefaultRowHeight plus 2 pixels, so 20-pixel rows give 182.
            dropDown.Size = new Size((int)(300 * g.DpiY / 96), dropdownGrid.DefaultRowHeight * 9 + 2);
            dropDown.LayoutStyle = ToolStripLayoutStyle.Table;
            dropDown.Padding = Padding.Empty;
            dropDown.Items.Add(pControlHost);

            g.Dispose();
        }

        /// <summary>
        /// Commits the clicked entry. MouseRow 0 is the header row, so a click there leaves the
        /// drop-down open. The drop-down is closed first; then the ID of dropdownGrid's active row
        /// becomes the Value of the combo in grid1's active column.
        /// </summary>
        private void dropdownGrid_Click(object Sender, System.EventArgs e)
        {
            if (dropdownGrid.MouseRow > 0)
            {
                dropDown.Close();
                grid1.ComboBox(grid1.ActiveCell.Col).Value = dropdownGrid.Cell(dropdownGrid.ActiveCell.Row, "ID").IntegerValue;
            }
        }

        /// <summary>
        /// Enter performs the same commit from the keyboard, again ignoring the header row; other
        /// keys keep their normal grid behaviour.
        /// </summary>
        private void dropdownGrid_KeyDown(object Sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && dropdownGrid.ActiveCell.Row > 0)
            {
                dropDown.Close();
                grid1.ComboBox(grid1.ActiveCell.Col).Value = dropdownGrid.Cell(dropdownGrid.ActiveCell.Row, "ID").IntegerValue;
            }
        }

        /// <summary>
        /// Builds grid1's layout with redraw off: seven columns with column 0 hidden, captions in
        /// row 0, and one cell type for each of columns 1 to 6. OwnerDraw mode is what raises the
        /// OwnerDrawCell event handled below.
        /// </summary>
        private void frmDemo1_Load(object sender, System.EventArgs e)
        {
            m_IconNote = CSDemo.Properties.Resources.ICON1;
            m_IconEarth = CSDemo.Properties.Resources.ICON2;

            grid1.AutoRedraw = false;
            grid1.Cols = 7;
            grid1.AutoScale = true;
            grid1.DisplayFocusRect = false;
            grid1.ExtendLastCol = true;
            grid1.EnableVisualStyles = false;
            grid1.DefaultFont = new Font("Tahoma", 8F);
            grid1.DrawMode = FlexCell.DrawModeEnum.OwnerDraw;

            grid1.BorderStyle = FlexCell.BorderStyleEnum.FixedSingle;
            grid1.FixedRowColStyle = FlexCell.FixedRowColStyleEnum.Flat;
            grid1.ScrollBarStyle = ScrollBarStyleEnum.FlatSB;
            grid1.AllowUserPaste = ClipboardDataEnum.AllData;

            grid1.BackColorFixed = Color.FromArgb(90, 158, 214);
            grid1.BackColorFixedSel = Color.FromArgb(110, 180, 230);
            grid1.BackColorBkg = Color.FromArgb(90, 158, 214);
            grid1.BackColor1 = Color.FromArgb(231, 235, 247);
            grid1.BackColor2 = Color.FromArgb(239, 243, 255);
            grid1.BackColorScrollBar = Color.FromArgb(239, 243, 255);
            grid1.CellBorderColorFixed = Color.Black;
            grid1.GridColor = Color.FromArgb(148, 190, 231);

            grid1.Cell(0, 1).Text = "TextBox";
            grid1.Cell(0, 2).Text = "ComboBox";
            grid1.Cell(0, 3).Text = "CheckBox";
            grid1.Cell(0, 4).Text = "Calendar";
            grid1.Cell(0, 5).Text = "Button";
            grid1.Cell(0, 6).Text = "HyperLink";
            grid1.Column(1).CellType = CellTypeEnum.TextBox;
            grid1.Column(2).CellType = CellTypeEnum.ComboBox;
            grid1.Column(3).CellType = CellTypeEnum.CheckBox;
            grid1.Column(4).CellType = CellTypeEnum.Calendar;
            grid1.Column(5).CellType = CellTypeEnum.Button;
            grid1.Column(6).CellType = CellTypeEnum.HyperLink;
            grid1.Column(0).Visible = false;
            grid1.Column(1).Width = 100;
            grid1.Column(2).Width = 100;
            grid1.Column(3).Width = 70;
            grid1.Column(4).Width = 90;
            grid1.Column(5).Width = 100;
            grid1.Column(6).Width = 150;

            grid1.AutoRedraw = true;
            grid1.Refresh();

            // The combo of column 2 takes its items from demoTable, stores the ID, shows the
            // program name, and opens dropDown in place of its own list, so dropdownGrid_Click and
            // KeyDown become the way a value is picked.
            FlexCell.ComboBox objCombo = grid1.ComboBox(2);
            objCombo.Locked = true;
            objCombo.DataSource = demoTable;
            objCombo.ValueMember = "ID";
            objCombo.DisplayMember = "演示程序";
            objCombo.ToolStripDropDown = dropDown;
        }

        private void frmDemo1_Resize(object sender, System.EventArgs e)
        {
            grid1.Size = ClientSize;
        }

        /// <summary>
        /// Setting Rows to 1 first drops every existing data row; 5001 then gives 5000 fresh rows
        /// under header row 0, so repeated clicks replace the rows rather than append. Redraw stays
        /// off for the 30000 cell writes and the grid refreshes once at the end.
        /// </summary>
        private void mnuAddData_Click(object sender, System.EventArgs e)
        {
            grid1.AutoRedraw = false;

            grid1.Rows = 1;
            grid1.Rows = 5001;

            for (int i = 1; i < 5001; i++)
            {
                grid1.Cell(i, 1).Text = "Row " + i;
                grid1.Cell(i, 2).Text = "1";
                grid1.Cell(i, 3).Text = "1";
                // Uses today's date in the current culture's short date format.
                grid1.Cell(i, 4).Text = DateTime.Now.ToShortDateString();
                grid1.Cell(i, 5).Text = "C:\\Readme.txt";
                grid1.Cell(i, 6).Text = "http://www.sample-site.example/cn";
            }

            grid1.AutoRedraw = true;
            grid1.Refresh();

            MessageBox.Show("添加完成。", "演示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);  
        }

        private void mnuQuit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void mnuAbout_Click(object sender, System.EventArgs e)
        {
            string strMsg = "本例程演示如何为不同的列设置不同的单元格类型，以及如何快速添加数据。";
            MessageBox.Show(strMsg, "演示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Raised by the Button column. Lets the user choose a file and writes its full path into
        /// the active cell only on OK; cancelling leaves the cell unchanged.
        /// </summary>
        private void grid1_ButtonClick(object Sender, FlexCell.Grid.ButtonClickEventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "打开文件";
            dlg.Filter = "所有文件(*.*)|*.*";

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                grid1.ActiveCell.Text = dlg.FileName;
            }

            dlg.Dispose();
        }

        /// <summary>
        /// Draws only the header cells of columns 1 and 6; other cells are not touched here. A
        /// 16-pixel icon, a 2-pixel gap (18 in all) and the text are centred as one block: for a
        /// 100-pixel cell at Left 0 with 42-pixel text, IconLeft = (100 - 42 - 18) / 2 = 20 and the
        /// text starts at 38. The icon is also centred vertically, so a 20-pixel-high cell puts it
        /// 2 pixels below Top.
        /// </summary>
        private void grid1_OwnerDrawCell(object Sender, FlexCell.Grid.OwnerDrawCellEventArgs e)
        {
            if (e.Row == 0 && (e.Col == 1 || e.Col == 6))
            {
                RECT R = new RECT();
                int IconLeft = e.Bounds.Left + (e.Bounds.Width - GetTextWidth(e.hDC, grid1.Cell(e.Row, e.Col).Text) - 18) / 2; 

                R.Left = IconLeft + 18; R.Top = e.Bounds.Top; R.Right = e.Bounds.Right; R.Bottom = e.Bounds.Bottom;

                if (e.Col == 1)
                    DrawIconEx(e.hDC, IconLeft, e.Bounds.Top + (e.Bounds.Height - 16) / 2, m_IconNote.Handle, 16, 16, 0, 0, DI_NORMAL);
                else
                    DrawIconEx(e.hDC, IconLeft, e.Bounds.Top + (e.Bounds.Height - 16) / 2, m_IconEarth.Handle, 16, 16, 0, 0, DI_NORMAL);

                // The text rectangle runs from just after the icon to the cell's right edge and is
                // vertically centred; Handled then marks the cell as already drawn.
                DrawText(e.hDC, grid1.Cell(e.Row, e.Col).Text, -1, ref R, DT_SINGLELINE | DT_VCENTER);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Before the list opens, selects the row matching the active cell's text so the current
        /// choice is highlighted. An empty cell scrolls to the top and selects row 1. Otherwise
        /// rows from 1 upward are compared in column 1 and the first match is selected; if nothing
        /// matches, the previous selection stays.
        /// </summary>
        private void grid1_ComboDropDown(object Sender, FlexCell.Grid.ComboDropDownEventArgs e)
        {
            string Text = grid1.ActiveCell.Text;

            if (Text.Length == 0)
            {
                dropdownGrid.TopRow = 1;
                dropdownGrid.Row(1).SelectCells();
                return;
            }

            for (int row = 1; row < dropdownGrid.Rows; row++)
            {
                if (dropdownGrid.Cell(row, 1).Text == Text)
                {
                    dropdownGrid.Row(row).SelectCells();
                    return;
                }
            }
        }
    }
}
