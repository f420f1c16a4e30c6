/*
 * Specialises the path text box for existing files. It browses with an open file dialog, checks
 * the text with a file path checker, remembers the chosen file's folder as the last path and
 * accepts only existing files by drag and drop.
 */
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using ElveBex.Classes.PathCheckers;

namespace ElveBex.Components.PathTextBox
{
    /// <summary>
    /// Path box for an existing file, browsed with an open file dialog.
    /// </summary>
    public class OpenFilePathTextBox : PathTextBoxBase
    {
        [Category("Path")]
        [DefaultValue("")]
        [Browsable(true)]
        [Description(@"Gets or sets the path dialog filter.")]
        public string PathDialogFilter { get; set; }

        /// <summary>
        /// A proposed file opens the dialog in its folder with its name filled in.
        /// </summary>
        protected override string ShowPathDialog(string filename)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Title = PathDialogTitle;
                dialog.Filter = PathDialogFilter;

                // A passed-in filename takes precedence over NewPath. For example, with no
                // filename, a NewPath of dir\b.txt whose folder exists opens the dialog in dir
                // with b.txt filled in.
                var path = !string.IsNullOrEmpty(filename) ? filename : NewPath;
                if (!string.IsNullOrEmpty(path) && Directory.Exists(System.IO.Path.GetDirectoryName(path)))
                {
                    dialog.InitialDirectory = System.IO.Path.GetDirectoryName(path);
                    dialog.FileName = System.IO.Path.GetFileName(path);
                }
                else
                {
                    // When the proposed folder is missing, the dialog opens in LastPath with no
                    // file name set.
                    dialog.InitialDirectory = LastPath;
                }

                // FindForm makes the dialog modal to the containing form, and Cancel gives null.
                return dialog.ShowDialog(FindForm()) == DialogResult.OK ? dialog.FileName : null;
            }
        }

        protected override PathChecker GetPathChecker()
        {
            return new FilePathChecker();
        }

        protected override PathCheckerArgument GetPathCheckerArgument(string path)
        {
            return new FilePathCheckerArgument(path, PathDescription);
        }

        protected override string GetLastPath()
        {
            // The folder of the chosen file, not the file itself, becomes the last path.
            return System.IO.Path.GetDirectoryName(Path);
        }

        protected override bool IsValidDragDropPath(string dragDropPath)
        {
            return File.Exists(dragDropPath);
        }
    }
}
