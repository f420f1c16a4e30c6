using System.Windows.Forms;

namespace ElveBex.Forms
{
    /// <summary>
    /// Tells that a find or filter found nothing.
    /// </summary>
    public class SearchItemNotFound : DialogFormBase
    {
        public SearchItemNotFound()
        {
            var label = new Label { AutoSize = true, Location = new System.Drawing.Point(12, 16), Text = "The search item was not found." };
            var okButton = new Button { DialogResult = DialogResult.OK, Location = new System.Drawing.Point(96, 48), Size = new System.Drawing.Size(75, 23), Text = "OK" };

            Controls.Add(label);
            Controls.Add(okButton);
            AcceptButton = okButton;
            CancelButton = okButton;
            ClientSize = new System.Drawing.Size(268, 84);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Find";

            InitializeDialog(false);
        }
    }
}
