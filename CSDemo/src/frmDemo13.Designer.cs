namespace CSDemo
{
	partial class frmDemo13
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
			this.listView1 = new System.Windows.Forms.ListView();
			this.grid1 = new FlexCell.Grid();
			this.MenuStrip1 = new System.Windows.Forms.MenuStrip();
			this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuQuit = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// listView1
			// 
			this.listView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listView1.HideSelection = false;
			this.listView1.Location = new System.Drawing.Point(10, 247);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(611, 200);
			this.listView1.TabIndex = 4;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.listView1_ItemDrag);
			this.listView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView1_DragDrop);
			this.listView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.listView1_DragEnter);
			// 
			// grid1
			// 
			this.grid1.BackColorBkg = System.Drawing.Color.White;
			this.grid1.BorderColor = System.Drawing.SystemColors.WindowFrame;
			this.grid1.BorderStyle = FlexCell.BorderStyleEnum.FixedSingle;
			this.grid1.Cols = 3;
			this.grid1.DefaultFont = new System.Drawing.Font("Tahoma", 8F);
			this.grid1.Location = new System.Drawing.Point(12, 37);
			this.grid1.Name = "grid1";
			this.grid1.Rows = 1;
			this.grid1.Size = new System.Drawing.Size(610, 200);
			this.grid1.TabIndex = 3;
			this.grid1.MouseDown += new FlexCell.Grid.MouseDownEventHandler(this.grid1_MouseDown);
			this.grid1.DragDrop += new System.Windows.Forms.DragEventHandler(this.grid1_DragDrop);
			this.grid1.DragEnter += new System.Windows.Forms.DragEventHandler(this.grid1_DragEnter);
			// 
			// MenuStrip1
			// 
			this.MenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuFile,
				this.mnuAbout});
			this.MenuStrip1.Location = new System.Drawing.Point(0, 0);
			this.MenuStrip1.Name = "MenuStrip1";
			this.MenuStrip1.Padding = new System.Windows.Forms.Padding(5, 1, 0, 1);
			this.MenuStrip1.Size = new System.Drawing.Size(634, 24);
			this.MenuStrip1.TabIndex = 5;
			this.MenuStrip1.Text = "MenuStrip1";
			// 
			// mnuFile
			// 
			this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuQuit});
			this.mnuFile.Name = "mnuFile";
			this.mnuFile.Size = new System.Drawing.Size(58, 22);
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
			this.mnuAbout.Size = new System.Drawing.Size(60, 22);
			this.mnuAbout.Text = "关于(&A)";
			this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
			// 
			// frmDemo13
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(634, 460);
			this.Controls.Add(this.MenuStrip1);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.grid1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDemo13";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Demo13 - 拖放";
			this.Load += new System.EventHandler(this.frmDemo13_Load);
			this.MenuStrip1.ResumeLayout(false);
			this.MenuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		internal System.Windows.Forms.ListView listView1;
		internal FlexCell.Grid grid1;
		internal System.Windows.Forms.MenuStrip MenuStrip1;
		internal System.Windows.Forms.ToolStripMenuItem mnuFile;
		internal System.Windows.Forms.ToolStripMenuItem mnuQuit;
		internal System.Windows.Forms.ToolStripMenuItem mnuAbout;
	}
}
