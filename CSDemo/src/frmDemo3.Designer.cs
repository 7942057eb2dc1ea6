namespace CSDemo
{
	partial class frmDemo3
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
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
			this.grid1.Size = new System.Drawing.Size(222, 343);
			this.grid1.TabIndex = 0;
			this.grid1.Click += new FlexCell.Grid.ClickEventHandler(this.grid1_Click);
			this.grid1.ButtonClick += new FlexCell.Grid.ButtonClickEventHandler(this.grid1_ButtonClick);
			this.grid1.ComboDropDown += new FlexCell.Grid.ComboDropDownEventHandler(this.grid1_ComboDropDown);
			this.grid1.HyperLinkClick += new FlexCell.Grid.HyperLinkClickEventHandler(this.grid1_HyperLinkClick);
			// 
			// MenuStrip1
			// 
			this.MenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuFile,
				this.mnuAbout});
			this.MenuStrip1.Location = new System.Drawing.Point(0, 0);
			this.MenuStrip1.Name = "MenuStrip1";
			this.MenuStrip1.Size = new System.Drawing.Size(222, 25);
			this.MenuStrip1.TabIndex = 2;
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
			// frmDemo3
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(232, 368);
			this.Controls.Add(this.grid1);
			this.Controls.Add(this.MenuStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDemo3";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Demo3 - 属性框";
			this.Load += new System.EventHandler(this.frmDemo3_Load);
			this.MenuStrip1.ResumeLayout(false);
			this.MenuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private FlexCell.Grid grid1;
		internal System.Windows.Forms.MenuStrip MenuStrip1;
		internal System.Windows.Forms.ToolStripMenuItem mnuFile;
		internal System.Windows.Forms.ToolStripMenuItem mnuQuit;
		internal System.Windows.Forms.ToolStripMenuItem mnuAbout;
	}
}
