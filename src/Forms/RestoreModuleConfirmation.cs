using System.Drawing;
using System.Windows.Forms;

namespace ElveBex.Forms
{
    /// <summary>
    /// Asks before the module is put back from its backup.
    /// </summary>
    public class RestoreModuleConfirmation : DialogFormBase
    {
        public RestoreModuleConfirmation()
        {
            var label = new Label { Location = new Point(12, 12), Size = new Size(344, 60), Text = "The module is replaced by its backup and the backup is removed; with the last backup, the parameter keyword list is put back too.\n\nRestore the module backup?" };
            var okButton = new Button { DialogResult = DialogResult.OK, Location = new Point(200, 80), Size = new Size(75, 23), Text = "Restore" };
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
            Text = "Restore Module Backup";

            InitializeDialog(false);
        }
    }
}
