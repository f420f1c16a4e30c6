/*
 * Specialises the path text box for existing folders. It browses with a folder browser dialog,
 * checks the text with a folder path checker, remembers the folder itself as the last path and
 * accepts only existing folders by drag and drop.
 */
using System.IO;
using System.Windows.Forms;
using ElveBex.Classes.PathCheckers;

namespace ElveBex.Components.PathTextBox
{
    /// <summary>
    /// Path box for an existing folder, browsed with a folder dialog.
    /// </summary>
    public class OpenFolderPathTextBox : PathTextBoxBase
    {
        protected override string ShowPathDialog(string filename)
        {
            using (var dialog = new FolderBrowserDialog())
            {
                dialog.Description = PathDialogTitle;
                // NewPath is preselected only when it names an existing folder. Otherwise LastPath
                // is used, or an empty string when LastPath is null.
                dialog.SelectedPath = !string.IsNullOrEmpty(NewPath) && Directory.Exists(NewPath) ? NewPath : LastPath ?? string.Empty;

                return dialog.ShowDialog(FindForm()) == DialogResult.OK ? dialog.SelectedPath : null;
            }
        }

        protected override PathChecker GetPathChecker()
        {
            return new FolderPathChecker();
        }

        protected override PathCheckerArgument GetPathCheckerArgument(string path)
        {
            return new FolderPathCheckerArgument(path, PathDescription);
        }

        protected override string GetLastPath()
        {
            // Unlike the file box, the folder itself is remembered rather than its parent.
            return Path;
        }

        protected override bool IsValidDragDropPath(string dragDropPath)
        {
            return Directory.Exists(dragDropPath);
        }
    }
}
