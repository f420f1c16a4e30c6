using System.Drawing;
using System.Windows.Forms;

namespace ElveBex.Forms
{
    /// <summary>
    /// Warns that an FSW/PSW export leaves out the changed nettodata.
    /// </summary>
    public class ExportFswPswTraceFileCompatibilityWarning : DialogFormBase
    {
        public ExportFswPswTraceFileCompatibilityWarning()
        {
            var label = new Label { Location = new Point(12, 12), Size = new Size(344, 60), Text = "The trace holds nettodata changes that an FSW/PSW trace cannot hold; they are left out of the export.\n\nExport the FSW/PSW trace anyway?" };
            var okButton = new Button { DialogResult = DialogResult.OK, Location = new Point(200, 80), Size = new Size(75, 23), Text = "Export" };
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
            Text = "Export FSW/PSW";

            InitializeDialog(false);
        }
    }
}
