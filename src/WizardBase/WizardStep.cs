using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WizardBase
{
    /// <summary>
    /// Base of the pages a WizardControl shows one at a time. A step is a panel: the controls of
    /// a page are added to its Controls, and the step itself paints the title, subtitle and image
    /// the way its kind of page lays them out (StartStep, IntermediateStep, FinishStep).
    /// </summary>
    [ToolboxItem(false)]
    public class WizardStep : Panel
    {
        private static readonly Font DefaultTitleFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
        private static readonly Font DefaultSubtitleFont = new Font("Microsoft Sans Serif", 8.25F);

        private string title = string.Empty;
        private string subtitle = string.Empty;
        private Font titleFont;
        private Font subtitleFont;
        private Image bindingImage;

        public WizardStep()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            // The wizard gives every step its whole page area.
            Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Heading of the step.
        /// </summary>
        public string Title
        {
            get { return title; }
            set
            {
                title = value ?? string.Empty;
                Invalidate();
            }
        }

        /// <summary>
        /// Explanation shown below the title; it is wrapped to the width the step gives it.
        /// </summary>
        public string Subtitle
        {
            get { return subtitle; }
            set
            {
                subtitle = value ?? string.Empty;
                Invalidate();
            }
        }

        /// <summary>
        /// Font of the title; a bold 8.25 pt sans serif when nothing is set.
        /// </summary>
        public Font TitleFont
        {
            get { return titleFont ?? DefaultTitleFont; }
            set
            {
                titleFont = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Font of the subtitle; a regular 8.25 pt sans serif when nothing is set.
        /// </summary>
        public Font SubtitleFont
        {
            get { return subtitleFont ?? DefaultSubtitleFont; }
            set
            {
                subtitleFont = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Picture of the step: the tall picture on the left of a start step, the small picture
        /// at the right of an intermediate step's header.
        /// </summary>
        public Image BindingImage
        {
            get { return bindingImage; }
            set
            {
                bindingImage = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Draws text wrapped into the given box and returns the height it took.
        /// </summary>
        protected static int DrawWrappedText(Graphics g, string text, Font font, Color color, Rectangle bounds)
        {
            if (string.IsNullOrEmpty(text) || bounds.Width <= 0 || bounds.Height <= 0)
                return 0;
            TextFormatFlags flags = TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix
                | TextFormatFlags.Left | TextFormatFlags.Top | TextFormatFlags.EndEllipsis;
            TextRenderer.DrawText(g, text, font, bounds, color, flags);
            return System.Math.Min(TextHeight(g, text, font, bounds.Width), bounds.Height);
        }

        /// <summary>
        /// Height the text takes when wrapped to the given width.
        /// </summary>
        protected static int TextHeight(Graphics g, string text, Font font, int width)
        {
            if (string.IsNullOrEmpty(text) || width <= 0)
                return 0;
            TextFormatFlags flags = TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix
                | TextFormatFlags.Left | TextFormatFlags.Top;
            return TextRenderer.MeasureText(g, text, font, new Size(width, int.MaxValue), flags).Height;
        }

        /// <summary>
        /// Size of an image scaled down (never up) to fit into the given box, keeping its aspect
        /// ratio.
        /// </summary>
        protected static Size FitInto(Size image, Size box)
        {
            if (image.Width <= 0 || image.Height <= 0)
                return Size.Empty;
            double scale = System.Math.Min(1.0, System.Math.Min((double)box.Width / image.Width, (double)box.Height / image.Height));
            return new Size(System.Math.Max(1, (int)(image.Width * scale)), System.Math.Max(1, (int)(image.Height * scale)));
        }
    }
}
