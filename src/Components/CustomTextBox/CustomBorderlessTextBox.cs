/*
 * A text box whose paste path is replaced. WndProc intercepts WM_PASTE and offers the clipboard
 * text to TextPaste handlers, which may cancel the paste or rewrite the text. The result is cut to
 * fit MaxLength and inserted over the selection through Paste. Changing the enabled state also
 * resets the background to the window colour.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace ElveBex.Components.CustomTextBox
{
    public class CustomBorderlessTextBox : CustomTextBox
    {
        /// <summary>
        /// Occurs when text is pasted to the text box.
        /// </summary>
        [Category("Action")]
        [Browsable(true)]
        [Description("Occurs when text is pasted to the text box.")]
        public event EventHandler<TextPasteEventArgs> TextPaste
        {
            add { Events.AddHandler(TextPasteEvent, value); }
            remove { Events.RemoveHandler(TextPasteEvent, value); }
        }

        /// <summary>
        /// Raises the <see cref="E:TextPaste"/> event.
        /// </summary>
        /// <param name="e">A <see cref="System.EventArgs"/> object that contains the event data.</param>
        public virtual void OnTextPaste(TextPasteEventArgs e)
        {
            // With no subscribers the cast gives null and nothing is raised, so the paste goes
            // ahead with the clipboard text unchanged.
            var eventHandler = Events[TextPasteEvent] as EventHandler<TextPasteEventArgs>;
            if (eventHandler != null)
            {
                eventHandler(this, e);
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // This runs after every enabled change, so the box has the window background both
            // enabled and disabled. FromArgb makes a plain colour with the same value, not the
            // named system colour.
            BackColor = Color.FromArgb(SystemColors.Window.ToArgb());
        }

        protected override void WndProc(ref Message message)
        {
            const int WM_PASTE = 0x0302;
            if (message.Msg == WM_PASTE)
            {
                // A read-only box, or a clipboard without text, falls through to the return below,
                // so nothing is pasted.
                if ((!ReadOnly) && Clipboard.ContainsText())
                {
                    var targ = new TextPasteEventArgs(Clipboard.GetText());
                    OnTextPaste(targ);
                    if (!targ.Cancel && !string.IsNullOrEmpty(targ.Text))
                    {
                        //Get text immediately before cursor.
                        var textBeforeSelStart = Text.Substring(0, SelectionStart);

                        //Get text immediately after selection.
                        var textAfterSelEnd = Text.Substring(SelectionStart + SelectionLength);

                        // The pasted text is shortened so the whole text just fits MaxLength. For
                        // example, with MaxLength 10, Text "abcdefgh" and "cde" selected, 2
                        // characters come before and 3 after. A 9-character paste gives 14 > 10,
                        // so it is cut to 10-2-3 = 5 characters.
                        if ((textBeforeSelStart.Length + targ.Text.Length + textAfterSelEnd.Length) > MaxLength)
                            targ.Text = targ.Text.Substring(0, MaxLength - textBeforeSelStart.Length - textAfterSelEnd.Length);

                        Paste(targ.Text);
                        return;
                    }
                }
                // A cancelled paste or empty replacement text also ends here. The message never
                // reaches base.WndProc, so the default paste never runs.
                return; //Paste event handled.
            }

            base.WndProc(ref message);
        }

        /// <summary>
        /// Key object for the TextPaste handlers in the Events list.
        /// </summary>
        private static readonly object TextPasteEvent = new object();
    }

}
