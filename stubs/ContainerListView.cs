// Stand-in for the larger system's tree-list control (SelroTro.Komponenty.TreeList): a ListView in
// details view that shows the items as a tree, child rows indented under an expanded row and a
// [+] / [-] marker on rows that have children. A click on the marker, or Right and Left on the
// selected row, expands and collapses it.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SelroTro.Komponenty.TreeList
{
    public enum SortDataType { OriginalText }

    public class ContainerListViewColumnHeader
    {
        public string Text { get; set; }
        public int Width { get; set; }
        public ContentAlignment Alignment { get; set; }
        public SortDataType SortDataType { get; set; }
    }

    public class ContainerListViewColumnHeaderCollection : Collection<ContainerListViewColumnHeader>
    {
        private readonly ContainerListView _owner;
        internal ContainerListViewColumnHeaderCollection(ContainerListView owner) { _owner = owner; }

        public ContainerListViewColumnHeader Add(string text, int width, ContentAlignment alignment)
        {
            ContainerListViewColumnHeader column = new ContainerListViewColumnHeader { Text = text, Width = width, Alignment = alignment };
            Add(column);
            return column;
        }
        protected override void InsertItem(int index, ContainerListViewColumnHeader item) { base.InsertItem(index, item); _owner.Rebuild(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); _owner.Rebuild(); }
    }

    public class ContainerListViewSubItem
    {
        public string Text { get; set; } = string.Empty;
    }

    /// <summary>
    /// Reading or writing a sub-item past the end adds the blank sub-items up to it.
    /// </summary>
    public class ContainerListViewSubItemCollection : Collection<ContainerListViewSubItem>
    {
        public new ContainerListViewSubItem this[int index]
        {
            get
            {
                while (Count <= index) { Add(new ContainerListViewSubItem()); }
                return base[index];
            }
        }
    }

    public class ContainerListViewItemCollection : Collection<ContainerListViewItem>
    {
        private readonly ContainerListViewItem _parent;
        internal ContainerListViewItemCollection(ContainerListViewItem parent) { _parent = parent; }

        public ContainerListViewItem Add(string text)
        {
            ContainerListViewItem item = new ContainerListViewItem(text);
            Add(item);
            return item;
        }
        protected override void InsertItem(int index, ContainerListViewItem item) { item.ParentItem = _parent; base.InsertItem(index, item); }
    }

    public class ContainerListViewSelectedItemCollection : ReadOnlyCollection<ContainerListViewItem>
    {
        internal ContainerListViewSelectedItemCollection(IList<ContainerListViewItem> items) : base(items) { }
    }

    /// <summary>
    /// Sub-item 0 is the row's own text.
    /// </summary>
    public class ContainerListViewItem
    {
        public ContainerListViewItem(string text)
        {
            SubItems[0].Text = text;
            Items = new ContainerListViewItemCollection(this);
        }
        public int Id { get; set; }
        public object Tag { get; set; }
        public bool Selected { get; set; }
        public bool Expanded { get; internal set; }
        public ContainerListViewItem ParentItem { get; internal set; }
        public ContainerListViewSubItemCollection SubItems { get; } = new ContainerListViewSubItemCollection();
        public ContainerListViewItemCollection Items { get; }
    }

    public class ContainerListViewEventArgs : EventArgs
    {
        public ContainerListViewEventArgs(ContainerListViewItem item) { Item = item; }
        public ContainerListViewItem Item { get; }
    }

    public class ContainerListView : Control
    {
        private readonly ListView _view = new ListView { View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false, Dock = DockStyle.Fill };
        private int _updating;
        private bool _rebuilding;

        /// <summary>
        /// Raised before a row's children are shown, so that the handler can fill them.
        /// </summary>
        public event EventHandler<ContainerListViewEventArgs> BeforeExpand;

        public ContainerListView()
        {
            Columns = new ContainerListViewColumnHeaderCollection(this);
            Items = new ContainerListViewItemCollection(null);
            Controls.Add(_view);
            _view.DoubleClick += (s, e) => OnDoubleClick(e);
            _view.SelectedIndexChanged += (s, e) => ReadSelection();
            _view.MouseClick += (s, e) => ToggleAt(_view.GetItemAt(e.X, e.Y), e.X < 30);
            _view.KeyDown += (s, e) => ToggleAt(_view.FocusedItem, e.KeyCode == Keys.Right || e.KeyCode == Keys.Left);
        }

        public ContainerListViewColumnHeaderCollection Columns { get; }
        public ContainerListViewItemCollection Items { get; }

        public ContainerListViewSelectedItemCollection SelectedItems
        {
            get { return new ContainerListViewSelectedItemCollection(Items.SelectMany(i => new[] { i }.Concat(i.Items)).Where(i => i.Selected).ToList()); }
        }

        public void BeginUpdate() { _updating++; }
        public void EndUpdate()
        {
            _updating--;
            Rebuild();
        }

        /// <summary>
        /// Raises BeforeExpand, then shows the row's children. A row without children does not expand.
        /// </summary>
        public void Expand(ContainerListViewItem item)
        {
            if (item.Items.Count == 0 || item.Expanded) { return; }
            BeforeExpand?.Invoke(this, new ContainerListViewEventArgs(item));
            item.Expanded = true;
            Rebuild();
        }

        public void Collapse(ContainerListViewItem item)
        {
            item.Expanded = false;
            Rebuild();
        }

        private void ToggleAt(ListViewItem row, bool toggle)
        {
            ContainerListViewItem item = row?.Tag as ContainerListViewItem;
            if (item == null || !toggle) { return; }
            if (item.Expanded) { Collapse(item); } else { Expand(item); }
        }

        private void ReadSelection()
        {
            if (_rebuilding) { return; }
            foreach (ListViewItem row in _view.Items)
            {
                ((ContainerListViewItem)row.Tag).Selected = row.Selected;
            }
        }

        internal void Rebuild()
        {
            if (_updating > 0) { return; }
            _rebuilding = true;
            _view.BeginUpdate();
            _view.Items.Clear();
            _view.Columns.Clear();
            foreach (ContainerListViewColumnHeader column in Columns)
            {
                string alignment = column.Alignment.ToString();
                _view.Columns.Add(column.Text, column.Width, alignment.EndsWith("Center") ? HorizontalAlignment.Center : alignment.EndsWith("Right") ? HorizontalAlignment.Right : HorizontalAlignment.Left);
            }
            foreach (ContainerListViewItem item in Items)
            {
                AddRow(item, string.Empty);
            }
            _view.EndUpdate();
            _rebuilding = false;
        }

        private void AddRow(ContainerListViewItem item, string indent)
        {
            string marker = item.Items.Count == 0 ? "    " : item.Expanded ? "[-] " : "[+] ";
            ListViewItem row = new ListViewItem(indent + marker + item.SubItems[0].Text) { Tag = item, Selected = item.Selected };
            for (int i = 1; i < Columns.Count; i++)
            {
                row.SubItems.Add(i < item.SubItems.Count ? item.SubItems[i].Text : string.Empty);
            }
            _view.Items.Add(row);
            if (item.Expanded)
            {
                foreach (ContainerListViewItem child in item.Items)
                {
                    AddRow(child, indent + "      ");
                }
            }
        }
    }
}
