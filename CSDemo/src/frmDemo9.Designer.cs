using System;
using System.Drawing;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace CSDemo
{
	partial class frmDemo9 : System.Windows.Forms.Form
	{
		//Form 重写 Dispose，以清理组件列表。
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		//Windows 窗体设计器所必需的
		private System.ComponentModel.IContainer components;
		//注意: 以下过程是 Windows 窗体设计器所必需的
		//可以使用 Windows 窗体设计器修改它。
		//不要使用代码编辑器修改它。
		private FlexCell.Grid grid1;
		internal System.Windows.Forms.MenuStrip MenuStrip1;
		internal System.Windows.Forms.ToolStripMenuItem mnuFile;
		internal System.Windows.Forms.ToolStripMenuItem mnuPrintPreview;
		internal System.Windows.Forms.ToolStripMenuItem mnuQuit;
		internal System.Windows.Forms.ToolStripMenuItem mnuAbout;
		private System.Windows.Forms.ToolStripMenuItem mnuColor;
		private System.Windows.Forms.ToolStripMenuItem mnuColor1;
		private System.Windows.Forms.ToolStripMenuItem mnuColor2;
		private System.Windows.Forms.ToolStripMenuItem mnuColor3;
		private System.Windows.Forms.ToolStripMenuItem mnuDisplayArrow;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.grid1 = new FlexCell.Grid();
			this.MenuStrip1 = new System.Windows.Forms.MenuStrip();
			this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuQuit = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuColor = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDisplayArrow = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuColor1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuColor2 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuColor3 = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuStrip1.SuspendLayout();
			this.SuspendLayout();
			this.grid1.DefaultFont = new System.Drawing.Font("Tahoma", 8f);
			this.grid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid1.Location = new System.Drawing.Point(0, 25);
			this.grid1.MouseWheelSpeed = 3;
			this.grid1.Name = "grid1";
			this.grid1.Size = new System.Drawing.Size(639, 421);
			this.grid1.TabIndex = 0;
			this.MenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuFile,
				this.mnuAbout
			});
			this.MenuStrip1.Location = new System.Drawing.Point(0, 0);
			this.MenuStrip1.Name = "MenuStrip1";
			this.MenuStrip1.Size = new System.Drawing.Size(639, 25);
			this.MenuStrip1.TabIndex = 5;
			this.MenuStrip1.Text = "MenuStrip1";
			this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuColor,
				this.mnuDisplayArrow,
				this.toolStripMenuItem1,
				this.mnuPrintPreview,
				this.mnuQuit
			});
			this.mnuFile.Name = "mnuFile";
			this.mnuFile.Size = new System.Drawing.Size(58, 21);
			this.mnuFile.Text = "文件(&F)";
			this.mnuPrintPreview.Name = "mnuPrintPreview";
			this.mnuPrintPreview.Size = new System.Drawing.Size(152, 22);
			this.mnuPrintPreview.Text = "打印预览";
			this.mnuPrintPreview.Click += new System.EventHandler(this.mnuPrintPreview_Click);
			this.mnuQuit.Name = "mnuQuit";
			this.mnuQuit.Size = new System.Drawing.Size(152, 22);
			this.mnuQuit.Text = "退出(&Q)";
			this.mnuQuit.Click += new System.EventHandler(this.mnuQuit_Click);
			this.mnuAbout.Name = "mnuAbout";
			this.mnuAbout.Size = new System.Drawing.Size(60, 21);
			this.mnuAbout.Text = "关于(&A)";
			this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(149, 6);
			this.mnuColor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuColor1,
				this.mnuColor2,
				this.mnuColor3
			});
			this.mnuColor.Name = "mnuColor";
			this.mnuColor.Size = new System.Drawing.Size(152, 22);
			this.mnuColor.Text = "配色";
			this.mnuDisplayArrow.Checked = true;
			this.mnuDisplayArrow.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mnuDisplayArrow.Name = "mnuDisplayArrow";
			this.mnuDisplayArrow.Size = new System.Drawing.Size(152, 22);
			this.mnuDisplayArrow.Text = "显示箭头";
			this.mnuDisplayArrow.Click += new System.EventHandler(this.mnuDisplayArrow_Click);
			this.mnuColor1.Checked = true;
			this.mnuColor1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mnuColor1.Name = "mnuColor1";
			this.mnuColor1.Size = new System.Drawing.Size(152, 22);
			this.mnuColor1.Text = "浅蓝";
			this.mnuColor1.Click += new System.EventHandler(this.mnuColor1_Click);
			this.mnuColor2.Name = "mnuColor2";
			this.mnuColor2.Size = new System.Drawing.Size(152, 22);
			this.mnuColor2.Text = "浅绿";
			this.mnuColor2.Click += new System.EventHandler(this.mnuColor2_Click);
			this.mnuColor3.Name = "mnuColor3";
			this.mnuColor3.Size = new System.Drawing.Size(152, 22);
			this.mnuColor3.Text = "浅紫";
			this.mnuColor3.Click += new System.EventHandler(this.mnuColor3_Click);
			this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(639, 446);
			this.Controls.Add(grid1);
			this.Controls.Add(MenuStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDemo9";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Demo9 - 报表标题";
			this.Load += new System.EventHandler(this.frmDemo9_Load);
			this.MenuStrip1.ResumeLayout(false);
			this.MenuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
