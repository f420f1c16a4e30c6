using System.ComponentModel;
using System.Windows.Forms;

namespace ElveBex.Components.PathDialog
{
    /// <summary>
    /// Dialog for a file to save; a name without extension gets PathDialogDefaultExtension.
    /// </summary>
    public class SaveFilePathDialog : PathDialogBase
    {
        [Category("Path")]
        [DefaultValue("")]
        [Browsable(true)]
        [Description(@"Gets or sets the extension added to a file name without one.")]
        public string PathDialogDefaultExtension { get; set; }

        protected override FileDialog CreateFileDialog()
        {
            return new SaveFileDialog { DefaultExt = PathDialogDefaultExtension };
        }
    }
}
