using System.Drawing;
using ElveBex.Classes;

namespace ElveBex.Forms
{
    /// <summary>
    /// A dialog of the main window: it takes the main window's font.
    /// </summary>
    public class DialogFormBase : FormBase
    {
        /// <summary>
        /// The message box font, at 8.25 points when font scaling is turned off (/nofontscaling).
        /// </summary>
        public static Font MessageBoxFont => new Font(SystemFonts.MessageBoxFont.FontFamily,
            NoFontScaling ? Constants.NoFontScalingFontSize : SystemFonts.MessageBoxFont.Size);

        /// <summary>
        /// Called after InitializeComponent. Every dialog floats on its own (docking: false), placed
        /// by its caller.
        /// </summary>
        protected void InitializeDialog(bool docking)
        {
            Font = MessageBoxFont;
        }
    }
}
