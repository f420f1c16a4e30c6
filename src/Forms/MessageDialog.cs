using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ElveBex.Forms
{
    /// <summary>
    /// A message with an OK button, and a Cancel button where the question has two answers; the
    /// dialogs of the program that only ask or tell derive from it.
    /// </summary>
    public class MessageDialog : DialogFormBase
    {
        protected MessageDialog(string title, string message, string okText, string cancelText = null)
        {
            var label = new Label { AutoSize = true, Location = new Point(12, 12), MaximumSize = new Size(344, 0), MinimumSize = new Size(344, 60), Text = message };
            var okButton = new Button { AutoSize = true, DialogResult = DialogResult.OK, MinimumSize = new Size(75, 23), Text = okText };

            Controls.Add(okButton);
            AcceptButton = okButton;
            if (cancelText != null)
            {
                var cancelButton = new Button { AutoSize = true, DialogResult = DialogResult.Cancel, MinimumSize = new Size(75, 23), Text = cancelText };
                Controls.Add(cancelButton);
                CancelButton = cancelButton;
            }

            Controls.Add(label);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = title;

            InitializeDialog(false);

            // At the dialog's font the message wraps in a label grown to hold it, and the buttons
            // grown to hold their captions stand below it on the right, Cancel last.
            var right = label.Right;
            foreach (var button in Controls.OfType<Button>().Reverse())
            {
                button.Location = new Point(right - button.Width, label.Bottom + 8);
                right = button.Left - 6;
            }

            ClientSize = new Size(368, okButton.Bottom + 9);
        }
    }
}
