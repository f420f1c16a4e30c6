/*
 * A text box that raises a cancellable TextPaste event before text is pasted. Handlers can veto
 * the paste or rewrite the clipboard text, and the result is then pasted trimmed to MaxLength. The
 * box also resets its background to the window color whenever it is enabled or disabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using WMessage = System.Windows.Forms.Message;

namespace ElveBex.Components.CustomTextBox
{
    public class CustomBordelessTextBox : CustomTextBox
    {
        #region Events

        /// <summary>
        /// Key for this handler in the control's shared Events list.
        /// </summary>
        private static readonly object TextPasteEvent = new object();

        [Category("Action")]
        [Browsable(true)]
        [Description("Occurs when text is pasted to the text box.")]
        public event EventHandler<TextPasteEventArgs> TextPaste
        {
            add { Events.AddHandler(TextPasteEvent, value); }
            remove { Events.RemoveHandler(TextPasteEvent, value); }
        }

        public virtual void OnTextPaste(TextPasteEventArgs e)
        {
            var textPaste = (EventHandler<TextPasteEventArgs>)Events[TextPasteEvent];
            if (textPaste != null)
                textPaste(this, e);
        }
        #endregion

        #region Event handlers
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Copying the color through its ARGB value gives a plain color of the same shade, set
            // after the base handler runs.
            BackColor = Color.FromArgb(SystemColors.Window.ToArgb());
        }

        protected override void OnReadOnlyChanged(EventArgs e)
        {
            base.OnReadOnlyChanged(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
        }

        protected override void WndProc(ref WMessage message)
        {
            // Custom paste text event handling
            if (message.Msg == 0x0302)
            {
                // When the box is read-only, the clipboard lacks text, the paste is canceled or
                // the text is empty, the paste message is not passed to the base, so nothing is
                // pasted.
                if ((!ReadOnly) && Clipboard.ContainsText())
                {
                    var args = new TextPasteEventArgs(Clipboard.GetText());
                    OnTextPaste(args);

                    if (!args.Cancel)
                        if (!String.IsNullOrEmpty(args.Text))

                        {
                            var ss = Text.Substring(0, SelectionStart);
                            var se = Text.Substring(SelectionStart + SelectionLength);

                            // Trims the pasted text so that the text before and after the
                            // selection plus the paste fit MaxLength. Example: MaxLength 10, text
                            // "abcdef" with "cd" selected and "123456789" pasted keeps "123456".
                            if ((ss.Length + args.Text.Length + se.Length) > MaxLength)
                                args.Text = args.Text.Substring(0, MaxLength - ss.Length - se.Length);

                            Paste(args.Text);
                            return;
                        }
                }
            }
            else
                base.WndProc(ref message);
        }
        #endregion
    }
}
