/*
 * A menu item captioned "-", which WinForms shows as a separator.
 */
using System.Windows.Forms;

namespace ElveBex.Components.Custom
{
    public class ContextMenuSeparator : MenuItem
    {
        public ContextMenuSeparator()
            : base("-")
        {
        }
    }
}
