/*
 * Draws a clickable navigation button that paints itself in one of three styles and picks its
 * colours from mouse and selection state. Mouse handlers update three flags (cursor inside, button
 * held, button latched) and call Refresh, which repaints at once. The Paint handler reads those
 * flags and Enabled to choose gradient colours, then draws the background, a one-pixel border, the
 * caption and an icon or ImageList image. The latched flag is set by a click or PressButton and
 * stays set after the mouse leaves, until UnPressButton clears it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TELDAFEN.CarDiagnosticCenter.MBControls;

namespace TELDAFEN.CarDiagnosticCenter.NavigationButton
{
	public class MBNavigationButton : UserControl
	{
		/// <summary>
		/// Blue palette: Top1 to Top2 is the vertical gradient of the upper 40% band and Bottom1 to
		/// Bottom2 that of the lower band. Unpress is the resting state, Hover the cursor-inside
		/// state, MousePressed the cursor-inside state while held or latched, and Pressed the
		/// latched state with the cursor outside. Border is the outline colour.
		/// </summary>
		private Color col_Office2007Blue_Border = Color.FromArgb(101, 148, 203);

		private Color col_Office2007Blue_ButtonUnpressTop1 = Color.FromArgb(227, 240, 255);

		private Color col_Office2007Blue_ButtonUnpressTop2 = Color.FromArgb(196, 223, 255);

		private Color col_Office2007Blue_ButtonUnpressBottom1 = Color.FromArgb(175, 208, 250);

		private Color col_Office2007Blue_ButtonUnpressBottom2 = Color.FromArgb(189, 221, 252);

		private Color col_Office2007Blue_ButtonPressedTop1 = Color.FromArgb(255, 217, 170);

		private Color col_Office2007Blue_ButtonPressedTop2 = Color.FromArgb(255, 192, 120);

		private Color col_Office2007Blue_ButtonPressedBottom1 = Color.FromArgb(249, 174, 64);

		private Color col_Office2007Blue_ButtonPressedBottom2 = Color.FromArgb(255, 218, 120);

		private Color col_Office2007Blue_ButtonHoverTop1 = Color.FromArgb(255, 254, 228);

		private Color col_Office2007Blue_ButtonHoverTop2 = Color.FromArgb(255, 232, 167);

		private Color col_Office2007Blue_ButtonHoverBottom1 = Color.FromArgb(255, 215, 103);

		private Color col_Office2007Blue_ButtonHoverBottom2 = Color.FromArgb(255, 229, 155);

		private Color col_Office2007Blue_ButtonMousePressedTop1 = Color.FromArgb(255, 189, 105);

		private Color col_Office2007Blue_ButtonMousePressedTop2 = Color.FromArgb(255, 172, 66);

		private Color col_Office2007Blue_ButtonMousePressedBottom1 = Color.FromArgb(251, 140, 60);

		private Color col_Office2007Blue_ButtonMousePressedBottom2 = Color.FromArgb(254, 183, 100);

		/// <summary>
		/// Black palette with the same roles as the Blue one, read only when ButtonDrawStyle is
		/// Office2007Black.
		/// </summary>
		private Color col_Office2007Black_Border = Color.FromArgb(76, 83, 92);

		private Color col_Office2007Black_ButtonUnpressTop1 = Color.FromArgb(248, 248, 249);

		private Color col_Office2007Black_ButtonUnpressTop2 = Color.FromArgb(223, 226, 228);

		private Color col_Office2007Black_ButtonUnpressBottom1 = Color.FromArgb(199, 203, 209);

		private Color col_Office2007Black_ButtonUnpressBottom2 = Color.FromArgb(219, 222, 226);

		private Color col_Office2007Black_ButtonPressedTop1 = Color.FromArgb(255, 217, 170);

		private Color col_Office2007Black_ButtonPressedTop2 = Color.FromArgb(255, 187, 110);

		private Color col_Office2007Black_ButtonPressedBottom1 = Color.FromArgb(255, 171, 63);

		private Color col_Office2007Black_ButtonPressedBottom2 = Color.FromArgb(254, 225, 122);

		private Color col_Office2007Black_ButtonHoverTop1 = Color.FromArgb(255, 254, 228);

		private Color col_Office2007Black_ButtonHoverTop2 = Color.FromArgb(255, 232, 167);

		private Color col_Office2007Black_ButtonHoverBottom1 = Color.FromArgb(255, 215, 103);

		private Color col_Office2007Black_ButtonHoverBottom2 = Color.FromArgb(255, 230, 158);

		private Color col_Office2007Black_ButtonMousePressedTop1 = Color.FromArgb(255, 189, 105);

		private Color col_Office2007Black_ButtonMousePressedTop2 = Color.FromArgb(255, 172, 66);

		private Color col_Office2007Black_ButtonMousePressedBottom1 = Color.FromArgb(251, 140, 60);

		private Color col_Office2007Black_ButtonMousePressedBottom2 = Color.FromArgb(254, 183, 102);

		/// <summary>
		/// Latched selection: set by Click and PressButton and cleared only by UnPressButton. No
		/// mouse event resets it.
		/// </summary>
		private bool buttonPressed;

		/// <summary>
		/// True from MouseDown until MouseUp or MouseLeave, so dragging out while held drops the
		/// held look.
		/// </summary>
		private bool buttonPress;

		/// <summary>
		/// Cursor-inside flag, set by MouseDown, MouseMove and MouseHover and cleared by
		/// MouseLeave.
		/// </summary>
		private bool isMouseIn;

		private string mText;

		/// <summary>
		/// Image source used only when ButtonIcon is null, and drawn only when ImageIndex is below
		/// Images.Count.
		/// </summary>
		private ImageList mImageList;

		private int mImageIndex;

		/// <summary>
		/// Takes precedence over the ImageList image and is drawn at 16x16 in the top-left corner,
		/// not centred like the list image.
		/// </summary>
		private Icon mButtonIcon;

		/// <summary>
		/// Selects which branch of the Paint handler runs; a value outside the three handled cases
		/// paints nothing.
		/// </summary>
		private DrawStyle _ButtonDrawStyle;

		/// <summary>
		/// Designer container, disposed in Dispose when non-null.
		/// </summary>
		private IContainer components;

		/// <summary>
		/// Setting the caption repaints immediately; the image, icon and style setters below do
		/// not, so their changes show at the next repaint.
		/// </summary>
		public string ButtonText
		{
			get
			{
				return mText;
			}
			set
			{
				mText = value;
				Refresh();
			}
		}

		public ImageList ImageList
		{
			get
			{
				return mImageList;
			}
			set
			{
				mImageList = value;
			}
		}

		public int ImageIndex
		{
			get
			{
				return mImageIndex;
			}
			set
			{
				mImageIndex = value;
			}
		}

		public Icon ButtonIcon
		{
			get
			{
				return mButtonIcon;
			}
			set
			{
				mButtonIcon = value;
			}
		}

		/// <summary>
		/// Pass-through to the inherited Enabled; every mouse handler and each Paint branch check
		/// it, so a disabled button keeps its flags unchanged and draws grey.
		/// </summary>
		public new bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}

		public DrawStyle ButtonDrawStyle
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

		/// <summary>
		/// InitializeComponent runs first to wire the handlers and set the 129x42 default size. The
		/// styles then make the control paint everything itself in Paint, double-buffered, repaint
		/// on resize because every rectangle is derived from Size, and accept a transparent
		/// BackColor.
		/// </summary>
		public MBNavigationButton()
		{
			InitializeComponent();
			SetStyle(ControlStyles.UserPaint, value: true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, value: true);
			SetStyle(ControlStyles.DoubleBuffer, value: true);
			SetStyle(ControlStyles.ResizeRedraw, value: true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, value: true);
		}

		/// <summary>
		/// Pressing also marks the cursor as inside, so the held look appears even if no move or
		/// hover event came first.
		/// </summary>
		private void UserControl1_MouseDown(object sender, MouseEventArgs e)
		{
			if (Enabled)
			{
				isMouseIn = true;
				buttonPress = true;
				Refresh();
			}
		}

		/// <summary>
		/// Leaving clears both transient flags but keeps buttonPressed, so a latched button falls
		/// back to its Pressed colours.
		/// </summary>
		private void UserControl1_MouseLeave(object sender, EventArgs e)
		{
			if (Enabled)
			{
				isMouseIn = false;
				buttonPress = false;
				Refresh();
			}
		}

		/// <summary>
		/// Hover and move repaint only on the transition into the control, not on every mouse
		/// event.
		/// </summary>
		private void UserControl1_MouseHover(object sender, EventArgs e)
		{
			if (Enabled && !isMouseIn)
			{
				isMouseIn = true;
				Refresh();
			}
		}

		/// <summary>
		/// Release only ends the held state; the latch is set separately by the Click event.
		/// </summary>
		private void UserControl1_MouseUp(object sender, MouseEventArgs e)
		{
			if (Enabled)
			{
				buttonPress = false;
				Refresh();
			}
		}

		/// <summary>
		/// A click latches the button; only this control's state changes and nothing here clears
		/// it.
		/// </summary>
		private void UserControl1_Click(object sender, EventArgs e)
		{
			if (Enabled)
			{
				buttonPressed = true;
				Refresh();
			}
		}

		private void UserControl1_MouseMove(object sender, MouseEventArgs e)
		{
			if (Enabled && !isMouseIn)
			{
				isMouseIn = true;
				Refresh();
			}
		}

		/// <summary>
		/// Colours are chosen by priority: disabled, then cursor inside (held or latched gives the
		/// pressed colours, otherwise hover), then latched with the cursor outside, then resting.
		/// All four start as White, so any colour a branch leaves unset paints white.
		/// </summary>
		private void UserControl1_Paint(object sender, PaintEventArgs e)
		{
			Color topColor1 = Color.White;
			Color topColor2 = Color.White;
			Color bottomColor1 = Color.White;
			Color bottomColor2 = Color.White;
			switch (_ButtonDrawStyle)
			{
			case DrawStyle.Normal:
			{
				// The Normal style uses only the two top colours, taken from the professional
				// colour table, for one gradient over the whole face.
				Color checkedBegin = ProfessionalColors.ButtonCheckedGradientBegin;
				Color checkedEnd = ProfessionalColors.ButtonCheckedGradientEnd;
				Color selectedEnd = ProfessionalColors.ButtonSelectedGradientEnd;
				Color selectedBegin = ProfessionalColors.ButtonSelectedGradientBegin;
				Color overflowBegin = ProfessionalColors.OverflowButtonGradientBegin;
				Color menuBorder = ProfessionalColors.MenuBorder;
				if (!Enabled)
				{
					topColor1 = Color.FromArgb(226, 226, 226);
					topColor2 = Color.WhiteSmoke;
				}
				else if (isMouseIn)
				{
					if (buttonPress || buttonPressed)
					{
						topColor1 = checkedBegin;
						topColor2 = checkedEnd;
					}
					else
					{
						topColor1 = selectedEnd;
						topColor2 = selectedBegin;
					}
				}
				else if (buttonPressed)
				{
					// Latched with the cursor outside swaps the checked pair relative to the held
					// case above, so the gradient runs the other way.
					topColor1 = checkedEnd;
					topColor2 = checkedBegin;
				}
				else
				{
					// The resting face fades from a copy of overflowBegin with alpha 100 of 255 at
					// the top to the opaque colour at the bottom, letting BackColor show through
					// near the top.
					topColor1 = overflowBegin;
					topColor2 = Color.FromArgb(100, overflowBegin.R, overflowBegin.G, overflowBegin.B);
				}
				// The face fills pixels 1 through Width-1 and Height-1; the border drawn after it
				// overwrites the outermost row and column on every side.
				Rectangle faceRect = new Rectangle(1, 1, base.Size.Width - 1, base.Size.Height - 1);
				// Passing topColor2 first puts it at the top of the vertical gradient, the reverse
				// of the two Office styles.
				Brush faceBrush = new System.Drawing.Drawing2D.LinearGradientBrush(faceRect, topColor2, topColor1, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
				e.Graphics.FillRectangle(faceBrush, faceRect);
				faceBrush.Dispose();
				Rectangle borderRect = new Rectangle(0, 0, base.Size.Width - 1, base.Size.Height - 1);
				using (Pen pen = new Pen(menuBorder, 1f))
				{
					e.Graphics.DrawRectangle(pen, borderRect);
				}
				// The caption sits at x=5 with no image source, or at x=30 when an ImageList or
				// icon is set, even if the index finds no image. The y value centres it: Height 42
				// and a 13-pixel-high string give 21 - 6.5 = 14.5.
				using (SolidBrush textBrush = new SolidBrush(base.Enabled ? ForeColor : Color.Gray))
				{
					SizeF textSize = e.Graphics.MeasureString(mText, Font);
					e.Graphics.DrawString(mText, Font, textBrush, new PointF((ImageList == null && mButtonIcon == null) ? 5 : 30, (float)(base.Size.Height / 2) - textSize.Height / 2f));
				}
				// The icon wins over the list and is painted after the text, at 0,0 over the
				// border.
				if (mButtonIcon != null)
				{
					e.Graphics.DrawIcon(mButtonIcon, new Rectangle(0, 0, 16, 16));
				}
				else if (ImageList != null && ImageList.Images.Count > ImageIndex)
				{
					// List images are drawn at x=5 and centred vertically with integer division:
					// Height 42 and a 16-pixel image give 21 - 8 = 13. Disabled images go through
					// DrawImageDisabled for a greyed copy.
					if (Enabled)
					{
						e.Graphics.DrawImage(ImageList.Images[ImageIndex], new Point(5, base.Size.Height / 2 - ImageList.Images[ImageIndex].Height / 2));
					}
					else
					{
						ControlPaint.DrawImageDisabled(e.Graphics, ImageList.Images[ImageIndex], 5, base.Size.Height / 2 - ImageList.Images[ImageIndex].Height / 2, Color.Transparent);
					}
				}
				break;
			}
			case DrawStyle.Office2007Black:
			{
				// When disabled, bottomColor1 and bottomColor2 keep their initial White, so the lower band is
				// drawn plain white.
				if (!Enabled)
				{
					topColor1 = Color.FromArgb(226, 226, 226);
					topColor2 = Color.WhiteSmoke;
				}
				else if (isMouseIn)
				{
					if (buttonPress || buttonPressed)
					{
						topColor1 = col_Office2007Black_ButtonMousePressedTop1;
						topColor2 = col_Office2007Black_ButtonMousePressedTop2;
						bottomColor1 = col_Office2007Black_ButtonMousePressedBottom1;
						bottomColor2 = col_Office2007Black_ButtonMousePressedBottom2;
					}
					else
					{
						topColor1 = col_Office2007Black_ButtonHoverTop1;
						topColor2 = col_Office2007Black_ButtonHoverTop2;
						bottomColor1 = col_Office2007Black_ButtonHoverBottom1;
						bottomColor2 = col_Office2007Black_ButtonHoverBottom2;
					}
				}
				else if (buttonPressed)
				{
					topColor1 = col_Office2007Black_ButtonPressedTop1;
					topColor2 = col_Office2007Black_ButtonPressedTop2;
					bottomColor1 = col_Office2007Black_ButtonPressedBottom1;
					bottomColor2 = col_Office2007Black_ButtonPressedBottom2;
				}
				else
				{
					topColor1 = col_Office2007Black_ButtonUnpressTop1;
					topColor2 = col_Office2007Black_ButtonUnpressTop2;
					bottomColor1 = col_Office2007Black_ButtonUnpressBottom1;
					bottomColor2 = col_Office2007Black_ButtonUnpressBottom2;
				}
				// The upper band is 40% of Height-1, truncated: Height 42 gives (int)16.4 = 16
				// rows starting at y=1.
				int topHeight = (int)((base.Size.Height - 1) * 0.4);
				Rectangle topRect = new Rectangle(1, 1, base.Size.Width - 1, topHeight);
				Brush topBrush = new System.Drawing.Drawing2D.LinearGradientBrush(topRect, topColor1, topColor2, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
				e.Graphics.FillRectangle(topBrush, topRect);
				topBrush.Dispose();
				// The lower band starts at topHeight - 1, so rows 15 and 16 are painted twice and no
				// seam is left between the bands. With Height 42 it is 27 rows tall, reaching past
				// the bottom edge, where it is clipped.
				Rectangle bottomRect = new Rectangle(1, topHeight - 1, base.Size.Width - 1, base.Size.Height - topHeight + 1);
				Brush bottomBrush = new System.Drawing.Drawing2D.LinearGradientBrush(bottomRect, bottomColor1, bottomColor2, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
				e.Graphics.FillRectangle(bottomBrush, bottomRect);
				bottomBrush.Dispose();
				Rectangle borderRect = new Rectangle(0, 0, base.Size.Width - 1, base.Size.Height - 1);
				using (Pen pen = new Pen(col_Office2007Black_Border, 1f))
				{
					e.Graphics.DrawRectangle(pen, borderRect);
				}
				using (SolidBrush textBrush = new SolidBrush(base.Enabled ? ForeColor : Color.Gray))
				{
					SizeF textSize = e.Graphics.MeasureString(mText, Font);
					e.Graphics.DrawString(mText, Font, textBrush, new PointF((ImageList == null && mButtonIcon == null) ? 5 : 30, (float)(base.Size.Height / 2) - textSize.Height / 2f));
				}
				if (mButtonIcon != null)
				{
					e.Graphics.DrawIcon(mButtonIcon, new Rectangle(0, 0, 16, 16));
				}
				else if (ImageList != null && ImageList.Images.Count > ImageIndex)
				{
					if (Enabled)
					{
						e.Graphics.DrawImage(ImageList.Images[ImageIndex], new Point(5, base.Size.Height / 2 - ImageList.Images[ImageIndex].Height / 2));
					}
					else
					{
						ControlPaint.DrawImageDisabled(e.Graphics, ImageList.Images[ImageIndex], 5, base.Size.Height / 2 - ImageList.Images[ImageIndex].Height / 2, Color.Transparent);
					}
				}
				break;
			}
			case DrawStyle.Office2007Blue:
			{
				// Same flow as the Black style, reading the Blue palette instead; when disabled
				// the lower band also stays white.
				if (!Enabled)
				{
					topColor1 = Color.FromArgb(226, 226, 226);
					topColor2 = Color.WhiteSmoke;
				}
				else if (isMouseIn)
				{
					if (buttonPress || buttonPressed)
					{
						topColor1 = col_Office2007Blue_ButtonMousePressedTop1;
						topColor2 = col_Office2007Blue_ButtonMousePressedTop2;
						bottomColor1 = col_Office2007Blue_ButtonMousePressedBottom1;
						bottomColor2 = col_Office2007Blue_ButtonMousePressedBottom2;
					}
					else
					{
						topColor1 = col_Office2007Blue_ButtonHoverTop1;
						topColor2 = col_Office2007Blue_ButtonHoverTop2;
						bottomColor1 = col_Office2007Blue_ButtonHoverBottom1;
						bottomColor2 = col_Office2007Blue_ButtonHoverBottom2;
					}
				}
				else if (buttonPressed)
				{
					topColor1 = col_Office2007Blue_ButtonPressedTop1;
					topColor2 = col_Office2007Blue_ButtonPressedTop2;
					bottomColor1 = col_Office2007Blue_ButtonPressedBottom1;
					bottomColor2 = col_Office2007Blue_ButtonPressedBottom2;
				}
				else
				{
					topColor1 = col_Office2007Blue_ButtonUnpressTop1;
					topColor2 = col_Office2007Blue_ButtonUnpressTop2;
					bottomColor1 = col_Office2007Blue_ButtonUnpressBottom1;
					bottomColor2 = col_Office2007Blue_ButtonUnpressBottom2;
				}
				int topHeight = (int)((base.Size.Height - 1) * 0.4);
				Rectangle topRect = new Rectangle(1, 1, base.Size.Width - 1, topHeight);
				Brush topBrush = new System.Drawing.Drawing2D.LinearGradientBrush(topRect, topColor1, topColor2, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
				e.Graphics.FillRectangle(topBrush, topRect);
				topBrush.Dispose();
				Rectangle bottomRect = new Rectangle(1, topHeight - 1, base.Size.Width - 1, base.Size.Height - topHeight + 1);
				Brush bottomBrush = new System.Drawing.Drawing2D.LinearGradientBrush(bottomRect, bottomColor1, bottomColor2, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
				e.Graphics.FillRectangle(bottomBrush, bottomRect);
				bottomBrush.Dispose();
				Rectangle borderRect = new Rectangle(0, 0, base.Size.Width - 1, base.Size.Height - 1);
				using (Pen pen = new Pen(col_Office2007Blue_Border, 1f))
				{
					e.Graphics.DrawRectangle(pen, borderRect);
				}
				using (SolidBrush textBrush = new SolidBrush(base.Enabled ? ForeColor : Color.Gray))
				{
					SizeF textSize = e.Graphics.MeasureString(mText, Font);
					e.Graphics.DrawString(mText, Font, textBrush, new PointF((ImageList == null && mButtonIcon == null) ? 5 : 30, (float)(base.Size.Height / 2) - textSize.Height / 2f));
				}
				if (mButtonIcon != null)
				{
					e.Graphics.DrawIcon(mButtonIcon, new Rectangle(0, 0, 16, 16));
				}
				else if (ImageList != null && ImageList.Images.Count > ImageIndex)
				{
					if (Enabled)
					{
						e.Graphics.DrawImage(ImageList.Images[ImageIndex], new Point(5, base.Size.Height / 2 - ImageList.Images[ImageIndex].Height / 2));
					}
					else
					{
						ControlPaint.DrawImageDisabled(e.Graphics, ImageList.Images[ImageIndex], 5, base.Size.Height / 2 - ImageList.Images[ImageIndex].Height / 2, Color.Transparent);
					}
				}
				break;
			}
			}
		}

		/// <summary>
		/// Clears the latch, which is the only way it is cleared; the button then shows hover or
		/// resting colours depending on the cursor.
		/// </summary>
		public void UnPressButton()
		{
			buttonPressed = false;
			Refresh();
		}

		/// <summary>
		/// Sets the latch from code, the same state a click produces, and repaints at once.
		/// </summary>
		public void PressButton()
		{
			buttonPressed = true;
			Refresh();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer setup: white background, hand cursor, a 129x42 default size and the event
		/// wiring the flags depend on. The Paint subscription is what draws the control at all.
		/// </summary>
		private void InitializeComponent()
		{
			SuspendLayout();
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.White;
			Cursor = System.Windows.Forms.Cursors.Hand;
			Name = "UserControl1";
			base.Size = new System.Drawing.Size(129, 42);
			base.Click += new System.EventHandler(UserControl1_Click);
			base.MouseDown += new System.Windows.Forms.MouseEventHandler(UserControl1_MouseDown);
			base.MouseMove += new System.Windows.Forms.MouseEventHandler(UserControl1_MouseMove);
			base.Paint += new System.Windows.Forms.PaintEventHandler(UserControl1_Paint);
			base.MouseLeave += new System.EventHandler(UserControl1_MouseLeave);
			base.MouseHover += new System.EventHandler(UserControl1_MouseHover);
			base.MouseUp += new System.Windows.Forms.MouseEventHandler(UserControl1_MouseUp);
			ResumeLayout(false);
		}
	}
}
