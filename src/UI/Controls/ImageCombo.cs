/*
 * Draws combo box entries by hand so each one can carry an icon, its own colour and a bold flag.
 * MBImageCombo switches itself to fixed-height owner drawing. Its OnDrawItem draws an
 * MBImageComboItem from its text, image index, colour and Mark, and draws any other object from
 * its ToString. The control's ImageList gives both the icons and the width of the left column kept
 * free for them, so it has to hold the images that item indexes point to.
 */
namespace TELDAFEN.CarDiagnosticCenter.UI.Controls
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;

    internal class MBImageCombo : System.Windows.Forms.ComboBox
    {
        /// <summary>
        /// Starts as an empty list, so OnDrawItem can read an image width even if no list was ever
        /// assigned.
        /// </summary>
        private ImageList imgs = new ImageList();

        public MBImageCombo()
        {
            // Without owner drawing the base ComboBox never calls OnDrawItem, and items would show
            // only their ToString text.
            this.DrawMode = DrawMode.OwnerDrawFixed;
        }

        public ImageList ImageList
        {
            get
            {
                return this.imgs;
            }
            set
            {
                this.imgs = value;
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            e.DrawFocusRectangle();
            // Every row's text starts one image width to the right, whether or not the row has an
            // icon, so labels line up; with 16-pixel images and bounds starting at 0, text is
            // drawn at x = 16.
            float textLeft = e.Bounds.Left + this.imgs.ImageSize.Width;
            // A negative index means no item is being drawn, so the control's current Text is
            // painted instead.
            if (e.Index < 0)
            {
                e.Graphics.DrawString(this.Text, e.Font, new SolidBrush(e.ForeColor), textLeft, e.Bounds.Top);
            }
            else if (this.Items[e.Index].GetType() == typeof(MBImageComboItem))
            {
                MBImageComboItem item = (MBImageComboItem)this.Items[e.Index];
                // Transparent is the item's "not set" value, so such items use the colour passed
                // in by the event.
                Color foreColor = item.ForeColor != Color.FromKnownColor(KnownColor.Transparent) ? item.ForeColor : e.ForeColor;
                Font font = item.Mark ? new Font(e.Font, FontStyle.Bold) : e.Font;
                // -1 is the item default for no icon; the text keeps its indent even then.
                if (item.ImageIndex != -1)
                {
                    this.ImageList.Draw(e.Graphics, e.Bounds.Left, e.Bounds.Top, item.ImageIndex);
                }
                e.Graphics.DrawString(item.Text, font, new SolidBrush(foreColor), textLeft, e.Bounds.Top);
            }
            else
            {
                // The exact type test above sends subclasses of MBImageComboItem here as well, so
                // they are drawn from ToString only.
                e.Graphics.DrawString(this.Items[e.Index].ToString(), e.Font, new SolidBrush(e.ForeColor), textLeft, e.Bounds.Top);
            }
            base.OnDrawItem(e);
        }
    }

    // category: UI Helper
    // ImageComboBox: Corresponding item class for MBImageCombo
    public class MBImageComboItem
    {
        bool mark;
        /// <summary>
        /// Transparent means the item has no colour of its own, and OnDrawItem then uses the
        /// event's foreground colour.
        /// </summary>
        Color forecolor = Color.FromKnownColor(KnownColor.Transparent);
        int imageindex = -1;
        object tag;
        string text;

        public MBImageComboItem()
        {
        }

        public MBImageComboItem(string Text)
        {
            this.text = Text;
        }

        public MBImageComboItem(string Text, int ImageIndex)
        {
            this.text = Text;
            this.imageindex = ImageIndex;
        }

        public MBImageComboItem(string Text, int ImageIndex, bool Mark)
        {
            this.text = Text;
            this.imageindex = ImageIndex;
            this.mark = Mark;
        }

        public MBImageComboItem(string Text, int ImageIndex, bool Mark, Color ForeColor)
        {
            this.text = Text;
            this.imageindex = ImageIndex;
            this.mark = Mark;
            this.forecolor = ForeColor;
        }

        public MBImageComboItem(string Text, int ImageIndex, bool Mark, Color ForeColor, object Tag)
        {
            this.text = Text;
            this.imageindex = ImageIndex;
            this.mark = Mark;
            this.forecolor = ForeColor;
            this.tag = Tag;
        }

        public Color ForeColor
        {
            get
            {
                return this.forecolor;
            }
            set
            {
                this.forecolor = value;
            }
        }

        public int ImageIndex
        {
            get
            {
                return this.imageindex;
            }
            set
            {
                this.imageindex = value;
            }
        }

        public bool Mark
        {
            get
            {
                return this.mark;
            }
            set
            {
                this.mark = value;
            }
        }

        public object Tag
        {
            get
            {
                return this.tag;
            }
            set
            {
                this.tag = value;
            }
        }

        public string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                this.text = value;
            }
        }

        /// <summary>
        /// Returning the text keeps the combo's own item text, which uses ToString, the same as the
        /// drawn label.
        /// </summary>
        public override string ToString()
        {
            return this.text;
        }
    }
}
