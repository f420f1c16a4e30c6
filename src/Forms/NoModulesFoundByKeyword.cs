using System.Drawing;
using System.Windows.Forms;

namespace ElveBex.Forms
{
    /// <summary>
    /// Tells that a module filter by keyword matched no module.
    /// </summary>
    public class NoModulesFoundByKeyword : DialogFormBase
    {
        public NoModulesFoundByKeyword()
        {
            var label = new Label { Location = new Point(12, 12), Size = new Size(344, 60), Text = "No modules were found." };
            var okButton = new Button { DialogResult = DialogResult.OK, Location = new Point(281, 80), Size = new Size(75, 23), Text = "OK" };

            Controls.Add(okButton);
            AcceptButton = okButton;
            CancelButton = okButton;
            Controls.Add(label);
            ClientSize = new Size(368, 112);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Filter modules by keyword";

            InitializeDialog(false);
        }
    }
}
