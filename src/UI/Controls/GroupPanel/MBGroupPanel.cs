/*
 * Paints a bordered panel with a gradient caption bar and caption text in one of three colour
 * schemes, and hosts a small hover button near the top-right corner. The constructor turns on
 * owner drawing and double buffering, then creates the 16x16 button and adds it to the panel.
 * InitializeComponent hooks Resize to force a repaint and Paint to do all drawing. Each paint
 * builds its rectangles from the current size and CaptionHeight, draws the selected style, then
 * shows, hides or moves the button according to ShowExitButton. A click on the button is passed on
 * to subscribers as ExitButtonClick.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TELDAFEN.CarDiagnosticCenter.UI.Controls.GroupPanel
{
    /// <summary>
    /// ParentControlDesigner lets other controls be dropped into the panel at design time.
    /// </summary>
    [System.ComponentModel.Designer("System.Windows.Forms.Design.ParentControlDesigner,System.Design", typeof(System.ComponentModel.Design.IDesigner))]
    public class MBGroupPanel : UserControl
    {
        #region " Declarations "

        // ------------------- //
        // - Control Buttons - //
        // ------------------- //

        #region " Control Buttons "

        #region " variable deklarieren "

        private UI.Controls.misc.HoverButton myHoverBtn;

        /// <summary>
        /// Read only by the paint handler; a value other than the three handled styles draws
        /// nothing, though the button is still positioned.
        /// </summary>
        private TELDAFEN.CarDiagnosticCenter.MBControls.DrawStyle _ButtonDrawStyle;

        #endregion

        #region " Funktionen zum Layout des Controls "

        #region "Button DrawStyle "

        /// <summary>
        /// The setter does not repaint, so a new style appears on the next paint, for example after
        /// a resize.
        /// </summary>
        public TELDAFEN.CarDiagnosticCenter.MBControls.DrawStyle ButtonDrawStyle
        {
            get
            {
                return _ButtonDrawStyle;
            }
            set
            {
                _ButtonDrawStyle = value;
            }
        }

        #endregion

        #region "Events "

        /// <summary>
        /// Forwards the hover button's click, so subscribers receive the button, not the panel, as
        /// sender.
        /// </summary>
        private void myHoverBtn_Click(object sender, System.EventArgs e)
        {
            Raise_ExitClick(sender, e);
        }

        #endregion

        #region "Events "

        /// <summary>
        /// Raised through Raise_ExitClick.
        /// </summary>
        public event System.EventHandler ExitButtonClick;

        #endregion

        #endregion

        #endregion

        // --------------------------------//

        // - standard "drawn" variables - //

        #region " Standard "

        #region " declarations "

        private System.ComponentModel.IContainer components;

        private string mCaptionText = string.Empty;
        private Color col_Office2007Blue_Border = Color.FromArgb(101, 148, 203);
        private Color col_Office2007Blue_GradientTop = System.Drawing.Color.FromArgb(228, 238, 250);
        private Color col_Office2007Blue_GradientBottom = Color.FromArgb(179, 211, 255);
        private Color col_Office2007Black_Border = Color.FromArgb(111, 120, 134);
        private Color col_Office2007Black_GradientTop = System.Drawing.Color.FromArgb(240, 241, 242);
        private Color col_Office2007Black_GradientBottom = Color.FromArgb(189, 193, 200);

        /// <summary>
        /// Drives the caption bar height in Paint; until CaptionHeight is set, this default adds
        /// nothing to Padding.
        /// </summary>
        private int mCaptionHeight = 25;

        /// <summary>
        /// Top padding the caption currently contributes, kept so the CaptionHeight setter can swap
        /// the old amount for the new one instead of adding both.
        /// </summary>
        private int mCaptionPaddingApplied = 0;

        private Font mCaptionFont = new Font("Verdana", 10, FontStyle.Bold);

        /// <summary>
        /// Checked in RecalcButtonLocation at the end of each paint; the setter does not repaint.
        /// </summary>
        private bool _ShowExitButton;

        #endregion

        #region " create / draw "

        public MBGroupPanel()
        {
            //This call is required by the Windows.Forms Designer
            InitializeComponent();
            // UserPaint, AllPaintingInWmPaint and DoubleBuffer together make the Paint handler
            // draw everything off-screen, which avoids flicker.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            this.SetStyle(ControlStyles.DoubleBuffer, true);
            // ResizeRedraw repaints the whole surface on resize, not just the newly exposed strip.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            // Allows a BackColor with an alpha below 255.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // hover button
            myHoverBtn = new TELDAFEN.CarDiagnosticCenter.UI.Controls.misc.HoverButton();
            // The 16 pixel size fits the Width - 19 placement in RecalcButtonLocation, leaving 3
            // pixels to the right edge.
            myHoverBtn.Height = 16;
            myHoverBtn.Width = 16;

            myHoverBtn.Click += myHoverBtn_Click;

            // Added after InitializeComponent; its visibility is set only during paint.
            this.Controls.Add(myHoverBtn);  
        }

        #endregion

        #region " properties "

        public string CaptionText {
            get { return mCaptionText; }
            set
            {
                mCaptionText = value;
                // Refresh repaints at once, so the new text shows without waiting for a resize.
                Refresh();
            }
        }

        public int CaptionHeight {
            get { return mCaptionHeight; }
            set
            {
                mCaptionHeight = value;
                // Example: top padding 5, applied 0, set to 30 gives 35; setting 20 afterwards
                // gives 35 - 30 + 20 = 25. No repaint is triggered here.
                this.Padding = new Padding(this.Padding.Left, this.Padding.Top - mCaptionPaddingApplied + mCaptionHeight, this.Padding.Right, this.Padding.Bottom);
                mCaptionPaddingApplied = mCaptionHeight;
            }
        }

        /// <summary>
        /// The setter does not repaint; the font is used at the next paint.
        /// </summary>
        public Font CaptionFont {
            get { return mCaptionFont; }
            set { mCaptionFont = value; }
        }

        public bool ShowExitButton {
            get { return _ShowExitButton; }
            set { _ShowExitButton = value; }
        }

        #endregion

        #region " control events "

        private void UserControl1_Paint(object sender, PaintEventArgs e)
        {
            // standard menu colors
            Color col_Menu_Border = ProfessionalColors.MenuBorder;
            Color col_Menu_GradientTop = ProfessionalColors.OverflowButtonGradientBegin;
            Color col_Menu_GradientBottom = ProfessionalColors.OverflowButtonGradientEnd;

            // rectangles
            Rectangle rect_Framing = new Rectangle(0, 0, this.Size.Width - 1, this.Size.Height - 1);
            // The bar sits one pixel inside the frame and is two pixels shorter than
            // CaptionHeight, so 25 gives 23; a CaptionHeight of 0 also yields 23.
            Rectangle rect_CaptionBar = new Rectangle(1, 1, this.Size.Width - 2, this.mCaptionHeight == 0 ? 23 : this.mCaptionHeight - 2);

            // prevents error 'If width or height equals 0 the error
            // "Parameter not valid" occurs.
            if (rect_Framing.Height <= 0)
                rect_Framing.Height = 1;
            if (rect_Framing.Width <= 0)
                rect_Framing.Width = 1;
            if (rect_CaptionBar.Height <= 0)
                rect_CaptionBar.Height = 1;
            if (rect_CaptionBar.Width <= 0)
                rect_CaptionBar.Width = 1;

            // The outer case groups both Office styles; the inner switch picks their colours.
            switch (this._ButtonDrawStyle)
            {
                #region " Draw Office 2007 Blue / Black ( different colors ) "

                case MBControls.DrawStyle.Office2007Blue:
                case MBControls.DrawStyle.Office2007Black:

                    // draw caption bar
                    switch (this._ButtonDrawStyle)
                    {
                        case MBControls.DrawStyle.Office2007Blue:
                            using (LinearGradientBrush br_CaptionBar = new LinearGradientBrush(rect_CaptionBar, col_Office2007Blue_GradientTop, col_Office2007Blue_GradientBottom, LinearGradientMode.Vertical))
                            {
                                e.Graphics.FillRectangle(br_CaptionBar, rect_CaptionBar);
                            }

                            using (Pen p_Border = new Pen(col_Office2007Blue_Border, 1f))
                            {
                                e.Graphics.DrawRectangle(p_Border, rect_Framing);
                                // Outlines the caption bar from the corner; its bottom edge falls
                                // on the bar's last row, giving a line under the caption.
                                e.Graphics.DrawRectangle(p_Border, 0, 0, rect_CaptionBar.Width + 1, rect_CaptionBar.Height);
                            }
                            // Both Office styles use the same dark blue text, always at 3,3
                            // whatever the caption height.
                            using (SolidBrush br_CaptionText = new SolidBrush(Color.FromArgb(25, 73, 130)))
                            {
                                e.Graphics.DrawString(mCaptionText, mCaptionFont, br_CaptionText, 3f, 3f);
                            }
                            break;

                        case MBControls.DrawStyle.Office2007Black:
                            using (LinearGradientBrush br_CaptionBar = new LinearGradientBrush(rect_CaptionBar, col_Office2007Black_GradientTop, col_Office2007Black_GradientBottom, LinearGradientMode.Vertical))
                            {
                                e.Graphics.FillRectangle(br_CaptionBar, rect_CaptionBar);
                            }

                            using (Pen p_Border = new Pen(col_Office2007Black_Border, 1f))
                            {
                                e.Graphics.DrawRectangle(p_Border, rect_Framing);
                                e.Graphics.DrawRectangle(p_Border, 0, 0, rect_CaptionBar.Width + 1, rect_CaptionBar.Height);
                            }
                            using (SolidBrush br_CaptionText = new SolidBrush(Color.FromArgb(25, 73, 130)))
                            {
                                e.Graphics.DrawString(mCaptionText, mCaptionFont, br_CaptionText, 3f, 3f);
                            }
                            break;
                    }

                    break;

                #endregion

                #region " Draw normal "

                // Uses the system ProfessionalColors; the border is drawn first and the caption
                // fill then covers the pixels inside it, so no line is drawn under the caption.
                case MBControls.DrawStyle.Normal:

                    // draw border
                    using (Pen p_Border = new Pen(col_Menu_Border, 1f))
                    {
                        e.Graphics.DrawRectangle(p_Border, rect_Framing);
                    }

                    // draw caption bar
                    using (LinearGradientBrush br_CaptionBar = new LinearGradientBrush(rect_CaptionBar, col_Menu_GradientTop, col_Menu_GradientBottom, LinearGradientMode.Vertical))
                    {
                        e.Graphics.FillRectangle(br_CaptionBar, rect_CaptionBar);
                    }

                    // draw caption text
                    using (SolidBrush br_CaptionText = new SolidBrush(Color.White))
                    {
                        e.Graphics.DrawString(mCaptionText, mCaptionFont, br_CaptionText, 3f, 3f);
                    }
                    break;

                #endregion
            }

            // Runs on every paint, so ShowExitButton changes and width changes take effect only
            // when the panel repaints.
            RecalcButtonLocation();
        }

        private void UserControl1_Resize(object sender, System.EventArgs e)
        {
            // Forces a full repaint, which also moves the button to the new right edge.
            Invalidate();
        }

        internal void Raise_ExitClick(object sender, System.EventArgs e)
        {
            // With no subscribers the click is ignored.
            if (ExitButtonClick != null)
            {
                this.ExitButtonClick(sender, e);
            }
        }

        private void RecalcButtonLocation()
        {
            if (ShowExitButton)
            {
                // For the default width of 268 the button starts at x 249 and ends at 264, one
                // pixel below the top border.
                myHoverBtn.Location = new Point(this.Width - 19, 1);
                myHoverBtn.Visible = true;
            }
            else{
                myHoverBtn.Visible = false;
            }

        }

        #endregion
        
        #endregion

        #endregion

        #region " must remain here it seems "

        /// <summary>
        /// Disposes the designer container when present, then lets the base class release the
        /// control and its child controls, including the hover button.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //NOTE: The following procedure is required by the Designer
        //It can be modified using the Designer.
        //Do not modify it using the code editor.

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.DoubleBuffered = true;
            this.ImeMode = System.Windows.Forms.ImeMode.On;
            this.Name = "MBGroupPanel";
            this.Size = new System.Drawing.Size(268, 150);
            this.Resize += UserControl1_Resize;
            this.Paint += UserControl1_Paint;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
