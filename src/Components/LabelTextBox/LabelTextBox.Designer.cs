namespace ElveBex.Components.LabelTextBox
{
    partial class LabelTextBox
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label = new System.Windows.Forms.Label();
            this.textBox = new ElveBex.Components.CustomTextBox.CustomTextBox();
            this.SuspendLayout();
            //
            // label
            //
            this.label.AutoEllipsis = true;
            this.label.Location = new System.Drawing.Point(0, 3);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(176, 16);
            this.label.TabIndex = 2;
            this.label.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Label_MouseDown);
            //
            // textBox
            //
            this.textBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBox.Location = new System.Drawing.Point(176, 0);
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(148, 20);
            this.textBox.TabIndex = 3;
            this.textBox.ReadOnlyChanged += new System.EventHandler(this.TextBox_ReadOnlyChanged);
            this.textBox.EnabledChanged += new System.EventHandler(this.TextBox_EnabledChanged);
            //
            // _this
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBox);
            this.Controls.Add(this.label);
            this.MaximumSize = new System.Drawing.Size(552, 22);
            this.MinimumSize = new System.Drawing.Size(324, 22);
            this.Name = "LabelTextBox";
            this.Size = new System.Drawing.Size(324, 22);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label;
        private ElveBex.Components.CustomTextBox.CustomTextBox textBox;
    }
}
