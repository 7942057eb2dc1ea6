/*
 * Lets rows move between a FlexCell grid and a ListView by drag and drop. Load fills each control
 * with five rows. Starting a drag in either control wraps the row in a DraggedItem that records
 * which control it came from. DragEnter gives that payload the Move effect. DragDrop on the other
 * control appends a copy and then calls Remove on the DraggedItem. The ControlType checks make
 * drops back onto the source control do nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FlexCell;

namespace CSDemo
{
	public partial class frmDemo13 : System.Windows.Forms.Form
	{
		#region ---------- Windows Form ----------
		public frmDemo13()
		{
			InitializeComponent();
		}

		private void mnuQuit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void mnuAbout_Click(object sender, System.EventArgs e)
		{
			string msg = "本例程演示如何在FlexCell和ListView之间拖放项目。";
			MessageBox.Show(msg, "演示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		private void frmDemo13_Load(object sender, System.EventArgs e)
		{
			// Redraw stays off while the grid is built and is switched back on with a Refresh near
			// the end of Load, so the setup paints once.
			grid1.AutoRedraw = false;
			grid1.AllowDrop = true;
			grid1.AllowUserSort = true;
			grid1.ExtendLastCol = true;
			grid1.BoldFixedCell = false;
			grid1.MultiSelect = false;
			grid1.SelectionMode = SelectionModeEnum.Row;
			grid1.BackColorActiveCellSel = grid1.BackColorSel;
			grid1.SelectionBorderColor = Color.White;

			grid1.Rows = 1;
			grid1.Cols = 3;
			grid1.AutoScale = true;

			// Column 0 is hidden and row 0 holds the headings, so the visible data lies in rows
			// from 1 and columns 1 to 2.
			grid1.Column(0).Visible = false;
			grid1.Column(1).Width = 200;
			grid1.Column(2).Width = 300;

			grid1.Cell(0, 1).Text = "Type";
			grid1.Cell(0, 2).Text = "Value";

			grid1.Range(0, 1, 0, 2).Alignment = AlignmentEnum.Headings;

			//添加新行
			for (int i = 1; i <= 5; i++)
			{
				// The tab in each string splits it into the Type and Value cells, so after the
				// loop the body is rows 1 to 5.
				grid1.AddItem("FlexCell\t" + i.ToString(), false);
			}

			grid1.HideGridLines = true;
			grid1.CellBorderColor = grid1.GridColor;

			grid1.Range(1, 1, grid1.Rows - 1, grid1.Cols - 1).BackColor = Color.White;
			grid1.Range(1, 1, grid1.Rows - 1, grid1.Cols - 1).set_Borders(EdgeEnum.Box, LineStyleEnum.Light);
			grid1.Range(1, 1, grid1.Rows - 1, grid1.Cols - 1).set_Borders(EdgeEnum.Horizontal | EdgeEnum.Vertical, LineStyleEnum.Light);

			grid1.AutoRedraw = true;
			grid1.Refresh();

			//根据显示设备DPI设置列宽
			Graphics graphics = this.CreateGraphics();
			// DpiX sizes the ListView columns below with integer math: at 144 DPI, 200 * 144 / 96
			// = 300 and 300 * 144 / 96 = 450; at 96 DPI they equal the grid's 200 and 300.
			int DpiX = (int)graphics.DpiX;
			graphics.Dispose();

			//设置ListView
			listView1.AllowDrop = true;
			listView1.FullRowSelect = true;
			listView1.MultiSelect = false;
			listView1.View = View.Details;
			listView1.Font = new Font("Tahoma", 8);

			//定义列标题
			//设置表格列宽与显示设备的DPI的相适，显示设备的分辨率越高，列宽越大
			listView1.Columns.Add("Type", Convert.ToInt16(200 * DpiX / 96));
			listView1.Columns.Add("Value", Convert.ToInt16(300 * DpiX / 96));

			//添加新行
			for (int i = 1; i <= 5; i++)
			{
				listView1.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "ListView", i.ToString() }));
			}
		}
		#endregion
		#region ---------- Grid Events ----------
		private void grid1_MouseDown(object Sender, System.Windows.Forms.MouseEventArgs e)
		{
			//仅左键拖放项目
			if (e.Button == MouseButtons.Left)
			{
				//得到被拖动项目所在行
				int SelRow = grid1.MouseRow;
				// Row 0 is the heading row, so only body rows start a drag.
				if (SelRow > 0)
				{
					// The row is selected before the drag starts, and the DraggedItem records the
					// grid and the row number as its source.
					if (grid1.ActiveCell.Row != SelRow)
					{
						//选择一行
						grid1.Range(SelRow, 0, SelRow, 0).SelectCells();
					}

					//开始拖动，并抛出一个拖动对象类型的实例
					grid1.DoDragDrop(new DraggedItem(grid1, SelRow), System.Windows.Forms.DragDropEffects.Move);
				}
			}
		}

		private void grid1_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			//从e对象中获得被拖动项目的信息，并赋给dragged1对象(可以从容器或者单元格中获得)
			if (e.Data.GetDataPresent(typeof(DraggedItem)))
			{
				DraggedItem dragged1 = ((DraggedItem)(e.Data.GetData(typeof(DraggedItem))));

				// Only items that came from the ListView are taken; a grid row dropped back on the
				// grid does nothing.
				if (dragged1.ControlType == DraggedItem.ControlTypeEnum.ListView)
				{
					//添加新行
					grid1.AddItem(dragged1.Text, true);

					// The formatting in Load covered only the rows that existed then, so each
					// appended row gets the same white background and light borders here.
					grid1.Range(grid1.Rows - 1, 1, grid1.Rows - 1, grid1.Cols - 1).BackColor = Color.White;
					grid1.Range(grid1.Rows - 1, 1, grid1.Rows - 1, grid1.Cols - 1).set_Borders(EdgeEnum.Box | EdgeEnum.Horizontal | EdgeEnum.Vertical, LineStyleEnum.Light);

					grid1.Cell(grid1.Rows - 1, 1).EnsureVisible();

					//把已被放下的项目从源容器中删除
					dragged1.Remove();
				}
			}
		}

		private void grid1_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Only DraggedItem data gets the Move effect here.
			if (e.Data.GetDataPresent(typeof(DraggedItem)))
			{
				e.Effect = System.Windows.Forms.DragDropEffects.Move;
			}
		}
		#endregion
		#region ---------- ListView Events ----------
		/// <summary>
		/// The ListViewItem in e.Item is wrapped in a DraggedItem, so grid1_DragDrop can tell its
		/// source by ControlType.
		/// </summary>
		private void listView1_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			//开始拖动，并抛出一个拖动对象类型的实例
			listView1.DoDragDrop(new DraggedItem((System.Windows.Forms.ListViewItem)(e.Item)), System.Windows.Forms.DragDropEffects.Move);
		}

		private void listView1_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			//从e对象中获得被拖动项目的信息，并赋给dragged1对象(可以从容器或者单元格中获得)
			if (e.Data.GetDataPresent(typeof(DraggedItem)))
			{
				DraggedItem dragged1 = ((DraggedItem)(e.Data.GetData(typeof(DraggedItem))));

				// Works like grid1_DragDrop in reverse: only grid rows are accepted, and the
				// DraggedItem hands them over as a ListViewItem through ListItem.
				if (dragged1.ControlType == DraggedItem.ControlTypeEnum.Grid)
				{
					//添加新行
					listView1.Items.Add(dragged1.ListItem);

					//把已被放下的项目从源容器中删除
					dragged1.Remove();
				}
			}
		}

		private void listView1_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(DraggedItem)))
			{
				e.Effect = System.Windows.Forms.DragDropEffects.Move;
			}
		}
		#endregion
	}
}
