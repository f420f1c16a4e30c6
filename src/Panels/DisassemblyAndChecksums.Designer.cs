namespace ElveBex.Panels
{
    partial class DisassemblyAndChecksums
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.datenFilesGroupBox = new System.Windows.Forms.GroupBox();
            this.zstChecksumPathTextBox = new ElveBex.Components.PathTextBox.OpenFilePathTextBox();
            this.disassembledDatenPathTextBox = new ElveBex.Components.PathTextBox.OpenFilePathTextBox();
            this.datenPathTextBox = new ElveBex.Components.PathTextBox.OpenFilePathTextBox();
            this.disassembledDatenDisassembledDatenFileReaderComponent = new ElveBex.Classes.Daten.DisassembledDatenFileReaderComponent();
            this.datenDatenFileReaderComponent = new ElveBex.Classes.Daten.DatenFileReaderComponent();
            this.datenSaveFilePathDialog = new ElveBex.Components.PathDialog.SaveFilePathDialog();
            this.disassembledDatenDatenFileWriterComponent = new ElveBex.Classes.Daten.DatenFileWriterComponent();
            this.disassembledDatenSaveFilePathDialog = new ElveBex.Components.PathDialog.SaveFilePathDialog();
            this.datenChassisConfigurationReaderComponent = new ElveBex.Classes.ChassisConfiguration.ChassisConfigurationReaderComponent();
            this.datenOpenFilePathDialog = new ElveBex.Components.PathDialog.OpenFilePathDialog();
            this.datenFunctionKeywordListReaderComponent = new ElveBex.Classes.Keywords.KeywordListReaderComponent();
            this.datenParameterKeywordListReaderComponent = new ElveBex.Classes.Keywords.KeywordListReaderComponent();
            this.datenOptionKeywordListReaderComponent = new ElveBex.Classes.Keywords.KeywordListReaderComponent();
            this.datenDisassembledDatenFileWriterComponent = new ElveBex.Classes.Daten.DisassembledDatenFileWriterComponent();
            this.datenZstListReaderComponent = new ElveBex.Classes.Daten.ZstListReaderComponent();
            this.datenAtListReaderComponent = new ElveBex.Classes.Daten.AtListReaderComponent();
            this.zstChecksumZstChecksumFileReaderWriterComponent = new ElveBex.Classes.Daten.ZstChecksumFileReaderWriterComponent();
            this.nfsFilesGroupBox = new System.Windows.Forms.GroupBox();
            this.nfsChecksumPathTextBox = new ElveBex.Components.PathTextBox.OpenFilePathTextBox();
            this.nfsChecksumNfsChecksumFileReaderWriterComponent = new ElveBex.Classes.Nfs.NfsChecksumFileReaderWriterComponent();
            this.datenFilesGroupBox.SuspendLayout();
            this.nfsFilesGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // datenFilesGroupBox
            // 
            this.datenFilesGroupBox.Controls.Add(this.zstChecksumPathTextBox);
            this.datenFilesGroupBox.Controls.Add(this.disassembledDatenPathTextBox);
            this.datenFilesGroupBox.Controls.Add(this.datenPathTextBox);
            this.datenFilesGroupBox.Location = new System.Drawing.Point(0, 0);
            this.datenFilesGroupBox.Margin = new System.Windows.Forms.Padding(0);
            this.datenFilesGroupBox.Name = "datenFilesGroupBox";
            this.datenFilesGroupBox.Size = new System.Drawing.Size(568, 104);
            this.datenFilesGroupBox.TabIndex = 0;
            this.datenFilesGroupBox.TabStop = false;
            this.datenFilesGroupBox.Text = "DATEN files";
            // 
            // zstChecksumPathTextBox
            // 
            this.zstChecksumPathTextBox.AllowEmptyPath = true;
            this.zstChecksumPathTextBox.ButtonStyle = ElveBex.Components.Custom.ContextMenuButtonStyle.SplitButton;
            this.zstChecksumPathTextBox.Caption = "ZST file to update checksum";
            this.zstChecksumPathTextBox.InitialPath = null;
            this.zstChecksumPathTextBox.Location = new System.Drawing.Point(8, 72);
            this.zstChecksumPathTextBox.LogLevel = ElveBex.Classes.BackgroundWorkers.BackgroundWorkerBase.LogLevels.Errors;
            this.zstChecksumPathTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.zstChecksumPathTextBox.MaximumSize = new System.Drawing.Size(552, 22);
            this.zstChecksumPathTextBox.MinimumSize = new System.Drawing.Size(552, 22);
            this.zstChecksumPathTextBox.Name = "zstChecksumPathTextBox";
            this.zstChecksumPathTextBox.Path = null;
            this.zstChecksumPathTextBox.PathDescription = "ZST";
            this.zstChecksumPathTextBox.PathDialogFilter = "ZST files (*.?00)|*.000;*.m00|All files (*.*)|*.*";
            this.zstChecksumPathTextBox.PathDialogTitle = "Select ZST file";
            this.zstChecksumPathTextBox.Size = new System.Drawing.Size(552, 22);
            this.zstChecksumPathTextBox.TabIndex = 2;
            this.zstChecksumPathTextBox.ButtonContextMenuPopup += new System.EventHandler<ElveBex.Components.Custom.ContextMenuPopupEventArgs>(this.ZstChecksumPathTextBox_ButtonContextMenuPopup);
            this.zstChecksumPathTextBox.ButtonContextMenuItemClick += new System.EventHandler<ElveBex.Components.Custom.ContextMenuItemClickEventArgs>(this.ZstChecksumPathTextBox_ButtonContextMenuItemClick);
            // 
            // disassembledDatenPathTextBox
            // 
            this.disassembledDatenPathTextBox.AllowEmptyPath = true;
            this.disassembledDatenPathTextBox.ButtonStyle = ElveBex.Components.Custom.ContextMenuButtonStyle.SplitButton;
            this.disassembledDatenPathTextBox.Caption = "Disassembled file for assembly";
            this.disassembledDatenPathTextBox.InitialPath = null;
            this.disassembledDatenPathTextBox.Location = new System.Drawing.Point(8, 48);
            this.disassembledDatenPathTextBox.LogLevel = ElveBex.Classes.BackgroundWorkers.BackgroundWorkerBase.LogLevels.Errors;
            this.disassembledDatenPathTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.disassembledDatenPathTextBox.MaximumSize = new System.Drawing.Size(552, 22);
            this.disassembledDatenPathTextBox.MinimumSize = new System.Drawing.Size(552, 22);
            this.disassembledDatenPathTextBox.Name = "disassembledDatenPathTextBox";
            this.disassembledDatenPathTextBox.Path = null;
            this.disassembledDatenPathTextBox.PathDescription = "disassembled DATEN";
            this.disassembledDatenPathTextBox.PathDialogFilter = "Disassembled DATEN files (*.txt)|*.txt|All files (*.*)|*.*";
            this.disassembledDatenPathTextBox.PathDialogTitle = "Select disassembled DATEN file";
            this.disassembledDatenPathTextBox.Size = new System.Drawing.Size(552, 22);
            this.disassembledDatenPathTextBox.TabIndex = 1;
            this.disassembledDatenPathTextBox.ButtonContextMenuPopup += new System.EventHandler<ElveBex.Components.Custom.ContextMenuPopupEventArgs>(this.DisassembledDatenPathTextBox_ButtonContextMenuPopup);
            this.disassembledDatenPathTextBox.ButtonContextMenuItemClick += new System.EventHandler<ElveBex.Components.Custom.ContextMenuItemClickEventArgs>(this.DisassembledDatenPathTextBox_ButtonContextMenuItemClick);
            // 
            // datenPathTextBox
            // 
            this.datenPathTextBox.AllowEmptyPath = true;
            this.datenPathTextBox.ButtonStyle = ElveBex.Components.Custom.ContextMenuButtonStyle.SplitButton;
            this.datenPathTextBox.Caption = "DATEN file for disassembly";
            this.datenPathTextBox.InitialPath = null;
            this.datenPathTextBox.Location = new System.Drawing.Point(8, 24);
            this.datenPathTextBox.LogLevel = ElveBex.Classes.BackgroundWorkers.BackgroundWorkerBase.LogLevels.Errors;
            this.datenPathTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.datenPathTextBox.MaximumSize = new System.Drawing.Size(552, 22);
            this.datenPathTextBox.MinimumSize = new System.Drawing.Size(552, 22);
            this.datenPathTextBox.Name = "datenPathTextBox";
            this.datenPathTextBox.Path = null;
            this.datenPathTextBox.PathDescription = "DATEN";
            this.datenPathTextBox.PathDialogFilter = "DATEN files (*.c??)|*.c??;*.?00;*.dat;*.bap|All files (*.*)|*.*";
            this.datenPathTextBox.PathDialogTitle = "Select DATEN file";
            this.datenPathTextBox.Size = new System.Drawing.Size(552, 22);
            this.datenPathTextBox.TabIndex = 0;
            this.datenPathTextBox.ButtonContextMenuPopup += new System.EventHandler<ElveBex.Components.Custom.ContextMenuPopupEventArgs>(this.DatenPathTextBox_ButtonContextMenuPopup);
            this.datenPathTextBox.ButtonContextMenuItemClick += new System.EventHandler<ElveBex.Components.Custom.ContextMenuItemClickEventArgs>(this.DatenPathTextBox_ButtonContextMenuItemClick);
            // 
            // disassembledDatenDisassembledDatenFileReaderComponent
            // 
            this.disassembledDatenDisassembledDatenFileReaderComponent.File = null;
            this.disassembledDatenDisassembledDatenFileReaderComponent.BackgroundWorkerPostCompleted += new System.EventHandler<ElveBex.Classes.BackgroundWorkers.BackgroundWorkerCompletedEventArgs>(this.DisassembledDatenDisassembledDatenFileReaderComponent_BackgroundWorkerPostCompleted);
            // 
            // datenDatenFileReaderComponent
            // 
            this.datenDatenFileReaderComponent.File = null;
            this.datenDatenFileReaderComponent.BackgroundWorkerPreCompleted += new System.EventHandler<ElveBex.Classes.BackgroundWorkers.BackgroundWorkerCompletedEventArgs>(this.DatenDatenFileReaderComponent_BackgroundWorkerPreCompleted);
            this.datenDatenFileReaderComponent.BackgroundWorkerPostCompleted += new System.EventHandler<ElveBex.Classes.BackgroundWorkers.BackgroundWorkerCompletedEventArgs>(this.DatenDatenFileReaderComponent_BackgroundWorkerPostCompleted);
            // 
            // datenSaveFilePathDialog
            // 
            this.datenSaveFilePathDialog.InitialPath = null;
            this.datenSaveFilePathDialog.Path = null;
            this.datenSaveFilePathDialog.PathDialogDefaultExtension = "txt";
            this.datenSaveFilePathDialog.PathDialogFilter = "Disassembled DATEN files (*.txt)|*.txt|All files (*.*)|*.*";
            this.datenSaveFilePathDialog.PathDialogTitle = "Save as disassembled DATEN file";
            this.datenSaveFilePathDialog.PathChanged += new System.EventHandler<ElveBex.Components.PathDialog.PathChangedEventArgs>(this.DatenSaveFilePathDialog_PathChanged);
            // 
            // disassembledDatenDatenFileWriterComponent
            // 
            this.disassembledDatenDatenFileWriterComponent.BackgroundWorkerPostCompleted += new System.EventHandler<ElveBex.Classes.BackgroundWorkers.BackgroundWorkerCompletedEventArgs>(this.DisassembledDatenDatenFileWriterComponent_BackgroundWorkerPostCompleted);
            // 
            // disassembledDatenSaveFilePathDialog
            // 
            this.disassembledDatenSaveFilePathDialog.InitialPath = null;
            this.disassembledDatenSaveFilePathDialog.Path = null;
            this.disassembledDatenSaveFilePathDialog.PathDialogDefaultExtension = null;
            this.disassembledDatenSaveFilePathDialog.PathDialogFilter = "DATEN files (*.c??)|*.c??;*.?00;*.dat;*.bap|All files (*.*)|*.*";
            this.disassembledDatenSaveFilePathDialog.PathDialogTitle = "Save as DATEN file";
            this.disassembledDatenSaveFilePathDialog.PathChanged += new System.EventHandler<ElveBex.Components.PathDialog.PathChangedEventArgs>(this.DisassembledDatenSaveFilePathDialog_PathChanged);
            // 
            // datenChassisConfigurationReaderComponent
            // 
            this.datenChassisConfigurationReaderComponent.ChassisConfiguration = null;
            this.datenChassisConfigurationReaderComponent.LogLevel = ElveBex.Classes.BackgroundWorkers.BackgroundWorkerBase.LogLevels.Errors;
            this.datenChassisConfigurationReaderComponent.BackgroundWorkerPreCompleted += new System.EventHandler<ElveBex.Classes.BackgroundWorkers.BackgroundWorkerCompletedEventArgs>(this.DatenChassisConfigurationReaderComponent_BackgroundWorkerPreCompleted);
            this.datenChassisConfigurationReaderComponent.BackgroundWorkerPostCompleted += new System.EventHandler<ElveBex.Classes.BackgroundWorkers.BackgroundWorkerCompletedEventArgs>(this.DatenChassisConfigurationReaderComponent_BackgroundWorkerPostCompleted);
            // 
            // datenOpenFilePathDialog
            // 
            this.datenOpenFilePathDialog.InitialPath = null;
            this.datenOpenFilePathDialog.Path = null;
            this.datenOpenFilePathDialog.PathDialogFilter = "Chassis configuration files (*.bap)|*.bap|All files (*.*)|*.*";
            this.datenOpenFilePathDialog.PathDialogTitle = "Select chassis configuration file";
            this.datenOpenFilePathDialog.PathChanged += new System.EventHandler<ElveBex.Components.PathDialog.PathChangedEventArgs>(this.DatenOpenFilePathDialog_PathChanged);
            // 
            // datenFunctionKeywordListReaderComponent
            // 
            this.datenFunctionKeywordListReaderComponent.KeywordList = null;
            this.datenFunctionKeywordListReaderComponent.LogLevel = ElveBex.Classes.BackgroundWorkers.BackgroundWorkerBase.LogLevels.Errors;
            this.datenFunctionKeywordListReaderComponent.BackgroundWorkerPostCompleted += new System.EventHandler<ElveBex.Classes.BackgroundWorkers.BackgroundWorkerCompletedEventArgs>(this.DatenKeywordListReaderComponent_BackgroundWorkerPostCompleted);
            // 
            // datenParameterKeywordListReaderComponent
            // 
            this.datenParameterKeywordListReaderComponent.KeywordList = null;
            this.datenParameterKeywordListReaderComponent.LogLevel = ElveBex.Classes.BackgroundWorkers.BackgroundWorkerBase.LogLevels.Errors;
            this.datenParameterKeywordListReaderComponent.BackgroundWorkerPostCompleted += new System.EventHandler<ElveBex.Classes.BackgroundWorkers.BackgroundWorkerCompletedEventArgs>(this.DatenKeywordListReaderComponent_BackgroundWorkerPostCompleted);
            // 
            // datenOptionKeywordListReaderComponent
            // 
            this.datenOptionKeywordListReaderComponent.KeywordList = null;
            this.datenOptionKeywordListReaderComponent.LogLevel = ElveBex.Classes.BackgroundWorkers.BackgroundWorkerBase.LogLevels.Errors;
            this.datenOptionKeywordListReaderComponent.BackgroundWorkerPostCompleted += new System.EventHandler<ElveBex.Classes.BackgroundWorkers.BackgroundWorkerCompletedEventArgs>(this.DatenKeywordListReaderComponent_BackgroundWorkerPostCompleted);
            // 
            // datenDisassembledDatenFileWriterComponent
            // 
            this.datenDisassembledDatenFileWriterComponent.BackgroundWorkerPostCompleted += new System.EventHandler<ElveBex.Classes.BackgroundWorkers.BackgroundWorkerCompletedEventArgs>(this.DatenDisassembledDatenFileWriterComponent_BackgroundWorkerPostCompleted);
            // 
            // datenZstListReaderComponent
            // 
            this.datenZstListReaderComponent.LogLevel = ElveBex.Classes.BackgroundWorkers.BackgroundWorkerBase.LogLevels.None;
            this.datenZstListReaderComponent.ZstList = null;
            this.datenZstListReaderComponent.BackgroundWorkerPostCompleted += new System.EventHandler<ElveBex.Classes.BackgroundWorkers.BackgroundWorkerCompletedEventArgs>(this.DatenZstListReaderComponent_BackgroundWorkerPostCompleted);
            // 
            // datenAtListReaderComponent
            // 
            this.datenAtListReaderComponent.AtList = null;
            this.datenAtListReaderComponent.LogLevel = ElveBex.Classes.BackgroundWorkers.BackgroundWorkerBase.LogLevels.None;
            this.datenAtListReaderComponent.BackgroundWorkerPostCompleted += new System.EventHandler<ElveBex.Classes.BackgroundWorkers.BackgroundWorkerCompletedEventArgs>(this.DatenAtListReaderComponent_BackgroundWorkerPostCompleted);
            // 
            // zstChecksumZstChecksumFileReaderWriterComponent
            // 
            this.zstChecksumZstChecksumFileReaderWriterComponent.BackgroundWorkerPostCompleted += new System.EventHandler<ElveBex.Classes.BackgroundWorkers.BackgroundWorkerCompletedEventArgs>(this.ZstChecksumZstChecksumFileReaderWriterComponent_BackgroundWorkerPostCompleted);
            // 
            // nfsFilesGroupBox
            // 
            this.nfsFilesGroupBox.Controls.Add(this.nfsChecksumPathTextBox);
            this.nfsFilesGroupBox.Location = new System.Drawing.Point(0, 112);
            this.nfsFilesGroupBox.Margin = new System.Windows.Forms.Padding(0);
            this.nfsFilesGroupBox.Name = "nfsFilesGroupBox";
            this.nfsFilesGroupBox.Size = new System.Drawing.Size(568, 56);
            this.nfsFilesGroupBox.TabIndex = 1;
            this.nfsFilesGroupBox.TabStop = false;
            this.nfsFilesGroupBox.Text = "NFS files";
            // 
            // nfsChecksumPathTextBox
            // 
            this.nfsChecksumPathTextBox.AllowEmptyPath = true;
            this.nfsChecksumPathTextBox.ButtonStyle = ElveBex.Components.Custom.ContextMenuButtonStyle.SplitButton;
            this.nfsChecksumPathTextBox.Caption = "NFS file to update checksum";
            this.nfsChecksumPathTextBox.InitialPath = null;
            this.nfsChecksumPathTextBox.Location = new System.Drawing.Point(8, 24);
            this.nfsChecksumPathTextBox.LogLevel = ElveBex.Classes.BackgroundWorkers.BackgroundWorkerBase.LogLevels.Errors;
            this.nfsChecksumPathTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.nfsChecksumPathTextBox.MaximumSize = new System.Drawing.Size(552, 22);
            this.nfsChecksumPathTextBox.MinimumSize = new System.Drawing.Size(552, 22);
            this.nfsChecksumPathTextBox.Name = "nfsChecksumPathTextBox";
            this.nfsChecksumPathTextBox.Path = null;
            this.nfsChecksumPathTextBox.PathDescription = "NFS";
            this.nfsChecksumPathTextBox.PathDialogFilter = "NFS files (*.0?a)|*.0ba;*.0da;*.0pa|All files (*.*)|*.*";
            this.nfsChecksumPathTextBox.PathDialogTitle = "Select NFS file";
            this.nfsChecksumPathTextBox.Size = new System.Drawing.Size(552, 22);
            this.nfsChecksumPathTextBox.TabIndex = 0;
            this.nfsChecksumPathTextBox.ButtonContextMenuPopup += new System.EventHandler<ElveBex.Components.Custom.ContextMenuPopupEventArgs>(this.NfsChecksumPathTextBox_ButtonContextMenuPopup);
            this.nfsChecksumPathTextBox.ButtonContextMenuItemClick += new System.EventHandler<ElveBex.Components.Custom.ContextMenuItemClickEventArgs>(this.NfsChecksumPathTextBox_ButtonContextMenuItemClick);
            // 
            // nfsChecksumNfsChecksumFileReaderWriterComponent
            // 
            this.nfsChecksumNfsChecksumFileReaderWriterComponent.BackgroundWorkerPostCompleted += new System.EventHandler<ElveBex.Classes.BackgroundWorkers.BackgroundWorkerCompletedEventArgs>(this.NfsChecksumNfsChecksumFileReaderWriterComponent_BackgroundWorkerPostCompleted);
            // 
            // DisassemblyAndChecksums
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.nfsFilesGroupBox);
            this.Controls.Add(this.datenFilesGroupBox);
            this.Name = "DisassemblyAndChecksums";
            this.Size = new System.Drawing.Size(568, 168);
            this.datenFilesGroupBox.ResumeLayout(false);
            this.nfsFilesGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox datenFilesGroupBox;
        private ElveBex.Components.PathTextBox.OpenFilePathTextBox datenPathTextBox;
        private ElveBex.Components.PathTextBox.OpenFilePathTextBox disassembledDatenPathTextBox;
        private ElveBex.Classes.Daten.DisassembledDatenFileReaderComponent disassembledDatenDisassembledDatenFileReaderComponent;
        private ElveBex.Classes.Daten.DatenFileReaderComponent datenDatenFileReaderComponent;
        private ElveBex.Components.PathDialog.SaveFilePathDialog datenSaveFilePathDialog;
        private ElveBex.Classes.Daten.DatenFileWriterComponent disassembledDatenDatenFileWriterComponent;
        private ElveBex.Components.PathDialog.SaveFilePathDialog disassembledDatenSaveFilePathDialog;
        private ElveBex.Classes.ChassisConfiguration.ChassisConfigurationReaderComponent datenChassisConfigurationReaderComponent;
        private ElveBex.Components.PathDialog.OpenFilePathDialog datenOpenFilePathDialog;
        private ElveBex.Classes.Keywords.KeywordListReaderComponent datenFunctionKeywordListReaderComponent;
        private ElveBex.Classes.Keywords.KeywordListReaderComponent datenParameterKeywordListReaderComponent;
        private ElveBex.Classes.Keywords.KeywordListReaderComponent datenOptionKeywordListReaderComponent;
        private ElveBex.Classes.Daten.DisassembledDatenFileWriterComponent datenDisassembledDatenFileWriterComponent;
        private ElveBex.Classes.Daten.ZstListReaderComponent datenZstListReaderComponent;
        private ElveBex.Classes.Daten.AtListReaderComponent datenAtListReaderComponent;
        private ElveBex.Components.PathTextBox.OpenFilePathTextBox zstChecksumPathTextBox;
        private ElveBex.Classes.Daten.ZstChecksumFileReaderWriterComponent zstChecksumZstChecksumFileReaderWriterComponent;
        private System.Windows.Forms.GroupBox nfsFilesGroupBox;
        private ElveBex.Components.PathTextBox.OpenFilePathTextBox nfsChecksumPathTextBox;
        private ElveBex.Classes.Nfs.NfsChecksumFileReaderWriterComponent nfsChecksumNfsChecksumFileReaderWriterComponent;
    }
}
