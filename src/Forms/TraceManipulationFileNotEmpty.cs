using System.Drawing;
using System.Windows.Forms;

namespace ElveBex.Forms
{
    /// <summary>
    /// Asks whether the trace manipulation file FSW_PSW.MAN in the work folder is emptied.
    /// </summary>
    public class TraceManipulationFileNotEmpty : DialogFormBase
    {
        public TraceManipulationFileNotEmpty()
        {
            var label = new Label { Location = new Point(12, 12), Size = new Size(344, 60), Text = "The trace manipulation file \"FSW_PSW.MAN\" in the work folder is not empty.\n\nEmpty it?" };
            var okButton = new Button { DialogResult = DialogResult.OK, Location = new Point(200, 80), Size = new Size(75, 23), Text = "Empty" };
            var cancelButton = new Button { DialogResult = DialogResult.Cancel, Location = new Point(281, 80), Size = new Size(75, 23), Text = "Keep" };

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
            Text = "FSW_PSW.MAN";

            InitializeDialog(false);
        }
    }
}
