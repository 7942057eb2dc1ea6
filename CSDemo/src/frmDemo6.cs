/*
 * Builds a read-only FlexCell grid page that mixes pictures with text, and offers a print-preview
 * menu. The Load handler does all the work with redraw turned off. It sizes rows and columns,
 * merges a title row, and registers three resource images under string keys. It then places the
 * large image beside a merged block of wrapped text and fills a bordered table whose middle column
 * shows a small icon, looked up by key, on each row. The menu handlers open the grid's print
 * preview, show an about message or close the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using FlexCell;

namespace CSDemo
{
	/// <summary>
	/// Summary description for frmDemo6.
	/// </summary>
    public class frmDemo6 : System.Windows.Forms.Form
	{
        private System.ComponentModel.IContainer components;
        private FlexCell.Grid grid1;
        internal System.Windows.Forms.MenuStrip MenuStrip1;
        internal System.Windows.Forms.ToolStripMenuItem mnuFile;
        internal System.Windows.Forms.ToolStripMenuItem mnuPrintPreview;
        internal System.Windows.Forms.ToolStripMenuItem mnuQuit;
        internal System.Windows.Forms.ToolStripMenuItem mnuAbout;

		public frmDemo6()
		{
			InitializeComponent();
		}

		private void frmDemo6_Load(System.Object sender, System.EventArgs e)
		{
			// Redraw stays off while cells are filled and is switched back on at the end with a
			// single Refresh, so the grid paints once rather than after every change.
			grid1.AutoRedraw = false;

			// Four columns are indexed 0 to 3, and all content below is written to columns 1 to 3.
			grid1.Cols = 4;
			grid1.AutoScale = true;
			grid1.DisplayRowNumber = true;
			grid1.GridColor = Color.White;
			grid1.ReadonlyFocusRect = FocusRectEnum.flexFocusNone;
			grid1.LineSpacing = 23;
			// These page settings apply when the grid is printed through the print-preview menu.
			grid1.PageSetup.CenterHorizontally = true;
			grid1.PageSetup.TopMargin = 2;
			grid1.PageSetup.LeftMargin = 1;
			grid1.PageSetup.RightMargin = 1;
			// Row 1 is the title row and is made taller to fit its 18-point font.
			grid1.Row(1).Height = 40;
			grid1.Column(1).Width = 150;
			// Column 2 is narrow because it holds only the small icons in rows 13 to 22. In rows 2
			// to 9 it is merged with column 1 under the large picture.
			grid1.Column(2).Width = 18;
			grid1.Column(3).Width = 460;

			Cell c = grid1.Cell(1, 1);
			c.Text = "图文并茂的表格";
			c.Alignment = AlignmentEnum.flexAlignCenterCenter;
            c.Font = new Font("宋体", 18);
            // The title cell spans all three content columns.
            grid1.Range(1, 1, 1, 3).Merge();

            // Each image gets a distinct key, and the SetImage calls below look images up by these
            // keys, so the images are added first.
            grid1.Images.Add(CSDemo.Properties.Resources.sample, "sample");
            grid1.Images.Add(CSDemo.Properties.Resources.property, "property");
            grid1.Images.Add(CSDemo.Properties.Resources.method, "method");

            // The large picture goes on (2,1), the top-left cell of the 8-row by 2-column block
            // merged next.
            grid1.Cell(2, 1).SetImage("sample");
            grid1.Range(2, 1, 9, 2).Merge();

            // The explanation is wrapped and top-left aligned in (2,3), then merged down to row 9
            // to sit beside the picture. Row 10 stays empty as a gap before the table.
            c = grid1.Cell(2, 3);
            c.WrapText = true;
            c.Alignment = AlignmentEnum.flexAlignLeftTop;
            c.Text = "    FlexCell可以生成图文并茂的表格。先使用Grid.Images.Add方法向图片组添加图片，" + 
                "每个图片要使用不同的Key，图片来源可以是文件，也可以是Image或Bitmap对象，最后使用" +
                "Cell.SetImage(Key)方法把图片设置到具体的单元格即可。\r\n" + 
                "    是否拉伸图片是由单元格的对齐方式决定的，把单元格水平或垂直方向的对齐方式设置为General，就可以在" + 
                "对应的方向上拉伸图片以充满整个单元格。CenterCenter对齐方式较为特殊，如果图片比单元格小，会按原图大" + 
                "小居中显示在单元格中，如果图片比单元格更大，则会保持长宽比例缩小并居中显示到单元格中。";
            grid1.Range(2, 3, 9, 3).Merge();
            
            c = grid1.Cell(11, 1);
            c.FontBold = true;
            c.Text = "相关的编程接口";

            grid1.Cell(12, 1).Text = "对象名";
            grid1.Cell(12, 2).Text = "编程接口";
            // The header label over the interfaces spans columns 2 and 3, matching the
            // icon-plus-name pairs in the rows below.
            grid1.Range(12, 2, 12, 3).Merge();
            grid1.Range(12, 1, 12, 3).BackColor = Color.LightGray;

            // Rows 13 to 22 each pair an object name in column 1 with an icon keyed "property" or
            // "method" in column 2 and a member name in column 3.
            grid1.Cell(13, 1).Text = "Grid";
            grid1.Cell(13, 2).SetImage("property");
            grid1.Cell(13, 3).Text = "Images";

            grid1.Cell(14, 1).Text = "Images";
            grid1.Cell(14, 2).SetImage("method");
            grid1.Cell(14, 3).Text = "Add";

            grid1.Cell(15, 1).Text = "Images";
            grid1.Cell(15, 2).SetImage("method");
            grid1.Cell(15, 3).Text = "Count";

            grid1.Cell(16, 1).Text = "Images";
            grid1.Cell(16, 2).SetImage("method");
            grid1.Cell(16, 3).Text = "Item";

            grid1.Cell(17, 1).Text = "Images";
            grid1.Cell(17, 2).SetImage("method");
            grid1.Cell(17, 3).Text = "Remove";

            grid1.Cell(18, 1).Text = "Image";
            grid1.Cell(18, 2).SetImage("property");
            grid1.Cell(18, 3).Text = "Key";

            grid1.Cell(19, 1).Text = "Image";
            grid1.Cell(19, 2).SetImage("property");
            grid1.Cell(19, 3).Text = "Picture";

            grid1.Cell(20, 1).Text = "Image";
            grid1.Cell(20, 2).SetImage("method");
            grid1.Cell(20, 3).Text = "SaveAs";

            grid1.Cell(21, 1).Text = "Cell";
            grid1.Cell(21, 2).SetImage("method");
            grid1.Cell(21, 3).Text = "SetImage";

            grid1.Cell(22, 1).Text = "Cell";
            grid1.Cell(22, 2).SetImage("property");
            grid1.Cell(22, 3).Text = "ImageKey";

            grid1.Range(13, 2, 22, 2).Alignment = AlignmentEnum.flexAlignCenterCenter;

            // Draws thin borders on every edge of the interface table (rows 12 to 22), then sets
            // the left edge of its first column explicitly.
            grid1.Range(12, 1, 22, 3).set_Borders(EdgeEnum.flexEdgeAll, LineStyleEnum.flexLineThin);
            grid1.Range(12, 1, 22, 1).set_Borders(EdgeEnum.flexEdgeLeft, LineStyleEnum.flexLineThin);

            // Locked is set only after all content has been written.
            grid1.Locked = true;
            grid1.AutoRedraw = true;
			grid1.Refresh();
		}

		private void frmDemo6_Resize(object sender, System.EventArgs e)
		{
            grid1.Size = this.ClientSize;
		}

		private void mnuPrintPreview_Click(object sender, System.EventArgs e)
		{
			try
			{
                // Any failure while opening the preview is caught and its message is shown in an
                // error box, so the form stays open.
                grid1.PrintPreview();
			}
			catch (Exception ex)
			{
                MessageBox.Show(ex.Message, "演示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
		}

		private void mnuQuit_Click(object sender, System.EventArgs e)
		{
            Close();
		}

		private void mnuAbout_Click(object sender, System.EventArgs e)
		{
			string msg = "本例程演示如何使用在单元格中插入图片。";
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
            this.mnuPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuQuit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grid1
            // 
            this.grid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid1.Location = new System.Drawing.Point(0, 25);
            this.grid1.Name = "grid1";
            this.grid1.Size = new System.Drawing.Size(694, 461);
            this.grid1.TabIndex = 0;
            // 
            // MenuStrip1
            // 
            this.MenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuAbout});
            this.MenuStrip1.Location = new System.Drawing.Point(0, 0);
            this.MenuStrip1.Name = "MenuStrip1";
            this.MenuStrip1.Size = new System.Drawing.Size(694, 25);
            this.MenuStrip1.TabIndex = 4;
            this.MenuStrip1.Text = "MenuStrip1";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPrintPreview,
            this.mnuQuit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(58, 21);
            this.mnuFile.Text = "文件(&F)";
            // 
            // mnuPrintPreview
            // 
            this.mnuPrintPreview.Name = "mnuPrintPreview";
            this.mnuPrintPreview.Size = new System.Drawing.Size(124, 22);
            this.mnuPrintPreview.Text = "打印预览";
            this.mnuPrintPreview.Click += new System.EventHandler(this.mnuPrintPreview_Click);
            // 
            // mnuQuit
            // 
            this.mnuQuit.Name = "mnuQuit";
            this.mnuQuit.Size = new System.Drawing.Size(124, 22);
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
            // frmDemo6
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(694, 486);
            this.Controls.Add(this.grid1);
            this.Controls.Add(this.MenuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDemo6";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Demo6 - 图片单元格";
            this.Load += new System.EventHandler(this.frmDemo6_Load);
            this.MenuStrip1.ResumeLayout(false);
            this.MenuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
	}
}
