using System;
using System.Windows.Forms;
using System.Collections;

namespace Requirement
{
	/// <summary>
	/// Summary description for ColumnSorter.
	/// </summary>
	public class ColumnSorter: IComparer
	{
		/// <summary>
		/// Index into SubItems, where 0 is the item's own text; it is set from the clicked column.
		/// </summary>
		public int CurrentColumn = 0;// record which column we are sorting by
		public int Compare(object x, object y)
		{
			ListViewItem lvx = (ListViewItem)x;
			ListViewItem lvy =(ListViewItem)y;
			// String.Compare is culture-aware and case-sensitive, and the order is always
			// ascending.
			return String.Compare(lvx.SubItems[CurrentColumn].Text, 
				lvy.SubItems[CurrentColumn].Text);
		}
	}
}
