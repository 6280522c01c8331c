/*
 * Turns a transparent label into a small button that draws a bold letter x. While the mouse is
 * over it, the button also draws a gradient box with a dark blue border. A state field set by the
 * mouse handlers decides what the paint handler draws, and each change forces an immediate
 * repaint.
 */
namespace TELDAFEN.CarDiagnosticCenter.UI.Controls.misc
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    internal class HoverButton : Label
    {
        internal ButtonState state = ButtonState.Normal;

        public HoverButton()
        {
            this.MouseMove += new MouseEventHandler(this.btn_MouseMove);
            this.MouseLeave += new EventHandler(this.btn_MouseLeave);
            this.Paint += new PaintEventHandler(this.btn_Paint);
            this.BackColor = Color.Transparent;
        }

        private void btn_MouseLeave(object sender, EventArgs e)
        {
            this.state = ButtonState.Normal;
            // Refresh repaints at once, so the hover box disappears as soon as the pointer leaves.
            Refresh();
        }

        private void btn_MouseMove(object sender, MouseEventArgs e)
        {
            // A Click state is kept, so mouse movement does not turn it into Hover.
            if (this.state != ButtonState.Click)
            {
                this.state = ButtonState.Hover;
                Refresh();
            }
        }

        private void btn_Paint(object sender, PaintEventArgs e)
        {
            if (this.state == ButtonState.Normal)
            {
                e.Graphics.DrawString("x", new Font("Arial", 8f, FontStyle.Bold), new SolidBrush(Color.Black), new PointF(4f, 1f));
            }
            else if (this.state == ButtonState.Hover)
            {
                // The gradient runs top to bottom across the clip rectangle handed to the paint
                // event.
                e.Graphics.FillRectangle(new LinearGradientBrush(e.ClipRectangle, Color.FromArgb(200, 180, 140), Color.FromArgb(0xff, 240, 200), 90f, true), e.ClipRectangle);
                e.Graphics.DrawRectangle(new Pen(Color.DarkBlue, 1f), 0, 0, e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1);
                e.Graphics.DrawString("x", new Font("Arial", 8f, FontStyle.Bold), new SolidBrush(Color.Black), new PointF(4f, 1f));
            }
        }

        public enum ButtonState
        {
            Hover,
            Click,
            Normal
        }
    }
}
