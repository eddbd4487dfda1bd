// Stand-in for the product's TreeListView control: a tree shown in the rows of a details list,
// whose cells can be edited through the editors given to setEditor.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms
{
    public class TreeListViewBeforeLabelEditEventArgs : CancelEventArgs
    {
        public TreeListViewBeforeLabelEditEventArgs(TreeListViewItem item, int column)
        {
            this.Item = item;
            this.Column = column;
        }

        public TreeListViewItem Item { get; private set; }
        public int Column { get; private set; }
    }

    public class TreeListViewLabelEditEventArgs : CancelEventArgs
    {
        public TreeListViewLabelEditEventArgs(TreeListViewItem item, int column, string label)
        {
            this.Item = item;
            this.Column = column;
            this.Label = label;
        }

        public TreeListViewItem Item { get; private set; }
        public int Column { get; private set; }
        public string Label { get; private set; }
    }

    public delegate void TreeListViewBeforeLabelEditEventHandler(object sender, TreeListViewBeforeLabelEditEventArgs e);
    public delegate void TreeListViewLabelEditEventHandler(object sender, TreeListViewLabelEditEventArgs e);

    public class TreeListViewItem : ListViewItem
    {
        private readonly TreeListViewItemCollection items;
        internal TreeListView RootTree;

        public TreeListViewItem()
        {
            this.items = new TreeListViewItemCollection(this);
        }

        public TreeListViewItem(string text, int imageIndex) : base(text, imageIndex)
        {
            this.items = new TreeListViewItemCollection(this);
        }

        public TreeListViewItemCollection Items
        {
            get { return this.items; }
        }

        public TreeListViewItem Parent { get; internal set; }

        public bool IsExpanded { get; private set; }

        internal TreeListView Tree
        {
            get { return this.Parent != null ? this.Parent.Tree : this.RootTree; }
        }

        public void Expand()
        {
            this.IsExpanded = true;
            if (this.Tree != null)
                this.Tree.RefreshRows();
        }

        public void Collapse()
        {
            this.IsExpanded = false;
            if (this.Tree != null)
                this.Tree.RefreshRows();
        }
    }

    public class TreeListViewItemCollection
    {
        /// <summary>
        /// Orders rows by the text of one column.
        /// </summary>
        public class TreeListViewItemCollectionComparer : IComparer<TreeListViewItem>
        {
            public int Column { get; set; }
            public SortOrder SortOrder { get; set; }

            public int Compare(TreeListViewItem x, TreeListViewItem y)
            {
                if (this.SortOrder == SortOrder.None)
                    return 0;
                int result = string.Compare(CellText(x, this.Column), CellText(y, this.Column), StringComparison.CurrentCulture);
                return this.SortOrder == SortOrder.Descending ? -result : result;
            }

            private static string CellText(TreeListViewItem item, int column)
            {
                return column < item.SubItems.Count ? item.SubItems[column].Text : "";
            }
        }

        private readonly List<TreeListViewItem> list = new List<TreeListViewItem>();
        private readonly TreeListView tree;
        private readonly TreeListViewItem owner;

        internal TreeListViewItemCollection(TreeListView tree)
        {
            this.tree = tree;
        }

        internal TreeListViewItemCollection(TreeListViewItem owner)
        {
            this.owner = owner;
        }

        private TreeListView Tree
        {
            get { return this.tree ?? this.owner.Tree; }
        }

        public int Count
        {
            get { return this.list.Count; }
        }

        public TreeListViewItem this[int index]
        {
            get { return this.list[index]; }
        }

        internal IEnumerable<TreeListViewItem> Sorted(IComparer<TreeListViewItem> comparer)
        {
            if (comparer == null)
                return this.list;
            return this.list.OrderBy(item => item, comparer);
        }

        public TreeListViewItem Add(TreeListViewItem item)
        {
            item.Parent = this.owner;
            item.RootTree = this.tree;
            this.list.Add(item);
            if (this.Tree != null)
                this.Tree.RefreshRows();
            return item;
        }

        public void Clear()
        {
            this.list.Clear();
            if (this.Tree != null)
            {
                this.Tree.EndEdit(false);
                this.Tree.RefreshRows();
            }
        }
    }

    public class TreeListView : ListView
    {
        private readonly TreeListViewItemCollection items;
        private readonly Dictionary<int, Control> editors = new Dictionary<int, Control>();
        private TreeListViewItem editItem;
        private int editColumn;
        private string editText;

        public TreeListView()
        {
            this.items = new TreeListViewItemCollection(this);
            this.View = View.Details;
            this.FullRowSelect = true;
        }

        public new event TreeListViewBeforeLabelEditEventHandler BeforeLabelEdit;
        public new event TreeListViewLabelEditEventHandler AfterLabelEdit;

        /// <summary>
        /// The root rows.
        /// </summary>
        public new TreeListViewItemCollection Items
        {
            get { return this.items; }
        }

        public new List<TreeListViewItem> SelectedItems
        {
            get { return base.SelectedItems.Cast<TreeListViewItem>().ToList(); }
        }

        /// <summary>
        /// Cells are edited through the editors only; the list itself never edits a label.
        /// </summary>
        public new bool LabelEdit { get; set; }

        public TreeListViewItemCollection.TreeListViewItemCollectionComparer Comparer { get; set; }

        public void setEditor(int column, Control editor)
        {
            Control old;
            if (this.editors.TryGetValue(column, out old) && old.Parent != null)
                old.Parent.Controls.Remove(old);
            editor.Visible = false;
            // Its own binding context lets a data-bound editor fill its list before it has a parent.
            editor.BindingContext = new BindingContext();
            editor.KeyDown += new KeyEventHandler(this.editor_KeyDown);
            editor.Leave += new EventHandler(this.editor_Leave);
            this.editors[column] = editor;
        }

        /// <summary>
        /// Shows the roots and the children of expanded rows, indented by their depth.
        /// </summary>
        internal void RefreshRows()
        {
            List<ListViewItem> selected = base.SelectedItems.Cast<ListViewItem>().ToList();
            this.BeginUpdate();
            base.Items.Clear();
            this.AddRows(this.items, 0);
            foreach (ListViewItem item in selected)
            {
                if (item.ListView == this)
                    item.Selected = true;
            }
            this.EndUpdate();
        }

        private void AddRows(TreeListViewItemCollection rows, int depth)
        {
            foreach (TreeListViewItem row in rows.Sorted(this.Comparer))
            {
                row.IndentCount = depth;
                base.Items.Add(row);
                if (row.IsExpanded)
                    this.AddRows(row.Items, depth + 1);
            }
        }

        private int ColumnAt(int x)
        {
            int left = 0;
            for (int i = 0; i < this.Columns.Count; i++)
            {
                if (x >= left && x < left + this.Columns[i].Width)
                    return i;
                left += this.Columns[i].Width;
            }
            return -1;
        }

        /// <summary>
        /// Edits the cell when its column has an editor and LabelEdit is on; else opens or closes
        /// a row that has children.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            TreeListViewItem item = this.GetItemAt(e.X, e.Y) as TreeListViewItem;
            if (item == null)
                return;
            int column = this.ColumnAt(e.X);
            if (this.LabelEdit && this.editors.ContainsKey(column) && this.StartEdit(item, column))
                return;
            if (item.Items.Count > 0)
            {
                if (item.IsExpanded)
                    item.Collapse();
                else
                    item.Expand();
            }
        }

        private bool StartEdit(TreeListViewItem item, int column)
        {
            TreeListViewBeforeLabelEditEventArgs args = new TreeListViewBeforeLabelEditEventArgs(item, column);
            if (this.BeforeLabelEdit != null)
                this.BeforeLabelEdit(this, args);
            if (args.Cancel)
                return false;
            this.EndEdit(true);
            foreach (ListViewItem selected in base.SelectedItems.Cast<ListViewItem>().ToList())
                selected.Selected = false;
            item.Selected = true;

            while (item.SubItems.Count <= column)
                item.SubItems.Add("");
            ListViewItem.ListViewSubItem cell = item.SubItems[column];
            Control editor = this.editors[column];
            if (editor.Parent != this.Parent)
                this.Parent.Controls.Add(editor);
            Rectangle row = item.GetBounds(ItemBoundsPortion.Entire);
            int left = 0;
            for (int i = 0; i < column; i++)
                left += this.Columns[i].Width;
            editor.Bounds = new Rectangle(this.Left + row.Left + left, this.Top + row.Top, this.Columns[column].Width, row.Height);
            editor.Text = cell.Text;
            ComboBox combo = editor as ComboBox;
            if (combo != null && combo.Text != cell.Text)
                combo.SelectedIndex = -1;
            editor.Tag = cell.Tag;
            this.editItem = item;
            this.editColumn = column;
            this.editText = cell.Text;
            editor.Visible = true;
            editor.BringToFront();
            editor.Focus();
            return true;
        }

        /// <summary>
        /// Ends the edit in progress; a changed text is offered to AfterLabelEdit and, unless
        /// cancelled, the cell takes the editor's Text and Tag.
        /// </summary>
        internal void EndEdit(bool accept)
        {
            if (this.editItem == null)
                return;
            TreeListViewItem item = this.editItem;
            Control editor = this.editors[this.editColumn];
            int column = this.editColumn;
            this.editItem = null;
            editor.Visible = false;
            if (!accept || editor.Text == this.editText)
                return;
            TreeListViewLabelEditEventArgs args = new TreeListViewLabelEditEventArgs(item, column, editor.Text);
            if (this.AfterLabelEdit != null)
                this.AfterLabelEdit(this, args);
            if (args.Cancel)
                return;
            item.SubItems[column].Text = editor.Text;
            item.SubItems[column].Tag = editor.Tag;
        }

        private void editor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                this.EndEdit(true);
            else if (e.KeyCode == Keys.Escape)
                this.EndEdit(false);
            else
                return;
            e.Handled = true;
        }

        private void editor_Leave(object sender, EventArgs e)
        {
            this.EndEdit(true);
        }
    }
}
