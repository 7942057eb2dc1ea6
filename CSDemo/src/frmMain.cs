using System;
using System.Windows.Forms;

namespace CSDemo
{
	/// <summary>
	/// The main window: lists the demo forms and opens the chosen one as a dialog, by a double
	/// click or Return on its line.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.ListBox lstDemos;

		private readonly string[] m_Titles = {
			"Demo1 - 单元格类型", "Demo2 - 设计器", "Demo3 - 属性框", "Demo4 - SQL Server企业管理器",
			"Demo5 - 图表", "Demo6 - 图片单元格", "Demo7 - 排序", "Demo9 - 报表标题",
			"Demo10 - 绑定数据源", "Demo12 - 条形码", "Demo13 - 拖放", "Demo16 - 财务绘图栏目" };

		public frmMain()
		{
			this.lstDemos = new System.Windows.Forms.ListBox();
			this.lstDemos.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstDemos.Font = new System.Drawing.Font("Tahoma", 9F);
			this.lstDemos.IntegralHeight = false;
			this.lstDemos.Items.AddRange(m_Titles);
			this.lstDemos.DoubleClick += new System.EventHandler(this.lstDemos_DoubleClick);
			this.lstDemos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstDemos_KeyDown);
			this.ClientSize = new System.Drawing.Size(300, 260);
			this.Controls.Add(this.lstDemos);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FlexCell 演示程序";
		}

		/// <summary>
		/// Creates the form of the given line of the list; the order follows m_Titles.
		/// </summary>
		public static Form CreateDemo(int index)
		{
			switch (index)
			{
				case 0: return new frmDemo1();
				case 1: return new frmDemo2();
				case 2: return new frmDemo3();
				case 3: return new frmDemo4();
				case 4: return new frmDemo5();
				case 5: return new frmDemo6();
				case 6: return new frmDemo7();
				case 7: return new frmDemo9();
				case 8: return new frmDemo10();
				case 9: return new frmDemo12();
				case 10: return new frmDemo13();
				default: return new frmDemo16();
			}
		}

		private void OpenDemo()
		{
			if (lstDemos.SelectedIndex < 0)
				return;
			using (Form demo = CreateDemo(lstDemos.SelectedIndex))
			{
				demo.ShowDialog(this);
			}
		}

		private void lstDemos_DoubleClick(object sender, System.EventArgs e)
		{
			OpenDemo();
		}

		private void lstDemos_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
				OpenDemo();
		}
	}
}
