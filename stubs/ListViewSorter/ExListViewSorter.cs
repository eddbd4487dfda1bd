// Stand-in for the product's ListViewSorter control: a list view that can sort its rows again.
using System.Windows.Forms;

namespace ListViewSorter
{
    public class ExListViewSorter : ListView
    {
        public void ReSort()
        {
            this.Sort();
        }
    }
}
