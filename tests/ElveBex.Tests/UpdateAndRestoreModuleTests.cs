/*
 * Checks that adding a parameter to LICHT_AUTO in trace 1 and then exporting FSW_PSW.MAN or
 * pressing Ctrl+U rewrites the module and its keyword list, and that Restore Module Backup puts
 * both back. Both tests start from AddParameterToTrace. Parameters reads the keywords under a
 * function node so that the tree can be compared after the module is read again. The export test
 * rereads the module by reloading the chassis list. The restore test snapshots the files' bytes
 * before the update and compares them after the restore.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElveBex.Components.Custom;
using ElveBex.Components.PathTextBox;
using ElveBex.Components.TraceEditor;
using ElveBex.Panels;
using ElveBex.Tests.Helpers;
using static ElveBex.Tests.Helpers.ModulesAndTracesPanel;
using Xunit;

namespace ElveBex.Tests
{
    public class UpdateAndRestoreModuleTests
    {
        /// <summary>
        /// Export FSW_PSW.MAN with a new parameter in trace 1 first updates the module and its
        /// keyword list, then writes the export; the files read back with the new parameter.
        /// </summary>
        [Fact]
        public void ExportWithANewParameterUpdatesTheModule()
        {
            WithPanel(false, (main, panel, folder) =>
            {
                // The added parameter is left selected, so checking it here puts it into the
                // export.
                var tree = AddParameterToTrace(panel, folder);
                tree.SelectedNode.Checked = true;
                var button = Menu(panel, "fswPswTrace1FunctionsMenuButton");
                // The popup is raised as opening the menu would raise it, before the item is
                // clicked.
                button.OnContextMenuPopup(new ContextMenuPopupEventArgs(button.ContextMenu));
                // Yes must be set before the click, so that the confirmation the export raises is
                // accepted.
                Ui.AnswerDialogs(true);
                button.OnContextMenuItemClick(new ContextMenuItemClickEventArgs("MenuItemFswPswTrace1FunctionsExportFswPswMan"));
                var manipulationFile = Path.Combine(folder.Path, "WORK", "FSW_PSW.MAN");
                // The export runs in the background: the file has to exist and hold data, and the
                // panel has to be enabled again, before anything is read.
                Ui.WaitFor(() => File.Exists(manipulationFile) && new FileInfo(manipulationFile).Length > 0 && panel.Enabled);

                // Reloading the chassis list and picking the module again reads the module from
                // disk, so the check below sees what the update wrote and not the tree left in
                // memory.
                Chassis(panel).OnDropDownContextMenuItemClick(new ContextMenuItemClickEventArgs("MenuItemChassisListReload"));
                PickModule(panel, null);
                Assert.Equal("aktiv nicht_aktiv new_parameter1", Parameters(tree, "LICHT_AUTO"));
                Assert.Contains("\tnew_parameter1\n", File.ReadAllText(manipulationFile));
                Ui.AnswerDialogs(true);
                // The window is closed here, with Yes answering any prompt on closing, and null is
                // returned in place of main.
                main.Close();
                return null;
            });
        }

        /// <summary>
        /// Restore Module Backup after Ctrl+U puts the module and its keyword list back byte for
        /// byte and reads the module again.
        /// </summary>
        [Fact]
        public void RestoreAfterAnUpdatePutsTheFilesBack()
        {
            WithPanel(false, (main, panel, folder) =>
            {
                var files = new[] { "DATEN/CH/MOD.C01", "DATEN/CH/SWTPSW01.DAT" }.Select(folder.File).ToArray();
                // These bytes are compared with the files after the restore.
                var originals = files.Select(File.ReadAllBytes).ToArray();
                var tree = AddParameterToTrace(panel, folder);
                Ui.AnswerDialogs(true);
                panel.ShortcutKey(tree, new KeyEventArgs(Keys.Control | Keys.U));
                Ui.WaitFor(() => File.Exists(files[0] + ".elvebex_backup") && panel.Enabled);
                // The module has to differ after the update; otherwise the final byte comparison
                // would pass without testing the restore.
                Assert.NotEqual(originals[0], File.ReadAllBytes(files[0]));

                var button = Menu(panel, "moduleFunctionsMenuButton");
                button.OnContextMenuPopup(new ContextMenuPopupEventArgs(button.ContextMenu));
                Assert.Contains(button.ContextMenu.MenuItems.Cast<MenuItem>(), item => item.Name == "MenuItemModuleFunctionsRestoreModule" && item.Enabled);
                Ui.AnswerDialogs(true);
                button.OnContextMenuItemClick(new ContextMenuItemClickEventArgs("MenuItemModuleFunctionsRestoreModule"));
                Ui.WaitFor(() => Parameters(tree, "LICHT_AUTO") == "aktiv nicht_aktiv");

                Assert.Equal(originals, files.Select(File.ReadAllBytes).ToArray());
                Assert.Empty(Directory.GetFiles(Path.GetDirectoryName(files[0]), "*.elvebex_backup"));
                return main;
            });
        }

        /// <summary>
        /// Loads the FSW/PSW trace as trace 1 and adds a new parameter to LICHT_AUTO in the trace
        /// editor.
        /// </summary>
        private static TraceTreeView AddParameterToTrace(ModulesAndTraces panel, TestFolder folder)
        {
            var tree = LoadTrace(panel, folder.WriteText("FSW_PSW.TRC", DataFolder.FswPswTrace));
            tree.SelectedNode = (TraceTreeNode)tree.Nodes.Cast<TreeNode>().Single(node => node.Text.StartsWith("LICHT_AUTO"));
            tree.ContextMenu.OnContextMenuItemClick(new ContextMenuItemClickEventArgs("MenuItemAddFswPswParameter"));
            return tree;
        }

        private static string Parameters(TraceTreeView tree, string function)
        {
            // Matches function nodes by prefix and joins the Keyword of every child, for example
            // "aktiv nicht_aktiv new_parameter1". A child that is not a ListItem throws on the
            // cast.
            return string.Join(" ", tree.Nodes.Cast<TreeNode>().Where(node => node.Text.StartsWith(function)).SelectMany(node => node.Nodes.Cast<Classes.Functions.ListItem>()).Select(parameter => parameter.Keyword));
        }
    }
}
