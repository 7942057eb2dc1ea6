/*
 * Fills a grid with a small table of monthly figures in two series, draws three charts of it in
 * merged blocks below the table, and sets the print area to cover them. Load builds everything
 * with redraw off and then sets mblnLoaded. After that, edits to the table rows refresh the grid
 * so the charts pick up the new values. The File menu opens the grid's page setup and print
 * preview and shows any failure in a message box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FlexCell;

namespace CSDemo
{
	/// <summary>
	/// frmDemo5 的摘要说明。
	/// </summary>
	public class frmDemo5 : System.Windows.Forms.Form
	{
        private System.ComponentModel.IContainer components;

        private FlexCell.Grid grid1;

        internal System.Windows.Forms.MenuStrip MenuStrip1;
        internal System.Windows.Forms.ToolStripMenuItem mnuFile;
        internal System.Windows.Forms.ToolStripMenuItem mnuPageSetup;
        internal System.Windows.Forms.ToolStripMenuItem mnuPrintPreview;
        internal System.Windows.Forms.ToolStripSeparator ToolStripMenuItem1;
        internal System.Windows.Forms.ToolStripMenuItem mnuQuit;
        internal System.Windows.Forms.ToolStripMenuItem mnuAbout;

        /// <summary>
        /// Stays false while Load writes cells, so the CellChange events raised then don't each
        /// trigger a refresh; it is set true as Load's last step.
        /// </summary>
        private bool mblnLoaded = false;

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.grid1 = new FlexCell.Grid();
            this.MenuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPageSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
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
            this.mnuPageSetup,
            this.mnuPrintPreview,
            this.ToolStripMenuItem1,
            this.mnuQuit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(58, 21);
            this.mnuFile.Text = "文件(&F)";
            // 
            // mnuPageSetup
            // 
            this.mnuPageSetup.Name = "mnuPageSetup";
            this.mnuPageSetup.Size = new System.Drawing.Size(124, 22);
            this.mnuPageSetup.Text = "页面设置";
            this.mnuPageSetup.Click += new System.EventHandler(this.mnuPageSetup_Click);
            // 
            // mnuPrintPreview
            // 
            this.mnuPrintPreview.Name = "mnuPrintPreview";
            this.mnuPrintPreview.Size = new System.Drawing.Size(124, 22);
            this.mnuPrintPreview.Text = "打印预览";
            this.mnuPrintPreview.Click += new System.EventHandler(this.mnuPrintPreview_Click);
            // 
            // ToolStripMenuItem1
            // 
            this.ToolStripMenuItem1.Name = "ToolStripMenuItem1";
            this.ToolStripMenuItem1.Size = new System.Drawing.Size(121, 6);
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
            // frmDemo5
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(639, 446);
            this.Controls.Add(this.grid1);
            this.Controls.Add(this.MenuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDemo5";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Demo5 - 图表";
            this.Load += new System.EventHandler(this.frmDemo5_Load);
            this.MenuStrip1.ResumeLayout(false);
            this.MenuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public frmDemo5()
		{
            InitializeComponent();
		}

        /// <summary>
        /// Layout: row 1 is a title, row 2 holds month captions in columns 2 to 7, and rows 3 and 4
        /// hold the two series with their names in column 1. Columns 1 to 7 are 75 pixels wide;
        /// column 8 is the last column and is set to 20.
        /// </summary>
        private void frmDemo5_Load(object sender, System.EventArgs e)
        {
            grid1.AutoRedraw = false;
            grid1.AutoScale = true;
            grid1.ExtendLastCol = true;
            grid1.GridColor = Color.White;

            grid1.Rows = 40;
            grid1.Cols = 9;
            grid1.Row(1).Height = 36;

            grid1.Column(8).Width = 20;

            for (int col = 1; col <= 7; col++)
            {
                grid1.Column(col).Width = 75;
            }

            grid1.Cell(1, 1).Text = "电话费统计图表";
            grid1.Cell(2, 1).Text = "月份";
            grid1.Cell(3, 1).Text = "通话费";
            grid1.Cell(4, 1).Text = "上网费";

            grid1.Cell(2, 2).Text = "一月";
            grid1.Cell(2, 3).Text = "二月";
            grid1.Cell(2, 4).Text = "三月";
            grid1.Cell(2, 5).Text = "四月";
            grid1.Cell(2, 6).Text = "五月";
            grid1.Cell(2, 7).Text = "六月";

            grid1.Cell(3, 2).Text = "198";
            grid1.Cell(3, 3).Text = "128";
            grid1.Cell(3, 4).Text = "156";
            grid1.Cell(3, 5).Text = "156";
            grid1.Cell(3, 6).Text = "98";
            grid1.Cell(3, 7).Text = "100";

            grid1.Cell(4, 2).Text = "50";
            grid1.Cell(4, 3).Text = "86";
            grid1.Cell(4, 4).Text = "160";
            grid1.Cell(4, 5).Text = "136";
            grid1.Cell(4, 6).Text = "190";
            grid1.Cell(4, 7).Text = "196";

            FlexCell.Range objRange;

            // Each chart is anchored at a cell and reads the block from rows 2 to 4 and columns 1
            // to 7, so its captions and series names come from the table itself. Only this first
            // chart sets PlotBy to ByRows; the other two keep the chart default.
            grid1.AddChart(6, 1);
            FlexCell.Chart objChart = grid1.Chart(6, 1);
            objChart.PlotBy = Chart.PlotTypeEnum.ByRows;
            objChart.SetDataSource(2, 1, 4, 7);
            objChart.ChartType = Chart.ChartTypeEnum.Pie3D;
            objChart.DisplayDataLabels = true;

            // Each chart's anchor cell is merged over a block 10 rows by 7 columns (rows 6–15,
            // 17–26 and 28–37), which leaves rows 16 and 27 as gaps. Each block gets a thin
            // outside border.
            objRange = grid1.Range(6, 1, 15, 7);
            objRange.Merge();
            objRange.set_Borders(EdgeEnum.Outside, LineStyleEnum.Thin);

            grid1.AddChart(17, 1);
            objChart = grid1.Chart(17, 1);
            objChart.SetDataSource(2, 1, 4, 7);
            objChart.ChartType = Chart.ChartTypeEnum.LineMarker;

            objRange = grid1.Range(17, 1, 26, 7);
            objRange.Merge();
            objRange.set_Borders(EdgeEnum.Outside, LineStyleEnum.Thin);

            grid1.AddChart(28, 1);
            objChart = grid1.Chart(28, 1);
            objChart.SetDataSource(2, 1, 4, 7);
            objChart.ChartType = Chart.ChartTypeEnum.Column;
            objChart.DisplayDataLabels = true;

            objRange = grid1.Range(28, 1, 37, 7);
            objRange.Merge();
            objRange.set_Borders(EdgeEnum.Outside, LineStyleEnum.Thin);

            // Formats the title and table: the title is merged across columns 1 to 7, the figures
            // are aligned bottom-centre, row 2 is shaded, and rows 2 to 4 get thin inner and outer
            // borders.
            grid1.Cell(1, 1).Font = new Font("宋体", 12, FontStyle.Bold);
            grid1.Range(1, 1, 1, 7).Merge();
            grid1.Range(1, 1, 2, 7).Alignment = AlignmentEnum.ExpandIntoAdjacents;
            grid1.Range(3, 1, 4, 1).Alignment = AlignmentEnum.ExpandIntoAdjacents;
            grid1.Range(3, 2, 4, 7).Alignment = AlignmentEnum.CenterBottom;
            grid1.Range(2, 1, 2, 7).BackColor = Color.Gold;
            grid1.Range(2, 1, 4, 7).set_Borders(EdgeEnum.Outside | EdgeEnum.Inside, LineStyleEnum.Thin);

            // Setup page setting.
            grid1.PageSetup.TopMargin = 2;
            grid1.PageSetup.BottomMargin = 2;
            grid1.PageSetup.CenterHorizontally = true;
            // Printing covers rows up to 37 and columns up to 7, ending at the bottom of the last
            // chart block; the rows below it out of the 40 are not printed.
            grid1.PageSetup.PrintRows = 37;
            grid1.PageSetup.PrintColumns = 7;

            grid1.AutoRedraw = true;
            grid1.Refresh();
            mblnLoaded = true;
        }

        private void frmDemo5_Resize(object sender, System.EventArgs e)
        {
            grid1.Size = this.ClientSize;
        }

        /// <summary>
        /// Refreshes only after Load has finished and only for edits in rows 2 to 4, the block
        /// every chart reads; edits elsewhere cause no redraw.
        /// </summary>
        private void grid1_CellChange(object Sender, FlexCell.Grid.CellChangeEventArgs e)
        {
            if (mblnLoaded && e.Row >= 2 && e.Row <= 4)
                grid1.Refresh();                    // Refresh the chart.
        }

        /// <summary>
        /// An error is reported by its message and the form stays open.
        /// </summary>
        private void mnuPageSetup_Click(object sender, System.EventArgs e)
        {
            try
            {
                grid1.ShowPageSetupDialog();
            }
            catch (Exception ex)      // Catch the exception, do not let it go to the outside.
            {
                MessageBox.Show(ex.Message, "演示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Handles errors the same way as page setup.
        /// </summary>
        private void mnuPrintPreview_Click(object sender, System.EventArgs e)
        {
            try
            {
                grid1.PrintPreview();
            }
            catch (Exception ex)      // Catch the exception, do not let it go to the outside.
            {
                MessageBox.Show(ex.Message, "演示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mnuQuit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void mnuAbout_Click(object sender, System.EventArgs e)
        {
            string strMsg = "本例程演示如何使用图表，有关图表的详细资料，请参阅帮助文档中Chart对象的相关主题。";
            MessageBox.Show(strMsg, "演示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
    }
}
