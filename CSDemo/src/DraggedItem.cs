/*
 * Wraps one dragged row as tab-separated text, taken either from a grid row or from a ListView
 * item. The grid constructor also builds a new ListViewItem copy of the row, and Remove deletes
 * the source row from the control it came from.
 */
using System.Windows.Forms;
using FlexCell;

namespace CSDemo
{

	internal class DraggedItem
	{
		private Grid m_Grid;
		private ListViewItem m_ListItem;
		private int m_Index;
		private string m_Text;
		public enum ControlTypeEnum : byte
		{
			Grid = 0,
			ListView = 1
		}
		private ControlTypeEnum m_ControlType;

		/// <summary>
		/// Column 0 is skipped. With Cols = 4, the text becomes cell 1, tab, cell 2, tab, cell 3,
		/// and the copy gets three columns.
		/// </summary>
		public DraggedItem(Grid Grid, int Index)
		{
			m_Grid = Grid;
			m_Index = Index;
			m_ControlType = ControlTypeEnum.Grid;

			m_Text = Grid.Cell(Index, 1).Text;
			m_ListItem = new ListViewItem();
			m_ListItem.Text = Grid.Cell(Index, 1).Text;
			for (int i = 2; i <= Grid.Cols - 1; i++) {
				m_Text = m_Text + "\t" + Grid.Cell(Index, i).Text;
				m_ListItem.SubItems.Add(Grid.Cell(Index, i).Text);
			}
		}

		public DraggedItem(ListViewItem ListItem)
		{
			m_ListItem = ListItem;
			m_ControlType = ControlTypeEnum.ListView;
			m_Text = ListItem.SubItems[0].Text;
			for (int i = 1; i <= ListItem.SubItems.Count - 1; i++) {
				m_Text = m_Text + "\t" + ListItem.SubItems[i].Text;
			}
		}
		public ControlTypeEnum ControlType {
			get { return m_ControlType; }
		}

		public string Text {
			get { return m_Text; }
		}

		public ListViewItem ListItem {
			get { return m_ListItem; }
		}

		public void Remove()
		{
			if (m_ControlType == ControlTypeEnum.Grid) {
				m_Grid.RemoveItem(m_Index);
				m_Grid.Cell(0, 0).SetFocus();
				// The copy built in the constructor is dropped, so ListItem returns null after a
				// grid row is removed.
				m_ListItem = null;
			} else {
				m_ListItem.ListView.Items.Remove(m_ListItem);
			}
		}
	}
}
