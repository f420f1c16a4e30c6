using System.Drawing;
using System.Windows.Forms;

namespace ElveBex.Forms
{
    /// <summary>
    /// Asked when no chassis configuration lies beside a DATEN file: OK disassembles without
    /// keyword names, Cancel lets the user select a configuration file.
    /// </summary>
    public class NoChassisConfigurationFileFound : DialogFormBase
    {
        private Label messageLabel;
        private Button okButton;
        private Button cancelButton;

        public NoChassisConfigurationFileFound()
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
            messageLabel.Size = new Size(336, 48);
            messageLabel.Text = "No chassis configuration file was found beside the DATEN file. Disassemble it without keyword names, or select a chassis configuration file?";
            //
            // okButton
            //
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(156, 68);
            okButton.Name = "okButton";
            okButton.Size = new Size(96, 23);
            okButton.TabIndex = 0;
            okButton.Text = "Disassemble";
            //
            // cancelButton
            //
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(256, 68);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(92, 23);
            cancelButton.TabIndex = 1;
            cancelButton.Text = "Select...";
            //
            // NoChassisConfigurationFileFound
            //
            AcceptButton = okButton;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = cancelButton;
            ClientSize = new Size(360, 103);
            Controls.Add(messageLabel);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "NoChassisConfigurationFileFound";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "No chassis configuration file found";
            ResumeLayout(false);
        }
    }
}
