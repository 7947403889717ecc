// The maker's SharedUtils library: sorts a list view by the column clicked, the other way round
// when the same column is clicked again.
using System.Collections;
using System.Windows.Forms;

namespace SharedUtils
{
	public class SulListViewSorterClass : IComparer
	{
		private readonly int mColumn;
		private readonly bool mDescending;

		private SulListViewSorterClass(int pColumn, bool pDescending)
		{
			mColumn = pColumn;
			mDescending = pDescending;
		}

		public static void SortListView(object pListView, int pColumn)
		{
			ListView listView = (ListView)pListView;
			SulListViewSorterClass last = listView.ListViewItemSorter as SulListViewSorterClass;
			listView.ListViewItemSorter = new SulListViewSorterClass(pColumn, last != null && last.mColumn == pColumn && !last.mDescending);
			listView.Sort();
		}

		public int Compare(object x, object y)
		{
			string a = mColumn < ((ListViewItem)x).SubItems.Count ? ((ListViewItem)x).SubItems[mColumn].Text : "";
			string b = mColumn < ((ListViewItem)y).SubItems.Count ? ((ListViewItem)y).SubItems[mColumn].Text : "";
			return mDescending ? string.Compare(b, a) : string.Compare(a, b);
		}
	}
}
