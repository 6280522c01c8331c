using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WizardBase
{
    /// <summary>
    /// Welcome page of a wizard: a tall picture (BindingImage) down the left side, and on the
    /// white area to its right the title in a large font, an optional Icon at the top right and
    /// the subtitle below the title.
    /// </summary>
    [ToolboxItem(true)]
    public class StartStep : WizardStep
    {
        /// <summary>
        /// Width of the picture column at the designer's font size (6 x 13 pixel units).
        /// </summary>
        public const int DefaultImageColumnWidth = 164;

        private const int TextMargin = 12;
        private const int MaxIconSize = 48;

        private Image icon;
        private int imageColumnWidth = DefaultImageColumnWidth;

        public StartStep()
        {
            BackColor = SystemColors.Window;
            ForeColor = SystemColors.WindowText;
            TitleFont = new Font("Verdana", 12F, FontStyle.Bold);
        }

        /// <summary>
        /// Width of the picture column on the left; it follows the form's automatic scaling.
        /// </summary>
        public int ImageColumnWidth
        {
            get { return imageColumnWidth; }
        }

        /// <summary>
        /// Small picture at the top right of the text area; drawn at most 48 x 48 pixels.
        /// </summary>
        public Image Icon
        {
            get { return icon; }
            set
            {
                icon = value;
                Invalidate();
            }
        }

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            if ((specified & BoundsSpecified.Width) != 0 && factor.Width > 0)
            {
                imageColumnWidth = (int)System.Math.Round(imageColumnWidth * factor.Width);
                Invalidate();
            }
            base.ScaleControl(factor, specified);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;

            // Picture column: the image is stretched to the column.
            Rectangle column = new Rectangle(0, 0, ImageColumnWidth, Height);
            if (column.Height > 0)
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(BindingImage, column);
            }

            int left = ImageColumnWidth + TextMargin;
            int textWidth = Width - left - TextMargin;

            // Icon at the top right; the title is kept clear of it.
            int iconSpace = 0;
            if (icon != null)
            {
                Size iconSize = FitInto(icon.Size, new Size(MaxIconSize, MaxIconSize));
                Rectangle iconRect = new Rectangle(Width - TextMargin - iconSize.Width, TextMargin, iconSize.Width, iconSize.Height);
                g.DrawImage(icon, iconRect);
                iconSpace = iconSize.Width + TextMargin;
            }

            int top = TextMargin;
            int titleHeight = DrawWrappedText(g, Title, TitleFont, ForeColor,
                new Rectangle(left, top, textWidth - iconSpace, Height / 3));
            top += titleHeight + 8;
            DrawWrappedText(g, Subtitle, SubtitleFont, ForeColor,
                new Rectangle(left, top, textWidth, Height - top - TextMargin));
        }
    }
}
