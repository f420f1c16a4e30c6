using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElveBex.Components.Custom;
using ElveBex.Components.Find.Enumerations;
using ElveBex.Components.PathTextBox;
using ElveBex.Components.TraceEditor;
using ElveBex.Panels;
using ElveBex.Tests.Helpers;
using static ElveBex.Tests.Helpers.ModulesAndTracesPanel;
using Xunit;

namespace ElveBex.Tests
{
    public class FindAndFilterTests
    {
        /// <summary>
        /// MOD.C01 with LICHT_AUTO alone; MOD2.C01 keeps both functions.
        /// </summary>
        private static readonly string LichtAutoOnly = DataFolder.ModuleRecords.Remove(DataFolder.ModuleRecords.IndexOf("PARZUWEISUNG_FSW : {} 00000011"));

        /// <summary>
        /// Ctrl+F opens the find dialog beside the main window: Find Next selects the next match, F3
        /// on a search that finds nothing tells so, Ctrl+F3 hides the functions that do not match
        /// and Esc closes the dialog and shows them again. The dialog lets the main window close and
        /// closes with it, and its entries come back at the next start.
        /// </summary>
        [Fact]
        public void FindInTheTraceTree()
        {
            WithPanel(true, (main, panel, folder) =>
            {
                var tree = LoadTrace(panel, folder.WriteText("FSW_PSW.TRC", DataFolder.FswPswTrace));
                var find = panel.TraceEditorFind;
                main.Left = 0;
                panel.ShortcutKey(tree, new KeyEventArgs(Keys.Control | Keys.F));
                Assert.True(find.Visible && !find.Modal);
                Assert.Equal(main.Right, find.Left);

                find.FindKeywordLookInParameters = true;
                find.FindKeywordText = "wert";
                find.Find<Button>("findNextButton").PerformClick();
                Assert.Equal("wert_01", tree.SelectedNode.Text);
                find.FindKeywordText = "XYZ";
                Ui.AnswerDialogs(true);
                Press(find.Find<ComboBox>("keywordDropDown"), Keys.F3);
                Assert.Equal("wert_01", tree.SelectedNode.Text);

                find.FindKeywordText = "licht";
                Press(find.Find<ComboBox>("keywordDropDown"), Keys.Control | Keys.F3);
                Assert.Equal(new[] { "LICHT_AUTO" }, Shown(tree));
                panel.ShortcutKey(tree, new KeyEventArgs(Keys.Escape));
                Assert.False(find.Visible);
                Assert.Equal(3, Shown(tree).Length);

                panel.ShortcutKey(tree, new KeyEventArgs(Keys.Control | Keys.F));
                // Windows asks an owned form first when its owner closes (Mono does not).
                var ownerClosing = new FormClosingEventArgs(CloseReason.FormOwnerClosing, false);
                typeof(Form).GetMethod("OnFormClosing", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(find, new object[] { ownerClosing });
                Assert.False(ownerClosing.Cancel);
                main.Close();
                Assert.True(find.IsDisposed);

                main = MainWindow.Start();
                Assert.Equal(string.Join(Environment.NewLine, "licht", "XYZ", "wert"), main.Find<ModulesAndTraces>("modulesAndTraces").TraceEditorFind.FindKeywordLast);
                return main;
            });
        }

        /// <summary>
        /// An older remembered entry, typed again, is found by Find Next and moves to the top.
        /// </summary>
        [Fact]
        public void FindNextFindsAnOlderRememberedEntry()
        {
            WithPanel(false, (main, panel, folder) =>
            {
                var tree = LoadTrace(panel, folder.WriteText("FSW_PSW.TRC", DataFolder.FswPswTrace));
                var find = panel.TraceEditorFind;
                panel.ShortcutKey(tree, new KeyEventArgs(Keys.Control | Keys.F));
                foreach (var text in new[] { "HUPE_TON", "LICHT_AUTO", "HUPE_TON" })
                {
                    find.FindKeywordText = text;
                    find.Find<Button>("findNextButton").PerformClick();
                    Assert.Equal(text, tree.SelectedNode.Text);
                }

                Assert.Equal("HUPE_TON" + Environment.NewLine + "LICHT_AUTO", find.FindKeywordLast);
                return main;
            });
        }

        /// <summary>
        /// Data, address and order option are found and filtered in the trace as keywords are.
        /// </summary>
        [Theory]
        [InlineData(FindTargets.Data, "dataDropDown", "12 34", "wert_01", "HUPE_TON")]
        [InlineData(FindTargets.Address, "addressDropDown", "11", "HUPE_TON", "HUPE_TON")]
        [InlineData(FindTargets.OrderOption, "orderOptionDropDown", "option_licht", "aktiv", "LICHT_AUTO")]
        public void FindByDataAddressAndOrderOption(FindTargets target, string dropDown, string text, string selected, string shown)
        {
            WithPanel(true, (main, panel, folder) =>
            {
                var tree = LoadTrace(panel, folder.WriteText("FSW_PSW.TRC", DataFolder.FswPswTrace));
                var find = panel.TraceEditorFind;
                panel.ShortcutKey(tree, new KeyEventArgs(Keys.Control | Keys.F));
                find.FindTarget = target;
                find.Find<ComboBox>(dropDown).Text = text;
                panel.ShortcutKey(tree, new KeyEventArgs(Keys.F3));
                Assert.Equal(selected, tree.SelectedNode.Text);

                find.Find<Button>("filterButton").PerformClick();
                Assert.Equal(new[] { shown }, Shown(tree));
                return main;
            });
        }

        /// <summary>
        /// Ctrl+Shift+F keeps the modules that hold the keyword of the find dialog, and the picked
        /// one stays; when no module holds it, NoModulesFoundByKeyword tells so.
        /// </summary>
        [Fact]
        public void FilterModuleListByKeyword()
        {
            WithPanel(true, (main, panel, folder) =>
            {
                DataFolder.Write(folder, LichtAutoOnly);
                var tree = PickModule(panel, "MOD2.C01");
                panel.ShortcutKey(tree, new KeyEventArgs(Keys.Control | Keys.F));
                panel.TraceEditorFind.FindKeywordText = "XYZ";
                Ui.AnswerDialogs(true, true, false);
                panel.ShortcutKey(tree, new KeyEventArgs(Keys.Control | Keys.Shift | Keys.F));
                Assert.False(Modules(panel).IsSetFilter);

                panel.TraceEditorFind.FindKeywordText = "hupe";
                Ui.AnswerDialogs(true);
                panel.ShortcutKey(tree, new KeyEventArgs(Keys.Control | Keys.Shift | Keys.F));
                Assert.Equal("Module (filtered 1 of 2) MOD2.C01 MOD2.C01", ModuleList(panel));
                return main;
            });
        }

        /// <summary>
        /// Ctrl+Shift+T keeps the modules that the loaded trace fits, the best match first and
        /// picked, and reads the trace into it.
        /// </summary>
        [Fact]
        public void FilterModuleListByTraceFile()
        {
            WithPanel(true, (main, panel, folder) =>
            {
                DataFolder.Write(folder, LichtAutoOnly);
                var tree = LoadTrace(panel, folder.WriteText("FSW_PSW.TRC", "LICHT_AUTO\n  aktiv\n"), "MOD2.C01");
                panel.ShortcutKey(tree, new KeyEventArgs(Keys.Control | Keys.Shift | Keys.T));
                Ui.WaitFor(() => tree.Mode == TraceTreeViewModes.FswPsw && tree.Nodes.Count == 2);

                Assert.Equal("Module (filtered 2 of 2) MOD.C01  (100.0%) MOD2.C01  (50.0%) MOD.C01", ModuleList(panel));
                return main;
            });
        }

        /// <summary>
        /// Ctrl+Shift+R and the Clear Modules Filter items of the filter menu and the module list
        /// show every module again and keep the picked one.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("MenuItemFilterModuleListClearFilter")]
        [InlineData("MenuItemModuleListClearFilter")]
        public void ClearModulesFilter(string menuItem)
        {
            WithPanel(true, (main, panel, folder) =>
            {
                var tree = PickModule(panel, null);
                panel.ShortcutKey(tree, new KeyEventArgs(Keys.Control | Keys.F));
                panel.TraceEditorFind.FindKeywordText = "hupe";
                Ui.AnswerDialogs(true);
                panel.ShortcutKey(tree, new KeyEventArgs(Keys.Control | Keys.Shift | Keys.F));
                Assert.True(Modules(panel).IsSetFilter);

                if (menuItem == null)
                    panel.ShortcutKey(tree, new KeyEventArgs(Keys.Control | Keys.Shift | Keys.R));
                else if (menuItem.StartsWith("MenuItemFilter"))
                    Menu(panel, "filterModuleListMenuButton").OnContextMenuItemClick(new ContextMenuItemClickEventArgs(menuItem));
                else
                    Modules(panel).OnDropDownContextMenuItemClick(new ContextMenuItemClickEventArgs(menuItem));

                Assert.Equal("Module MOD.C01 MOD2.C01 MOD.C01", ModuleList(panel));
                return main;
            });
        }

        private static string[] Shown(TraceTreeView tree)
        {
            return tree.Nodes.Cast<TraceTreeNode>().Where(node => !node.Hidden).Select(node => node.Text).ToArray();
        }

        /// <summary>
        /// The module list's caption, its entries and the picked module.
        /// </summary>
        private static string ModuleList(ModulesAndTraces panel)
        {
            return string.Join(" ", new[] { Modules(panel).Find<Label>("label").Text }.Concat(Modules(panel).List.Cast<object>().Select(item => item.ToString())).Concat(new[] { Modules(panel).ListItem?.Name }));
        }
    }
}
