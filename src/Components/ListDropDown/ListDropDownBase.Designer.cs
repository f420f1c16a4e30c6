namespace ElveBex.Components.ListDropDown
{
    partial class ListDropDownBase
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
            this.components = new System.ComponentModel.Container();
            this.label = new System.Windows.Forms.Label();
            this.dropDown = new ElveBex.Components.AutoCompleteListDropDown.AutoCompleteListDropDown(this.components);
            this.SuspendLayout();
            // 
            // label
            // 
            this.label.AutoEllipsis = true;
            this.label.Location = new System.Drawing.Point(0, 3);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(176, 16);
            this.label.TabIndex = 1;
            this.label.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Label_MouseDoubleClick);
            this.label.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Label_MouseDown);
            // 
            // dropDown
            // 
            this.dropDown.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dropDown.FormattingEnabled = true;
            this.dropDown.Location = new System.Drawing.Point(176, 0);
            this.dropDown.MaxDropDownItems = 24;
            this.dropDown.Name = "dropDown";
            this.dropDown.SelectedItem = null;
            this.dropDown.Size = new System.Drawing.Size(148, 21);
            this.dropDown.Sorted = true;
            this.dropDown.TabIndex = 2;
            this.dropDown.ContextMenuItemClick += new System.EventHandler<ElveBex.Components.Custom.ContextMenuItemClickEventArgs>(DropDown_ContextMenuItemClick);
            this.dropDown.SelectedIndexChanged += new System.EventHandler(this.DropDown_SelectedIndexChanged);
            this.dropDown.ContextMenuPopup += new System.EventHandler<ElveBex.Components.Custom.ContextMenuPopupEventArgs>(this.DropDown_ContextMenuPopup);
            // 
            // _this
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dropDown);
            this.Controls.Add(this.label);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MaximumSize = new System.Drawing.Size(552, 22);
            this.MinimumSize = new System.Drawing.Size(324, 22);
            this.Name = "ListDropDownBase";
            this.Size = new System.Drawing.Size(324, 22);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label;
        private AutoCompleteListDropDown.AutoCompleteListDropDown dropDown;
    }
}
