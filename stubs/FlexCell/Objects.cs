// Stand-in for the FlexCell grid control that the demo forms use: its combo box, chart, page
// setup, report titles and image list, with the members the forms set.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;

namespace FlexCell
{
	public class ComboBox
	{
		private readonly Grid grid;
		internal ComboBox(Grid grid) { this.grid = grid; }

		public List<string> Items { get; } = new List<string>();
		public bool Locked { get; set; }
		public bool AutoComplete { get; set; }
		public Font DropDownFont { get; set; }
		public object DataSource { get; set; }
		public string ValueMember { get; set; } = "";
		public string DisplayMember { get; set; } = "";
		public ToolStripDropDown ToolStripDropDown { get; set; }

		/// <summary>The active cell's value; setting it writes the value there as the user's pick.</summary>
		public object Value
		{
			get { return grid.ActiveCell.Text; }
			set { grid.UserSetText(grid.ActiveCell.Row, grid.ActiveCell.Col, value == null ? "" : Convert.ToString(value, CultureInfo.CurrentCulture)); }
		}

		/// <summary>A pick from the list: the item's value (ValueMember when bound) goes into the cell.</summary>
		internal void Pick(int row, int col, int index)
		{
			DataTable table = DataSource as DataTable;
			string value = table != null && ValueMember.Length > 0
				? Convert.ToString(table.Rows[index][ValueMember], CultureInfo.CurrentCulture) : Items[index];
			grid.UserSetText(row, col, value);
		}

		public int FindItem(string text, int start, bool matchCase)
		{
			for (int i = System.Math.Max(start, 0); i < Items.Count; i++)
				if (string.Compare(Items[i], text, !matchCase) == 0) return i;
			return -1;
		}
	}

	public class Chart
	{
		public enum PlotTypeEnum { ByRows }
		public enum ChartTypeEnum { Column, LineMarker, Pie3D }

		internal int FirstRow, FirstCol, LastRow, LastCol;
		public PlotTypeEnum PlotBy { get; set; }
		public ChartTypeEnum ChartType { get; set; }
		public bool DisplayDataLabels { get; set; }

		public void SetDataSource(int row1, int col1, int row2, int col2)
		{
			FirstRow = row1; FirstCol = col1; LastRow = row2; LastCol = col2;
		}
	}

	public class PageSetup
	{
		public float TopMargin { get; set; } = 2.5f;
		public float BottomMargin { get; set; } = 2.5f;
		public float LeftMargin { get; set; } = 2f;
		public float RightMargin { get; set; } = 2f;
		public float FooterMargin { get; set; } = 1.3f;
		public bool CenterHorizontally { get; set; }
		public bool PrintGridLines { get; set; }
		public bool PrintFixedRow { get; set; }
		public int PrintRows { get; set; }
		public int PrintColumns { get; set; }
		public string DocumentName { get; set; } = "";
		/// <summary>Set by the page setup dialog.</summary>
		internal bool Landscape { get; set; }
	}

	public class ReportTitle
	{
		public string Text { get; set; } = "";
		public Font Font { get; set; }
		public HorizontalAlignment Alignment { get; set; }
		public Color Color { get; set; } = Color.Black;
		public bool Visible { get; set; } = true;
		public int Spacing { get; set; }
		public string ImageKey { get; set; } = "";
		public AlignToEnum AlignTo { get; set; }

		public ReportTitle() { }

		public ReportTitle(string text, Font font, HorizontalAlignment alignment, Color color, bool visible, int spacing)
		{
			Text = text; Font = font; Alignment = alignment; Color = color; Visible = visible; Spacing = spacing;
		}
	}

	public class ReportTitleCollection
	{
		internal readonly List<ReportTitle> Titles = new List<ReportTitle>();
		public void Add(ReportTitle title) { Titles.Add(title); }
		/// <summary>1-based, as the forms use it.</summary>
		public ReportTitle Item(int index) { return Titles[index - 1]; }
	}

	public class ImageCollection
	{
		internal readonly Dictionary<string, Image> Images = new Dictionary<string, Image>();
		public void Add(Image image, string key) { Images[key] = image; }
	}
}
