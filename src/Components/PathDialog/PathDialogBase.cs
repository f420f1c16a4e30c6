using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace ElveBex.Components.PathDialog
{
    /// <summary>
    /// A file dialog as a component: Show opens it, Path holds the chosen file (null when
    /// cancelled), and PathChanged hands back the menu item that opened it.
    /// </summary>
    public abstract class PathDialogBase : Component
    {
        private string _initialPath;
        private string _lastPath;

        [Category("Action")]
        [Browsable(true)]
        [Description(@"Occurs when the dialog was closed.")]
        public event EventHandler<PathChangedEventArgs> PathChanged;

        [Category("Path")]
        [DefaultValue("")]
        [Browsable(true)]
        [Description(@"The folder the dialog opens in until a file was chosen.")]
        public string InitialPath
        {
            get { return _initialPath; }
            set
            {
                _initialPath = value;
                // a new initial folder takes effect at the next Show
                _lastPath = null;
            }
        }

        [Category("Path")]
        [DefaultValue("")]
        [Browsable(true)]
        [Description(@"The chosen file.")]
        public string Path { get; set; }

        [Browsable(false)]
        public bool IsSetPath => Path != null;

        [Category("Path")]
        [DefaultValue("")]
        [Browsable(true)]
        [Description(@"Gets or sets the path dialog filter.")]
        public string PathDialogFilter { get; set; }

        [Category("Path")]
        [DefaultValue("")]
        [Browsable(true)]
        [Description(@"Gets or sets the path dialog title.")]
        public string PathDialogTitle { get; set; }

        public void Show()
        {
            Show(null);
        }

        public void Show(string fileName)
        {
            Show(fileName, null);
        }

        /// <summary>
        /// A proposed file with a folder opens the dialog there; a bare name opens it in the last
        /// folder or InitialPath.
        /// </summary>
        public void Show(string fileName, string contextMenuItemName)
        {
            using (var dialog = CreateFileDialog())
            {
                dialog.Title = PathDialogTitle;
                dialog.Filter = PathDialogFilter;

                if (!string.IsNullOrEmpty(fileName) && Directory.Exists(System.IO.Path.GetDirectoryName(fileName)))
                {
                    dialog.InitialDirectory = System.IO.Path.GetDirectoryName(fileName);
                    dialog.FileName = System.IO.Path.GetFileName(fileName);
                }
                else
                {
                    dialog.InitialDirectory = _lastPath ?? InitialPath;
                    dialog.FileName = fileName;
                }

                Path = dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
            }

            if (IsSetPath)
                _lastPath = System.IO.Path.GetDirectoryName(Path);

            PathChanged?.Invoke(this, new PathChangedEventArgs(contextMenuItemName));
        }

        protected abstract FileDialog CreateFileDialog();
    }
}
