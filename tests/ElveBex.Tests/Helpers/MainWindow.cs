using System.Linq;
using System.Windows.Forms;
using ElveBex.Forms;

namespace ElveBex.Tests.Helpers
{
    /// <summary>
    /// Starts the program's main window the way Program.Main does, behind its checks. Call on the
    /// Ui thread.
    /// </summary>
    public static class MainWindow
    {
        public static Main Start(params string[] args)
        {
            var main = Program.Start(args);
            main.Show();
            Ui.Pump();
            return main;
        }

        public static T Find<T>(this Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// The log's lines, oldest first.
        /// </summary>
        public static string[] Log(this Main main)
        {
            return main.Find<ListView>("log").Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();
        }
    }
}
