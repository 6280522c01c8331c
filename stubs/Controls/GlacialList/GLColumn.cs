// Stand-in for the GlacialList control (GlacialComponents.Controls): its column and column
// collection, with only the members this program uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace GlacialComponents.Controls
{
    /// <summary>A column of a <see cref="GlacialList"/>; changes repaint the list.</summary>
    public class GLColumn
    {
        internal GlacialList Owner;
        private string _text = string.Empty;
        private int _width = 100;
        private int _imageIndex = -1;
        private bool _checkBoxes;
        private ContentAlignment _textAlignment = ContentAlignment.MiddleLeft;

        public GLColumn() { }

        public string Name { get; set; }
        public string Text { get { return _text; } set { _text = value ?? string.Empty; Changed(false); } }
        public int Width { get { return _width; } set { _width = Math.Max(0, value); Changed(true); } }
        /// <summary>Index into the list's ImageList shown in the header, -1 for none.</summary>
        public int ImageIndex { get { return _imageIndex; } set { _imageIndex = value; Changed(false); } }
        /// <summary>When true every cell of this column shows a check box (GLSubItem.Checked).</summary>
        public bool CheckBoxes { get { return _checkBoxes; } set { _checkBoxes = value; Changed(false); } }
        /// <summary>Alignment of header and cell text.</summary>
        public ContentAlignment TextAlignment { get { return _textAlignment; } set { _textAlignment = value; Changed(false); } }
        /// <summary>Kept only (the stand-in does not sort).</summary>
        public bool NumericSort { get; set; }
        /// <summary>Kept only (the stand-in has no embedded editors).</summary>
        public GLActivatedEmbeddedTypes ActivatedEmbeddedType { get; set; }

        private void Changed(bool layout)
        {
            if (Owner != null) Owner.RequestRefresh(layout);
        }
    }

    /// <summary>The columns of a <see cref="GlacialList"/>.</summary>
    public class GLColumnCollection : IEnumerable<GLColumn>
    {
        private readonly GlacialList _owner;
        private readonly List<GLColumn> _columns = new List<GLColumn>();

        internal GLColumnCollection(GlacialList owner) { _owner = owner; }

        public int Count { get { return _columns.Count; } }
        public GLColumn this[int index] { get { return _columns[index]; } }

        public int Add(GLColumn column)
        {
            if (column == null) throw new ArgumentNullException("column");
            column.Owner = _owner;
            _columns.Add(column);
            _owner.RequestRefresh(true);
            return _columns.Count - 1;
        }

        public void AddRange(GLColumn[] columns)
        {
            if (columns == null) return;
            foreach (GLColumn column in columns) Add(column);
        }

        public IEnumerator<GLColumn> GetEnumerator() { return _columns.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
