using System.Collections;
using System.Windows.Forms;

namespace Misterio
{
    /// <summary>
    /// Orders ListView items by the text of one column.
    /// </summary>
    internal class ListViewItemComparer : IComparer
    {
        private int column;

        internal ListViewItemComparer(int column)
        {
            this.column = column;
        }

        public int Compare(object x, object y)
        {
            return string.Compare(((ListViewItem)x).SubItems[column].Text, ((ListViewItem)y).SubItems[column].Text);
        }
    }
}
