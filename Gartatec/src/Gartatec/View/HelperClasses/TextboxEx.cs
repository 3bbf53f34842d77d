/*
 * Extends the DotNetBar TextBoxX so typed and pasted characters can be limited to a whitelist and
 * upper-cased by default. OnKeyPress and the WM_PASTE branch of WndProc both pass characters
 * through IsCharAllowed. When BalloonTipText is set, a rejected key or paste shows a tooltip below
 * the box and an accepted one hides it. Read-only state also switches the text colour.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;

namespace GARTATEC.View.HelperClasses
{
    internal class TextboxEx : TextBoxX
    {
        /// <summary>
        /// The list is created on first read; an empty list means every character is allowed.
        /// </summary>
        private List<char> _allowedChars;

        public bool AlwaysUpper
        {
            get
            {
                return _alwaysUpper;
            }

            set
            {
                _alwaysUpper = value;
            }
        }

        private bool _alwaysUpper = true;

        readonly ToolTip _balloonTip = new ToolTip
        {
            Active = true,
            IsBalloon = false,
        };

        public TextboxEx()
        {
            this.Border.Border = eStyleBorderType.None;
        }

        public string BalloonTipText
        {
            get; set;
        }

        /// <summary>
        /// Show and hide calls are skipped while no tip text is set.
        /// </summary>
        public bool BalloonTipEnabled { get { return !String.IsNullOrEmpty(BalloonTipText); } }

        public List<char> AllowedChars
        {
            get
            {
                if (_allowedChars == null)
                    _allowedChars = new List<char>();
                return _allowedChars;
            }
            set
            {
                _allowedChars = value;
            }
        }

        /// <summary>
        /// The character is upper-cased through the ref argument before the whitelist check, so a
        /// whitelist used with AlwaysUpper must hold upper-case letters. For example, with
        /// AllowedChars {'A'}, 'a' passes as 'A', but with AlwaysUpper off it is rejected.
        /// </summary>
        private bool IsCharAllowed(ref char c)
        {
            if (AlwaysUpper)
                c = char.ToUpper(c);
            if (AllowedChars.Count > 0)
            {
                c = Convert.ToChar(c.ToString(CultureInfo.InvariantCulture));
                return AllowedChars.Contains(c);
            }
            return true;
        }

        private bool CheckClipboardText()
        {
            if (Clipboard.ContainsText())
            {
                String text = Clipboard.GetText();
                // One disallowed character rejects the whole paste. Each character is checked as a
                // copy, so the clipboard text is not changed here, and a clipboard without text
                // counts as allowed.
                for (int i = 0; i < text.Length; i++)
                {
                    char c = text[i];
                    if (!IsCharAllowed(ref c))
                        return false;
                }
            }
            return true;
        }

        private void ShowBallonTip()
        {
            // The coordinates are in the parent's space: 2 pixels right of the box's left edge and
            // 2 pixels above its bottom edge.
            this._balloonTip.Show(BalloonTipText, this.Parent, this.Location.X + 2, this.Location.Y + (this.Height - 2));
        }

        private void HideBallonTip()
        {
            this._balloonTip.Hide(this.Parent);
        }

        protected override void OnReadOnlyChanged(EventArgs e)
        {
            base.OnReadOnlyChanged(e);
            // Read-only text gets a fixed custom colour; editable text is black.
            if (this.ReadOnly)
            {
                this.ForeColor = System.Drawing.Color.FromArgb(255, 88, 88, 90);
            }
            else
            {
                this.ForeColor = System.Drawing.Color.Black;
            }
        }
            
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            char c = e.KeyChar;

            // Backspace, Ctrl+V, Ctrl+C, Ctrl+X, Ctrl+A and Ctrl+Z pass through unfiltered; paste
            // content is checked in WndProc instead.
            switch (c)
            {
                case '\b':
                case '\x16':
                case '\x3':
                case '\x18':
                case '\x1':
                case '\x1A':
                    if (BalloonTipEnabled)
                        HideBallonTip();
                    base.OnKeyPress(e);
                    return;
                default:
                    break;
            }

            // An accepted character, possibly upper-cased, replaces KeyChar; a rejected one gets
            // Handled set so it is not inserted. The base call runs either way, so KeyPress
            // subscribers still see the key.
            if (IsCharAllowed(ref c))
            {
                e.KeyChar = c;
                if (BalloonTipEnabled)
                    HideBallonTip();
            }
            else
            {
                if (BalloonTipEnabled)
                    ShowBallonTip();
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        protected override void WndProc(ref Message m)
        {
            const int WM_PASTE = 770;
            if (m.Msg == WM_PASTE)
            {
                if (CheckClipboardText())
                {
                    // With upper-casing on and the box editable, the paste is done by hand through
                    // SelectedText. Otherwise the message goes to the base handler. A rejected
                    // paste never reaches the base, so nothing is inserted.
                    if (AlwaysUpper && !this.ReadOnly && Clipboard.ContainsText())
                    {
                        // Setting SelectedText lifts MaxLength, so the text is cut to the room left.
                        string text = Clipboard.GetText().ToUpper();
                        // For example, MaxLength 10 with 8 characters present and 3 selected gives
                        // room 5, so a 7-character paste is cut to 5. MaxLength 0 means no limit,
                        // and Math.Max keeps a negative room from reaching Substring.
                        int room = MaxLength - TextLength + SelectionLength;
                        if (MaxLength > 0 && text.Length > room)
                            text = text.Substring(0, Math.Max(0, room));
                        this.SelectedText = text;
                    }
                    else
                        base.WndProc(ref m);
                    if (BalloonTipEnabled)
                        HideBallonTip();
                }
                else
                {
                    if (BalloonTipEnabled)
                        ShowBallonTip();
                }
            }
            else
            {
                base.WndProc(ref m);
            }

        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            // The tip is hidden on every focus loss, whether or not tip text is set.
            HideBallonTip();
        }

    }
}
