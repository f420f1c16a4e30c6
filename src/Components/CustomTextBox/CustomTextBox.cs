/*
 * Text box that selects all its text when focus arrives by keyboard or by a first click that
 * selects nothing, lets Ctrl+A select all even when read-only, and swallows Enter, line-feed and
 * Escape key presses.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElveBex.Components.CustomTextBox
{
    public class TextPasteEventArgs : EventArgs
    {
        public string Text { get; set; }
        public bool Cancel { get; set; }

        public TextPasteEventArgs(string text)
        {
            Text = text;
        }
    }

    public class CustomTextBox : TextBox
    {
        /// <summary>
        /// True once the entry selection has been dealt with, so later clicks keep their own
        /// selection; cleared when focus leaves.
        /// </summary>
        private bool _focused;

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);

            // No mouse button down means focus came without a click, so all text is selected at
            // once, while entry by click is handled in OnMouseUp.
            if (MouseButtons == MouseButtons.None)
            {
                SelectAll();
                _focused = true;
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);

            _focused = false;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (_focused) return;

            if (SelectionLength == 0)
            {
                SelectAll();
            }

            _focused = true;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (ReadOnly && e.KeyData == (Keys.Control | Keys.A))
            {
                SelectAll();
            }

            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (e.KeyChar == '\n' || e.KeyChar == '\r' || e.KeyChar == 27) e.Handled = true;
            
           base.OnKeyPress(e);
        }
    }
}
