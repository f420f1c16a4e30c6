using System.Drawing;
using System.Windows.Forms;

namespace ElveBex.Forms
{
    /// <summary>
    /// Asks before a trace with changes is replaced by a trace file of the work folder.
    /// </summary>
    public class ConfirmLoadTraceFile : DialogFormBase
    {
        public ConfirmLoadTraceFile(string fileName)
        {
            var label = new Label { Location = new Point(12, 12), Size = new Size(344, 60), Text = "The trace has changes that are not exported.\n\nLoad \"" + fileName + "\" and discard them?" };
            var okButton = new Button { DialogResult = DialogResult.OK, Location = new Point(200, 80), Size = new Size(75, 23), Text = "Load" };
            var cancelButton = new Button { DialogResult = DialogResult.Cancel, Location = new Point(281, 80), Size = new Size(75, 23), Text = "Cancel" };

            Controls.Add(okButton);
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            Controls.Add(label);
            ClientSize = new Size(368, 112);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Load Trace";

            InitializeDialog(false);
        }
    }
}
