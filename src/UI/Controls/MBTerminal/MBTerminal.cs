/*
 * Turns a TextBox into a command console. Everything before _inputStringPosition is protected
 * output ending in the prompt, and the text after it is the command being typed. Enter takes that
 * tail, stores it in a history list with the newest entry first, raises ReadLine and redraws the
 * prompt, which moves the protected boundary to the new end. Up and Down replace the tail with
 * history entries. Home, End, page keys, mouse clicks and the context menu are blocked, and Back
 * and Left stop at the boundary, so the caret cannot reach the protected text. A block caret
 * bitmap is shown whenever the control gains focus.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;

namespace TELDAFEN.CarDiagnosticCenter.UI.Controls.MBTerminal
{
    internal class MBTerminal : TextBox
    {
        #region Win32 API Caret / Cursor

        /// <summary>
        /// Win32 caret calls used to replace the standard thin caret with a bitmap.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "CreateCaret")]
        private static extern bool CreateCaret(
            IntPtr hWnd, // handle to owner window
            IntPtr hBitmap,   // handle to bitmap to use
            int nWidth,      // caret width
            int nHeight      // caret height
        );
        [DllImport("user32.dll", EntryPoint = "ShowCaret")]
        private static extern bool ShowCaret(IntPtr hWnd);
        // handle to window                

        private Bitmap terminalCaret;

        #endregion


        #region Private Fields

        private string _inputString = String.Empty;
        /// <summary>
        /// Command history with the newest entry at index 0.
        /// </summary>
        private List<string> _commandList = new List<string>();

        /// <summary>
        /// Length of the text up to and including the prompt; DrawInputString sets it, and key
        /// handling treats everything before it as read-only.
        /// </summary>
        private int _inputStringPosition;
        /// <summary>
        /// One-based position in the history being shown by Up and Down; 0 means no entry has been
        /// recalled since the last Enter.
        /// </summary>
        private int _showCommandList = 0;

        private Mutex lockMutexEnter = new Mutex();
        
        #endregion


        #region Public Properties

        /// <summary>
        /// Prompt text. Setting it on an empty control draws it at once; otherwise it only moves
        /// the caret to the end and appears at the next redraw.
        /// </summary>
        public string InputString
        {
            get
            {
                return _inputString;
            }
            set 
            {
                _inputString = value;
                if (this.Text.Length == 0)
                {
                    this.DrawInputString(false);
                }
                else
                {
                    this.SelectionStart = this.Text.Length;
                }
            }
        }

        /// <summary>
        /// Assignments are ignored in design mode, so no design-time text is stored.
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                if (!this.DesignMode)
                {
                    base.Text = value;
                }
            }
        }
        #endregion


        #region Public Events
        /// <summary>
        /// ReadLine is raised on Enter with the typed command; the handler can clear
        /// CommingInputStrWithNL to redraw the prompt without a leading line break.
        /// </summary>
        public delegate void ReadLineEventHandler(object sender, ReadLineEventArgs e);
        public event ReadLineEventHandler ReadLine = null;
        #endregion


        #region Constructor
        /// <summary>
        /// Initialises the Terminal Windows
        /// </summary>
        /// 
        public MBTerminal()
        {
            // The caret is rebuilt on each focus gain, because the Win32 caret belongs to the
            // focused window.
            this.GotFocus += new EventHandler(MBTerminal_GotFocus);
            this.KeyDown += new KeyEventHandler(MBTerminal_KeyDown);

            // A MaxLength of 0 removes the TextBox's fixed limit on typed characters.
            this.MaxLength = 0;

            // Set the Styles, esp. Double Buffer
            this.SetStyle(ControlStyles.DoubleBuffer, true);            
        }

        #endregion


        #region Events

        /// <summary>
        /// Event fires when the window receives focus - as the cursor is handled by the OS, we need to check for it
        /// </summary>
        /// 
        private void MBTerminal_GotFocus(object sender, EventArgs e)
        {
            // Create a bitmap image to display the terminal cursor
            terminalCaret = new Bitmap(16, 16);
            
            Graphics g = Graphics.FromImage(terminalCaret);
            SolidBrush bgBrush = new SolidBrush(this.BackColor);

            g.FillRectangle(new SolidBrush(this.ForeColor), new Rectangle(0, 0, terminalCaret.Width, terminalCaret.Height));
            // Paints the whole bitmap in ForeColor, then a 2-pixel strip in BackColor across the
            // left half of the bottom edge.
            g.FillRectangle(bgBrush, new Rectangle(0, terminalCaret.Height - 2, terminalCaret.Width >> 1, 2));
            
            // The caret takes the size of the bitmap, 16 by 16 pixels.
            CreateCaret(this.Handle, terminalCaret.GetHbitmap(), terminalCaret.Width, terminalCaret.Height);
            ShowCaret(this.Handle);
            bgBrush.Dispose();
            g.Dispose();
        }

        /// <summary>
        /// Event fires when a key is pressed - we use this to overload some of the standard key behaviours
        /// </summary>
        /// 
        private void MBTerminal_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys that HandleKey claims, and every key pressed with Ctrl held, are marked handled
            // with their key press suppressed; all other keys get the TextBox's normal handling.
            if (HandleKey(e.KeyCode) || e.Control)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;
            }
            else
            {
                e.SuppressKeyPress = false;
                e.Handled = false;
            }
        }
        #endregion

        /// <summary>
        /// The listed mouse and menu messages are swallowed after taking focus, so a click cannot
        /// move the caret or the selection into the protected text; all other messages pass through
        /// unchanged.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // Block mouse selection and the context menu
                // (but otherwise allow normal scrolling etc)
                case 0x7B: // WM_CONTEXTMENU
                case 0xA3: // WM_NCLBUTTONDBLCLK
                case 0xF5:
                case 0x201: // WM_LBUTTONDOWN
                case 0x203: // WM_LBUTTONDBLCLK
                case 0x204: // WM_RBUTTONDOWN
                    this.Focus();
                    return;
            }
            base.WndProc(ref m);
        }

        #region Public Methods
        /// <summary>
        /// WriteLine and WriteOutput start the text on a new line, while Write appends it as it is.
        /// None of them moves _inputStringPosition, so until the prompt is redrawn the written text
        /// lies in the part that Enter reads.
        /// </summary>
        public void WriteLine(string text)
        {
            this.AppendText("\r\n" + text);
        }

        public void WriteOutput(string text)
        {
            this.AppendText("\r\n" + text);
        }

        public void Write(string text)
        {
            this.AppendText(text);
        }

        /// <summary>
        /// Without a redraw, _inputStringPosition keeps its old value after the text is emptied.
        /// </summary>
        public void ClearScreen(bool drawInputString)
        {
            this.Text = String.Empty;
            if (drawInputString)
            {
                this.DrawInputString(false);
            }
        }
    

        #endregion

        #region Private Process Methods


        private bool HandleKey(Keys key)
        {

            bool suppressKey = false;
            switch (key)
            {
                // Moves to the next older entry and stops at the oldest. Example: with history
                // ["b","a"], the first Up shows "b", the second shows "a", and a third still shows
                // "a".
                case Keys.Up:
                    {
                        if (_showCommandList < _commandList.Count)
                            _showCommandList++;

                        if (_showCommandList > 0)
                        {
                            // Clears any typed text after the prompt before appending the entry;
                            // the caret is then set to the end so the entry is appended there.
                            if (_inputStringPosition < this.Text.Length)
                                this.Text = this.Text.Remove(_inputStringPosition);

                            this.SelectionStart = this.Text.Length;
                            this.AppendText(_commandList[_showCommandList - 1]);
                        }

                        suppressKey = true;
                        break;
                    }

                case Keys.Down:
                    {
                        // Stops at 1 rather than 0, so Down never returns to an empty line, and
                        // before any Up it shows nothing.
                        if (_showCommandList > 1)
                            _showCommandList--;

                        if (_showCommandList > 0)
                        {
                            if (_inputStringPosition < this.Text.Length)
                                this.Text = this.Text.Remove(_inputStringPosition);

                            this.SelectionStart = this.Text.Length;
                            this.AppendText(_commandList[_showCommandList - 1]);
                        }

                        suppressKey = true;
                        break;
                    }

                // Blocked so the caret cannot jump to the protected text or leave the input line.
                case Keys.Prior:
                case Keys.Next:
                case Keys.End:
                case Keys.Home:
                    {
                        suppressKey = true;
                        break;
                    }

                // With the caret at or before the boundary, Backspace would delete part of the
                // prompt and Left would enter it, so both are suppressed there.
                case Keys.Back:
                case Keys.Left:
                    // If the user has gone to the left of the current input, suppress keys
                    if (this.SelectionStart <= _inputStringPosition)
                    {
                        suppressKey = true;
                    }
                    break;

                case Keys.Return:
                    {
                        lock (this)
                        {
                            // The command is everything after the prompt, including an empty
                            // string, which is recorded like any other.
                            string commingInputString = Text.Substring(_inputStringPosition);

                            // An entry equal to the newest one is not stored again, so only
                            // consecutive repeats are dropped.
                            if (_commandList.Count > 0)
                            {
                                if (!_commandList[0].Equals(commingInputString))
                                    _commandList.Insert(0, commingInputString);
                            }
                            else
                            {
                                _commandList.Insert(0, commingInputString);
                            }

                            // A new Enter starts the next Up from the newest entry again.
                            _showCommandList = 0;


                            // The line-break flag starts true, and the handler's value decides
                            // whether the new prompt starts on its own line.
                            ReadLineEventArgs re = new ReadLineEventArgs(commingInputString, true);
                            if (ReadLine != null)
                            {
                                ReadLine(this, re);
                            }

                            // Redrawing after the handler has run places the prompt after any
                            // output the handler wrote, and moves the boundary past that output.
                            this.DrawInputString(re.CommingInputStrWithNL);
                            // Suppressing Enter stops the TextBox from inserting a line break of
                            // its own.
                            suppressKey = true;
                            break;
                        }
                    }

                // Discards the typed command but keeps the prompt, and scrolls back to the caret.
                case Keys.Escape:
                    {
                        if (_inputStringPosition < this.Text.Length)
                            this.Text = this.Text.Remove(_inputStringPosition);

                        this.SelectionStart = this.Text.Length;
                        this.SelectionLength = 0;
                        this.ScrollToCaret();
                        suppressKey = true;
                        break;
                    }
                // These keys, and any key not listed, return false and get the TextBox's normal
                // handling.
                case Keys.IMEConvert:
                    break;

                case Keys.IMENonconvert:
                    break;

                case Keys.IMEAccept:
                    break;

                case Keys.IMEModeChange:
                    break;

                case Keys.Space:
                    break;
                case Keys.Right:
                    break;
            }

            return suppressKey;
        }
        private void DrawInputString()
        {
            this.DrawInputString(true);
        }
        /// <summary>
        /// Appends the prompt, moves the caret to the end and records the new boundary. Example:
        /// text "OK" with prompt "&gt; " and a line break becomes "OK\r\n&gt; ", and the boundary
        /// becomes 6.
        /// </summary>
        private void DrawInputString(bool withPreReturn)
        {
            this.Text = this.Text + (withPreReturn ? "\r\n" : String.Empty) + this._inputString;
            this.SelectionStart = this.Text.Length;
            this.SelectionLength = 0;
            this.ScrollToCaret();

            _inputStringPosition = this.SelectionStart;
        }

        #endregion
    }


    #region ReadLine Event Args

    /// <summary>
    /// Carries the command text to the ReadLine handler; the parameterless constructor leaves Text
    /// null and the line-break flag false.
    /// </summary>
    public class ReadLineEventArgs : EventArgs
    {
        public ReadLineEventArgs()
        { }

        public ReadLineEventArgs(string text, bool commingInputStrWithNL)
        {
            _text = text;
            _commingInputStrWithNL = commingInputStrWithNL;
        }

        string _text;
        public string Text
        {
            get
            {
                return _text;
            }
            set 
            {
                _text = value;
            }
        }

        bool _commingInputStrWithNL;
        /// <summary>
        /// When true, the next prompt starts on a new line; when false, it is appended directly
        /// after the current text.
        /// </summary>
        public bool CommingInputStrWithNL
        {
            get
            {
                return _commingInputStrWithNL;
            }
            set
            {
                _commingInputStrWithNL = value;
            }
        }

    }

    #endregion

}
