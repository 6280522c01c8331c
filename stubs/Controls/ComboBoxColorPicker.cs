// Stand-in for OfficePickers' ComboBoxColorPicker (OfficePickers.ColorPicker): only the members this
// program uses. A drop-down-list combo box that shows the chosen Color as a swatch; opening the
// drop-down shows a ColorDialog instead of the (dummy) item list.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OfficePickers.ColorPicker
{
    public class ComboBoxColorPicker : ComboBox
    {
        private Color _color = Color.Black;
        private bool _choosing;

        public ComboBoxColorPicker()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>The chosen colour.</summary>
        public Color Color
        {
            get { return _color; }
            set
            {
                if (_color == value)
                {
                    return;
                }

                _color = value;
                EnsureSelection();
                Invalidate();
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            EnsureSelection();
        }

        // The edit area is drawn through OnDrawItem for the selected item, so keep one selected.
        private void EnsureSelection()
        {
            if (!IsHandleCreated)
            {
                return;
            }

            if (Items.Count == 0)
            {
                Items.Add("Color");
            }

            if (SelectedIndex < 0)
            {
                SelectedIndex = 0;
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            Rectangle bounds = e.Bounds;
            using (SolidBrush back = new SolidBrush(Enabled ? BackColor : SystemColors.Control))
            {
                e.Graphics.FillRectangle(back, bounds);
            }

            Rectangle swatch = new Rectangle(bounds.Left + 2, bounds.Top + 2,
                Math.Min(28, Math.Max(4, bounds.Width - 4)), Math.Max(2, bounds.Height - 5));
            using (SolidBrush brush = new SolidBrush(_color))
            {
                e.Graphics.FillRectangle(brush, swatch);
            }

            e.Graphics.DrawRectangle(Enabled ? Pens.Black : SystemPens.GrayText, swatch);

            Rectangle textRect = new Rectangle(swatch.Right + 4, bounds.Top, Math.Max(0, bounds.Right - swatch.Right - 4), bounds.Height);
            string name = _color.IsNamedColor ? _color.Name : string.Format("#{0:X2}{1:X2}{2:X2}", _color.R, _color.G, _color.B);
            using (StringFormat format = new StringFormat())
            using (SolidBrush textBrush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
            {
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.EllipsisCharacter;
                format.FormatFlags = StringFormatFlags.NoWrap;
                e.Graphics.DrawString(name, Font, textBrush, textRect, format);
            }

            base.OnDrawItem(e);
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            if (_choosing)
            {
                return;
            }

            // Close the item list and ask for the colour once the drop-down message is handled.
            BeginInvoke((MethodInvoker)ChooseColor);
        }

        private void ChooseColor()
        {
            _choosing = true;
            try
            {
                DroppedDown = false;
                using (ColorDialog dialog = new ColorDialog())
                {
                    dialog.Color = _color;
                    dialog.FullOpen = true;
                    if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                    {
                        Color = dialog.Color;
                    }
                }
            }
            finally
            {
                _choosing = false;
            }
        }
    }
}
