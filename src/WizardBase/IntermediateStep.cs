using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WizardBase
{
    /// <summary>
    /// Inner page of a wizard: a white header band with the title, the indented subtitle and the
    /// BindingImage at its right end, separated by an etched line from the page area below, where
    /// the controls of the step go (from y = HeaderHeight on).
    /// </summary>
    [ToolboxItem(true)]
    public class IntermediateStep : WizardStep
    {
        /// <summary>
        /// Height of the header band at the designer's font size (6 x 13 pixel units).
        /// </summary>
        public const int DefaultHeaderHeight = 66;

        private const int TitleLeft = 16;
        private const int SubtitleLeft = 32;
        private const int ImageMargin = 8;

        private int headerHeight = DefaultHeaderHeight;

        public IntermediateStep()
        {
            BackColor = SystemColors.Control;
        }

        /// <summary>
        /// Height of the header band including its bottom line. It grows and shrinks with the
        /// form's automatic scaling, like the controls placed below it.
        /// </summary>
        public int HeaderHeight
        {
            get { return headerHeight; }
        }

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            if ((specified & BoundsSpecified.Height) != 0 && factor.Height > 0)
            {
                headerHeight = (int)System.Math.Round(headerHeight * factor.Height);
                Invalidate();
            }
            base.ScaleControl(factor, specified);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;

            Rectangle header = new Rectangle(0, 0, Width, HeaderHeight - 2);
            g.FillRectangle(SystemBrushes.Window, header);

            // Picture at the right end of the header, scaled down to the band's height.
            int imageSpace = 0;
            if (BindingImage != null)
            {
                int box = header.Height - 2 * ImageMargin;
                Size size = FitInto(BindingImage.Size, new Size(box, box));
                Rectangle imageRect = new Rectangle(Width - ImageMargin - size.Width,
                    (header.Height - size.Height) / 2, size.Width, size.Height);
                g.DrawImage(BindingImage, imageRect);
                imageSpace = size.Width + 2 * ImageMargin;
            }
            else
            {
                imageSpace = ImageMargin;
            }

            int top = 6;
            int titleHeight = DrawWrappedText(g, Title, TitleFont, SystemColors.WindowText,
                new Rectangle(TitleLeft, top, Width - TitleLeft - imageSpace, TitleFont.Height * 2));
            top += titleHeight + 2;
            Rectangle subtitleRect = new Rectangle(SubtitleLeft, top, Width - SubtitleLeft - imageSpace, header.Height - top - 2);
            DrawWrappedText(g, Subtitle, SubtitleFont, SystemColors.WindowText, subtitleRect);

            ControlPaint.DrawBorder3D(g, new Rectangle(0, HeaderHeight - 2, Width, 2), Border3DStyle.Etched, Border3DSide.Top);
        }
    }
}
