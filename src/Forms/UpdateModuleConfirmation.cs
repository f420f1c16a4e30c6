using System.Drawing;
using System.Windows.Forms;

namespace ElveBex.Forms
{
    /// <summary>
    /// Asks before the module and its parameter keyword list are written with the new parameters.
    /// </summary>
    public class UpdateModuleConfirmation : DialogFormBase
    {
        public UpdateModuleConfirmation(string moduleName, string swtIndex)
        {
            var label = new Label { Location = new Point(12, 12), Size = new Size(344, 60), Text = "Module \"" + moduleName + "\" and keyword list \"SWTPSW" + swtIndex.PadLeft(2, '0') + ".DAT\" will be updated with the new parameters. A backup of each is kept for Restore Module Backup.\n\nUpdate the module?" };
            var okButton = new Button { DialogResult = DialogResult.OK, Location = new Point(200, 80), Size = new Size(75, 23), Text = "Update" };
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
            Text = "Update Module";

            InitializeDialog(false);
        }
    }
}
