// Stand-in for the GlacialList control (GlacialComponents.Controls): its row (GLItem), cell
// (GLSubItem) and their collections, with only the members this program uses. Every change
// repaints the list the row belongs to.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GlacialComponents.Controls
{
    /// <summary>One cell of a row.</summary>
    public class GLSubItem
    {
        internal GLItem Owner;
        private string _text = string.Empty;
        private bool _checked;
        private bool _forceText;
        private int _imageIndex = -1;
        private HorizontalAlignment _imageAlignment = HorizontalAlignment.Left;
        private Color _backColor = Color.Empty;
        private Color _foreColor = Color.Empty;

        public GLSubItem() { }

        public string Text { get { return _text; } set { _text = value ?? string.Empty; Changed(); } }
        /// <summary>State of the check box drawn when the column has CheckBoxes.</summary>
        public bool Checked { get { return _checked; } set { _checked = value; Changed(); } }
        /// <summary>In a check box column the text is drawn (after the box) only when this is true.</summary>
        public bool ForceText { get { return _forceText; } set { _forceText = value; Changed(); } }
        /// <summary>Index into the list's ImageList, -1 for none.</summary>
        public int ImageIndex { get { return _imageIndex; } set { _imageIndex = value; Changed(); } }
        public HorizontalAlignment ImageAlignment { get { return _imageAlignment; } set { _imageAlignment = value; Changed(); } }
        /// <summary>Cell background; Empty uses the row's.</summary>
        public Color BackColor { get { return _backColor; } set { _backColor = value; Changed(); } }
        /// <summary>Text colour; Empty uses the row's.</summary>
        public Color ForeColor { get { return _foreColor; } set { _foreColor = value; Changed(); } }

        private void Changed()
        {
            if (Owner != null) Owner.Changed(false);
        }
    }

    /// <summary>The cells of a row. Reading an index past the end adds empty cells up to it.</summary>
    public class GLSubItemCollection : IEnumerable<GLSubItem>
    {
        private readonly GLItem _owner;
        private readonly List<GLSubItem> _subItems = new List<GLSubItem>();

        internal GLSubItemCollection(GLItem owner) { _owner = owner; }

        public int Count { get { return _subItems.Count; } }

        public GLSubItem this[int index]
        {
            get
            {
                if (index < 0) throw new ArgumentOutOfRangeException("index");
                EnsureCount(index + 1);
                return _subItems[index];
            }
        }

        public int Add(GLSubItem subItem)
        {
            if (subItem == null) throw new ArgumentNullException("subItem");
            subItem.Owner = _owner;
            _subItems.Add(subItem);
            _owner.Changed(false);
            return _subItems.Count - 1;
        }

        public void AddRange(GLSubItem[] subItems)
        {
            if (subItems == null) return;
            foreach (GLSubItem subItem in subItems) Add(subItem);
        }

        public IEnumerator<GLSubItem> GetEnumerator() { return _subItems.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        /// <summary>The cell at index, or null when there is none (for drawing; adds nothing).</summary>
        internal GLSubItem Peek(int index)
        {
            List<GLSubItem> list = _subItems;
            return index >= 0 && index < list.Count ? list[index] : null;
        }

        internal void EnsureCount(int count)
        {
            while (_subItems.Count < count) _subItems.Add(new GLSubItem { Owner = _owner });
        }
    }

    /// <summary>A row of a <see cref="GlacialList"/>.</summary>
    public class GLItem
    {
        internal GlacialList Owner;
        internal bool SelectedField;
        private readonly GLSubItemCollection _subItems;
        private bool _visible = true;
        private Color _backColor = Color.Empty;
        private Color _foreColor = Color.Empty;
        private Color _rowBorderColor = Color.Black;
        private int _rowBorderSize;

        public GLItem() { _subItems = new GLSubItemCollection(this); }

        public GLSubItemCollection SubItems { get { return _subItems; } }
        /// <summary>The text of the first cell.</summary>
        public string Text { get { return _subItems[0].Text; } set { _subItems[0].Text = value; } }
        /// <summary>Row background; Empty uses the list's.</summary>
        public Color BackColor { get { return _backColor; } set { _backColor = value; Changed(false); } }
        /// <summary>Text colour of the row's cells; Empty uses the list's.</summary>
        public Color ForeColor { get { return _foreColor; } set { _foreColor = value; Changed(false); } }
        /// <summary>Colour of the frame drawn round the row when RowBorderSize &gt; 0.</summary>
        public Color RowBorderColor { get { return _rowBorderColor; } set { _rowBorderColor = value; Changed(false); } }
        /// <summary>Width of the frame round the row; 0 draws none.</summary>
        public int RowBorderSize { get { return _rowBorderSize; } set { _rowBorderSize = Math.Max(0, value); Changed(false); } }

        /// <summary>A hidden row is not drawn and takes no space; hiding it also deselects it.</summary>
        public bool Visible
        {
            get { return _visible; }
            set
            {
                if (_visible == value) return;
                _visible = value;
                if (!value) Selected = false;
                Changed(true);
            }
        }

        public bool Selected
        {
            get { return SelectedField; }
            set
            {
                if (SelectedField == value) return;
                if (Owner != null) Owner.SetSelected(this, value);
                else SelectedField = value;
            }
        }

        internal void Changed(bool layout)
        {
            GlacialList owner = Owner;
            if (owner != null) owner.RequestRefresh(layout);
        }
    }

    /// <summary>The rows of a <see cref="GlacialList"/>.</summary>
    public class GLItemCollection : IEnumerable<GLItem>
    {
        private readonly GlacialList _owner;
        private readonly List<GLItem> _items = new List<GLItem>();

        internal GLItemCollection(GlacialList owner) { _owner = owner; }

        public int Count { get { return _items.Count; } }
        public GLItem this[int index] { get { return _items[index]; } }

        /// <summary>Adds a row with one cell per column; the first cell holds text.</summary>
        public GLItem Add(string text)
        {
            GLItem item = new GLItem();
            item.SubItems[0].Text = text;
            Add(item);
            return item;
        }

        public int Add(GLItem item)
        {
            Attach(item);
            _items.Add(item);
            _owner.OnItemsChanged(true);
            return _items.Count - 1;
        }

        public void AddRange(GLItem[] items)
        {
            if (items == null) return;
            foreach (GLItem item in items) Attach(item);
            _items.AddRange(items);
            _owner.OnItemsChanged(true);
        }

        public void Clear()
        {
            GLItem[] old = _items.ToArray();
            _items.Clear();
            foreach (GLItem item in old) Detach(item);
            _owner.OnItemsChanged(false);
        }

        /// <summary>Enumerates a copy, so the loop body may change the list.</summary>
        public IEnumerator<GLItem> GetEnumerator() { return ((IEnumerable<GLItem>)ToArray()).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        internal GLItem[] ToArray() { return _items.ToArray(); }

        private void Attach(GLItem item)
        {
            if (item == null) throw new ArgumentNullException("item");
            item.Owner = _owner;
            item.SubItems.EnsureCount(Math.Max(1, _owner.Columns.Count));
        }

        private static void Detach(GLItem item)
        {
            item.Owner = null;
            item.SelectedField = false;
        }
    }
}
