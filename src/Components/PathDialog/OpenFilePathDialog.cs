using System.Windows.Forms;

namespace ElveBex.Components.PathDialog
{
    /// <summary>
    /// Dialog for an existing file.
    /// </summary>
    public class OpenFilePathDialog : PathDialogBase
    {
        protected override FileDialog CreateFileDialog()
        {
            return new OpenFileDialog();
        }
    }
}
