using System.Drawing;
using System.Windows.Forms;

namespace ElveBex.Forms
{
    /// <summary>
    /// Asked before a file's wrong checksums are overwritten: OK updates them, Cancel leaves the
    /// file as it is.
    /// </summary>
    public class UpdateChecksumsConfirmation : DialogFormBase
    {
        private Label messageLabel;
        private Button okButton;
        private Button cancelButton;

        public UpdateChecksumsConfirmation()
        {
            InitializeComponent();
            InitializeDialog(false);
        }

        private void InitializeComponent()
        {
            messageLabel = new Label();
            okButton = new Button();
            cancelButton = new Button();
            SuspendLayout();
            //
            // messageLabel
            //
            messageLabel.Location = new Point(12, 12);
            messageLabel.Name = "messageLabel";
            messageLabel.Size = new Size(336, 32);
            messageLabel.Text = "The file's checksums are not correct. Update them?";
            //
            // okButton
            //
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(176, 52);
            okButton.Name = "okButton";
            okButton.Size = new Size(84, 23);
            okButton.TabIndex = 0;
            okButton.Text = "Update";
            //
            // cancelButton
            //
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(264, 52);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(84, 23);
            cancelButton.TabIndex = 1;
            cancelButton.Text = "Cancel";
            //
            // UpdateChecksumsConfirmation
            //
            AcceptButton = okButton;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = cancelButton;
            ClientSize = new Size(360, 87);
            Controls.Add(messageLabel);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "UpdateChecksumsConfirmation";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Update checksums";
            ResumeLayout(false);
        }
    }
}
