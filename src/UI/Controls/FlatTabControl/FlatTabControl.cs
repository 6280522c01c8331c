using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TELDAFEN.CarDiagnosticCenter.FlatTabControl
{
    /// <summary>
    /// A TabControl that paints itself flat: the control area is filled with
    /// <see cref="myBackColor"/>, the pages get a thin frame and the tab headers are drawn as
    /// flat tabs in the back colour of their page. With <see cref="ShowTabItems"/> set to false
    /// the headers disappear and the selected page fills the whole control, so the control can be
    /// used as a page switcher driven from code (the main area of the program is switched by the
    /// navigation buttons this way).
    /// </summary>
    public class FlatTabControl : TabControl
    {
        #region " Declarations "

        /// <summary>
        /// Background colour of the control, visible around and behind the tab headers.
        /// </summary>
        private Color mBackColor = SystemColors.Control;

        /// <summary>
        /// True: tab headers are drawn and can be clicked. False: the pages fill the control.
        /// </summary>
        private bool mShowTabItems = true;

        /// <summary>
        /// Width of the rounded corner of a tab header in pixels.
        /// </summary>
        private const int TabCorner = 3;

        #endregion

        #region " create "

        public FlatTabControl()
        {
            // UserPaint hands the whole painting to OnPaint (both the native control on Windows
            // and the Mono theme engine skip their own drawing then). AllPaintingInWmPaint and
            // the double buffer keep the control from flickering when the selection changes.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
        }

        #endregion

        #region " properties "

        /// <summary>
        /// Background colour of the flat control. It is painted behind the tab headers and in
        /// the margin around the pages; the pages keep their own BackColor.
        /// </summary>
        public Color myBackColor
        {
            get
            {
                return mBackColor;
            }
            set
            {
                mBackColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Shows or hides the tab headers. When false, <see cref="DisplayRectangle"/> is the whole
        /// client area, so the selected page covers the control and no header can be clicked.
        /// The page is then chosen from code via SelectedIndex or SelectedTab.
        /// </summary>
        public bool ShowTabItems
        {
            get
            {
                return mShowTabItems;
            }
            set
            {
                if (mShowTabItems == value)
                    return;

                mShowTabItems = value;
                this.UpdatePageBounds();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Area the tab pages occupy. With hidden headers this is the full client area; otherwise
        /// the area the base control reserves next to the header row.
        /// </summary>
        public override Rectangle DisplayRectangle
        {
            get
            {
                if (!mShowTabItems)
                {
                    return this.ClientRectangle;
                }
                return base.DisplayRectangle;
            }
        }

        #endregion

        #region " layout "

        /// <summary>
        /// Moves every page onto the current <see cref="DisplayRectangle"/>. Needed after
        /// ShowTabItems changes, because the base control only re-lays out its pages on resize.
        /// </summary>
        private void UpdatePageBounds()
        {
            Rectangle rect_Display = this.DisplayRectangle;
            foreach (TabPage tabPage in this.TabPages)
            {
                tabPage.Bounds = rect_Display;
            }
            this.PerformLayout();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Keeps the pages in sync with the overridden display rectangle.
            if (!mShowTabItems)
                this.UpdatePageBounds();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (!mShowTabItems && e.Control is TabPage)
                e.Control.Bounds = this.DisplayRectangle;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            // The selected tab is drawn differently, so the headers must be repainted.
            this.Invalidate();
        }

        #endregion

        #region " draw "

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // Everything is painted in OnPaint.
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            this.DrawControl(e.Graphics);
        }

        /// <summary>
        /// Paints the background, the frame around the pages and all tab headers.
        /// </summary>
        internal void DrawControl(Graphics g)
        {
            if (!this.Visible)
                return;

            using (SolidBrush br_Back = new SolidBrush(mBackColor))
            {
                g.FillRectangle(br_Back, this.ClientRectangle);
            }

            if (!mShowTabItems || this.TabCount == 0)
                return;

            // frame around the page area
            Rectangle rect_Page = this.DisplayRectangle;
            rect_Page.Inflate(1, 1);
            g.DrawRectangle(SystemPens.ControlDark, rect_Page);

            g.SmoothingMode = SmoothingMode.AntiAlias;
            for (int i = 0; i < this.TabCount; i++)
            {
                // The selected tab is drawn last so its open side covers the page frame.
                if (i != this.SelectedIndex)
                    this.DrawTab(g, this.TabPages[i], i, rect_Page);
            }
            if (this.SelectedIndex >= 0 && this.SelectedIndex < this.TabCount)
                this.DrawTab(g, this.TabPages[this.SelectedIndex], this.SelectedIndex, rect_Page);
            g.SmoothingMode = SmoothingMode.Default;
        }

        /// <summary>
        /// Draws one tab header: a flat tab with rounded outer corners, filled in the back colour
        /// of its page, with the page image (from the control's ImageList) and the page text.
        /// The selected tab is joined to the page area.
        /// </summary>
        private void DrawTab(Graphics g, TabPage tabPage, int index, Rectangle rect_Page)
        {
            Rectangle rect_Tab = this.GetTabRect(index);
            if (rect_Tab.Width <= 0 || rect_Tab.Height <= 0)
                return;

            bool selected = (index == this.SelectedIndex);
            bool bottom = (this.Alignment == TabAlignment.Bottom);
            int imageSize = Math.Min(16, rect_Tab.Height - 2);

            // Unselected tabs are two pixels shorter, so the selected one stands out.
            if (!selected)
            {
                if (bottom)
                    rect_Tab.Height -= 2;
                else
                {
                    rect_Tab.Y += 2;
                    rect_Tab.Height -= 2;
                }
            }

            using (GraphicsPath path = new GraphicsPath())
            {
                int left = rect_Tab.Left;
                int right = rect_Tab.Right - 1;
                // The open side of the tab touches the page frame.
                int open = bottom ? rect_Page.Bottom : rect_Page.Top;
                int outer = bottom ? rect_Tab.Bottom - 1 : rect_Tab.Top;
                int dir = bottom ? -1 : 1;

                path.AddLine(left, open, left, outer + dir * TabCorner);
                path.AddLine(left, outer + dir * TabCorner, left + TabCorner, outer);
                path.AddLine(left + TabCorner, outer, right - TabCorner, outer);
                path.AddLine(right - TabCorner, outer, right, outer + dir * TabCorner);
                path.AddLine(right, outer + dir * TabCorner, right, open);

                // Each tab has the colour of its page, so the selected tab and its page form
                // one area (ConfigDialog and the bottom panel make the selected page white).
                using (SolidBrush br_Tab = new SolidBrush(tabPage.BackColor))
                {
                    g.FillPath(br_Tab, path);
                }
                g.DrawPath(SystemPens.ControlDark, path);

                if (selected)
                {
                    // remove the frame line under the selected tab
                    int y = bottom ? rect_Page.Bottom : rect_Page.Top;
                    using (Pen p_Open = new Pen(tabPage.BackColor))
                    {
                        g.DrawLine(p_Open, left + 1, y, right - 1, y);
                    }
                }
            }

            // image
            Rectangle rect_Text = rect_Tab;
            Image tabImage = this.GetTabImage(tabPage);
            if (tabImage != null)
            {
                if (imageSize > 0)
                {
                    int x = rect_Tab.Left + 4;
                    int y = rect_Tab.Top + (rect_Tab.Height - imageSize) / 2;
                    g.DrawImage(tabImage, new Rectangle(x, y, imageSize, imageSize));
                    rect_Text.X += imageSize + 4;
                    rect_Text.Width -= imageSize + 4;
                }
            }

            // text
            using (StringFormat stringFormat = new StringFormat())
            {
                stringFormat.Alignment = StringAlignment.Center;
                stringFormat.LineAlignment = StringAlignment.Center;
                stringFormat.Trimming = StringTrimming.EllipsisCharacter;
                stringFormat.FormatFlags = StringFormatFlags.NoWrap;
                stringFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;

                Color col_Text = tabPage.Enabled ? tabPage.ForeColor : SystemColors.GrayText;
                using (SolidBrush br_Text = new SolidBrush(col_Text))
                {
                    g.DrawString(tabPage.Text, this.Font, br_Text, rect_Text, stringFormat);
                }
            }
        }

        /// <summary>
        /// Returns the image of a page from the control's ImageList (by index), or null.
        /// </summary>
        private Image GetTabImage(TabPage tabPage)
        {
            if (this.ImageList == null)
                return null;

            if (tabPage.ImageIndex >= 0 && tabPage.ImageIndex < this.ImageList.Images.Count)
                return this.ImageList.Images[tabPage.ImageIndex];

            return null;
        }

        #endregion
    }
}
