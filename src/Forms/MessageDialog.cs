using System.Drawing;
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
            var label = new Label { Location = new Point(12, 12), Size = new Size(344, 60), Text = message };
            var okButton = new Button { DialogResult = DialogResult.OK, Location = new Point(cancelText == null ? 281 : 200, 80), Size = new Size(75, 23), Text = okText };

            Controls.Add(okButton);
            AcceptButton = okButton;
            if (cancelText != null)
            {
                var cancelButton = new Button { DialogResult = DialogResult.Cancel, Location = new Point(281, 80), Size = new Size(75, 23), Text = cancelText };
                Controls.Add(cancelButton);
                CancelButton = cancelButton;
            }

            Controls.Add(label);
            ClientSize = new Size(368, 112);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = title;

            InitializeDialog(false);
        }
    }
}
