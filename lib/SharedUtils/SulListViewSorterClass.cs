// The maker's SharedUtils library: sorts a list view by the column clicked, as text, numbers or dates;
// clicking the same column again reverses the order.
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

namespace SharedUtils
{
	public class SulListViewSorterClass : IComparer
	{
		/// <summary>
		/// Many names alias three values, so callers may pass any spelling; only number and
		/// DATETIME get their own comparison, and every other value compares as text.
		/// </summary>
		public enum dataType
		{
			text = 0, STRING = text, mString = text, tString = text, TEXT = text, EMAIL = text, String = text, DATATYPE_STRING = text, sdtText = text, strcmp = text, isString = text,
			number = 1, INT = number, tInt = number, integer = number, Int = number, sdtInteger = number, numeric = number, isNumber = number,
			DATETIME = 2, DATE = DATETIME, tDate = DATETIME, dateTime = DATETIME, DATATYPE_DATE_TIME = DATETIME, sdtDateTime = DATETIME, datetime = DATETIME, isDate = DATETIME,
		}

		private readonly int mColumn;
		private readonly dataType mType;
		private readonly SortOrder mOrder;

		private SulListViewSorterClass(int pColumn, dataType pType, SortOrder pOrder)
		{
			mColumn = pColumn;
			mType = pType;
			mOrder = pOrder;
		}

		// Sorts the list view (the sender of a ColumnClick) by the column.
		// Sorts as text.
		public static void SortListView(object pSender, int pColumn)
		{
			SortListView(pSender, pColumn, dataType.text);
		}

		public static void SortListView(object pSender, int pColumn, dataType pType)
		{
			ListView listView = (ListView)pSender;
			SulListViewSorterClass last = listView.ListViewItemSorter as SulListViewSorterClass;
			// Each click builds a new sorter, which reverses only when the previous sorter was on
			// this same column and ascending. Clicking column 2 three times gives ascending,
			// descending, ascending; clicking another column starts ascending again.
			SortOrder order = last != null && last.mColumn == pColumn && last.mOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
			listView.ListViewItemSorter = new SulListViewSorterClass(pColumn, pType, order);
			listView.Sort();
		}

		private string text(object pItem)
		{
			ListViewItem item = (ListViewItem)pItem;
			// A row with fewer sub-items than the column index compares as an empty string.
			return mColumn < item.SubItems.Count ? item.SubItems[mColumn].Text : "";
		}

		public int Compare(object pX, object pY)
		{
			string x = text(pX), y = text(pY);
			int result;
			switch (mType)
			{
				case dataType.number:
					decimal dx, dy;
					// TryParse leaves 0 when the text is not a number, so a blank or unparseable
					// cell sorts as zero; "abc" ties with "0".
					decimal.TryParse(x, NumberStyles.Any, CultureInfo.CurrentCulture, out dx);
					decimal.TryParse(y, NumberStyles.Any, CultureInfo.CurrentCulture, out dy);
					result = dx.CompareTo(dy);
					break;
				case dataType.DATETIME:
					DateTime tx, ty;
					// An unparseable date becomes DateTime.MinValue and sorts first when
					// ascending.
					DateTime.TryParse(x, out tx);
					DateTime.TryParse(y, out ty);
					result = tx.CompareTo(ty);
					break;
				default:
					// Text compares by the current culture and ignores case, so "apple" and
					// "Apple" tie.
					result = string.Compare(x, y, StringComparison.CurrentCultureIgnoreCase);
					break;
			}
			// Descending negates the result of the same comparison.
			return mOrder == SortOrder.Descending ? -result : result;
		}
	}
}
