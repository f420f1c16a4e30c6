using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElveBex.Classes;
using ElveBex.Components.Custom;
using ElveBex.Components.Find.Enumerations;
using ElveBex.Components.ListDropDown;
using ElveBex.Components.PathTextBox;
using ElveBex.Components.TraceEditor;
using ElveBex.Forms;
using ElveBex.Panels;
using ElveBex.Tests.Helpers;
using static ElveBex.Tests.Helpers.ModulesAndTracesPanel;
using Xunit;

namespace ElveBex.Tests
{
    public class ModulesAndTracesTests
    {
        /// <summary>
        /// The chassis list fills from the DATEN folder chosen in Options; at the next start the last
        /// chassis is picked again, and the panel's settings and its window size come back.
        /// </summary>
        [Fact]
        public void ChassisListFillsAndTheLastChassisAndSettingsComeBack()
        {
            WithPanel(false, (main, panel, folder) =>
            {
                Assert.Equal(new[] { "CH" }, Chassis(panel).List.Cast<object>().Select(item => item.ToString()));
                PickModule(panel, null);
                Menu(panel, "moduleFunctionsMenuButton").OnContextMenuItemClick(new ContextMenuItemClickEventArgs("MenuItemModuleFunctionsIncludeEcuTranslations"));
                panel.NumeralSystem = NumeralSystems.Binary;
                panel.TraceEditorFind.FindKeywordMatch = FindKeywordMatches.Exact;
                main.Size += new Size(40, 30);
                var size = main.Size;
                main.Close();

                main = MainWindow.Start();
                main.Find<TabControl>("headerTabControl").SelectedTab = main.Find<TabPage>("modulesAndTracesTabPage");
                panel = main.Find<ModulesAndTraces>("modulesAndTraces");
                Ui.WaitFor(() => Modules(panel).IsSetList);
                Assert.Equal("CH", Chassis(panel).ListItem.Name);
                Assert.False(panel.ModuleFunctionsExportTranslations);
                Assert.Equal(NumeralSystems.Binary, panel.NumeralSystem);
                Assert.Equal(FindKeywordMatches.Exact, panel.TraceEditorFind.FindKeywordMatch);
                Assert.Equal(size, main.Size);
                return main;
            });
        }

        /// <summary>
        /// The window grows on this tab alone and keeps its size there; full screen hides the
        /// header, the tabs and the log.
        /// </summary>
        [Fact]
        public void WindowGrowsOnThisTabAloneAndGoesFullScreen()
        {
            WithPanel(false, (main, panel, folder) =>
            {
                var tabs = main.Find<TabControl>("headerTabControl");
                var fitted = main.MinimumSize;
                main.Size = fitted + new Size(50, 20);
                tabs.SelectedTab = main.Find<TabPage>("optionsTabPage");
                Assert.Equal(new[] { fitted, fitted, fitted }, new[] { main.Size, main.MinimumSize, main.MaximumSize });
                tabs.SelectedTab = main.Find<TabPage>("modulesAndTracesTabPage");
                Assert.Equal(fitted + new Size(50, 20), main.Size);

                var fullscreenButton = panel.Find<Button>("fullscreenButton");
                fullscreenButton.PerformClick();
                Assert.False(tabs.Visible || main.Find<Components.Log.Log>("log").Visible || main.Find<Control>("headerLabel").Visible);
                Assert.Same(main, panel.Parent);
                fullscreenButton.PerformClick();
                Assert.True(tabs.Visible && main.Find<Components.Log.Log>("log").Visible);
                Assert.Same(tabs.SelectedTab, panel.Parent);
                return main;
            });
        }

        /// <summary>
        /// A picked module shows its functions in the tree, translated and with order options; the
        /// details panel shows the selected parameter, its valid data not as invalid.
        /// </summary>
        [Fact]
        public void PickedModuleShowsItsFunctionsWithTranslationsAndOrderOptions()
        {
            var translations = Path.Combine(Path.GetDirectoryName(typeof(Main).Assembly.Location), Constants.TranslationFile);
            File.WriteAllText(translations, "LICHT_AUTO;Automatic light\n");
            try
            {
                WithPanel(false, (main, panel, folder) =>
                {
                    var tree = PickModule(panel, null);
                    var function = tree.Nodes.Cast<TreeNode>().Single(node => node.Text.StartsWith("LICHT_AUTO"));
                    tree.SelectedNode = (TraceTreeNode)function.Nodes[0];

                    Assert.Equal("LICHT_AUTO  -  AUTOMATIC LIGHT", function.Text);
                    Assert.Equal(new[] { "aktiv", "OPTION_LICHT", "01" }, new[] { "parameterTextBox", "optionsTextBox", "dataTextBox" }.Select(name => panel.Find<TraceDetailsTextBox>(name).Text));
                    Assert.NotEqual(Constants.FunctionParameterInvalid, panel.Find<TraceDetailsTextBox>("dataTextBox").ForeColor);
                    return main;
                });
            }
            finally
            {
                File.Delete(translations);
            }
        }

        /// <summary>
        /// Export and Export Sorted by Keyword write the module functions to the text file chosen in
        /// the save dialog, with translations, control unit data and order options as set.
        /// </summary>
        [Theory]
        [InlineData("MenuItemModuleFunctionsExport", @"LICHT_AUTO +00000010 \(01\) +01 ")]
        [InlineData("MenuItemModuleFunctionsExportSortedByKeyword", @"HUPE_TON\s+wert_01\s+LICHT_AUTO\s+aktiv +OPTION_LICHT")]
        public void ExportWritesTheModuleFunctions(string menuItem, string expected)
        {
            WithPanel(false, (main, panel, folder) =>
            {
                PickModule(panel, null);
                var button = Menu(panel, "moduleFunctionsMenuButton");
                if (menuItem != "MenuItemModuleFunctionsExport")
                    button.OnContextMenuItemClick(new ContextMenuItemClickEventArgs("MenuItemModuleFunctionsIncludeEcuData"));
                button.OnContextMenuPopup(new ContextMenuPopupEventArgs(button.ContextMenu));
                Assert.Contains(button.ContextMenu.MenuItems.Cast<MenuItem>(), item => item.Name == menuItem);

                panel.TextExportFolderPath = folder.Path;
                Ui.AnswerDialogs(true);
                button.OnContextMenuItemClick(new ContextMenuItemClickEventArgs(menuItem));
                var path = Path.Combine(folder.Path, "CH-MOD.C01-ModuleFunctions.txt");
                Ui.WaitFor(() => File.Exists(path) && panel.Enabled);

                Assert.Matches(expected, File.ReadAllText(path));
                return main;
            });
        }

        /// <summary>
        /// Copy Name puts the picked name on the clipboard; Paste Name picks the first entry that
        /// starts with the clipboard's text.
        /// </summary>
        [Fact]
        public void ChassisAndModuleNamesAreCopiedAndPasted()
        {
            WithPanel(true, (main, panel, folder) =>
            {
                Clipboard.SetText("ch");
                Chassis(panel).OnDropDownContextMenuItemClick(new ContextMenuItemClickEventArgs("MenuItemChassisListPasteName"));
                Ui.WaitFor(() => Modules(panel).IsSetList && !Modules(panel).ReadOnly);
                Clipboard.SetText("mod2");
                Modules(panel).OnDropDownContextMenuItemClick(new ContextMenuItemClickEventArgs("MenuItemModuleListPasteName"));
                Assert.Equal("MOD2.C01", Modules(panel).ListItem.Name);

                Chassis(panel).OnDropDownContextMenuItemClick(new ContextMenuItemClickEventArgs("MenuItemChassisListCopyName"));
                Assert.Equal("CH", Clipboard.GetText());
                Modules(panel).OnDropDownContextMenuItemClick(new ContextMenuItemClickEventArgs("MenuItemModuleListCopyName"));
                Assert.Equal("MOD2.C01", Clipboard.GetText());
                return main;
            });
        }

        /// <summary>
        /// A double click on the chassis or module caption reads every module in turn; at the end
        /// the tree shows the last one.
        /// </summary>
        [Theory]
        [InlineData("chassisListDropDown", "Loaded chassis \"CH\" with 2 modules. ")]
        [InlineData("moduleListDropDown", "")]
        public void DoubleClickCyclesThroughTheModules(string dropDown, string logged)
        {
            WithPanel(true, (main, panel, folder) =>
            {
                var tree = PickModule(panel, "MOD2.C01");
                var log = main.Log().Length;
                typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(panel.Find<ListDropDownBase>(dropDown), new object[] { new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0) });
                Ui.WaitFor(() => tree.Nodes.Count == 0);
                Ui.WaitFor(() => tree.Nodes.Count > 0);

                Assert.Equal(logged + "Loaded module \"MOD.C01\" with 2 functions. Loaded module \"MOD2.C01\" with 2 functions.", string.Join(" ", main.Log().Skip(log)));
                Assert.Equal("MOD2.C01", Modules(panel).ListItem.Name);
                return main;
            });
        }

        /// <summary>
        /// On close a FSW_PSW.MAN that is not empty is emptied when the question is answered so.
        /// </summary>
        [Theory]
        [InlineData(true, 0)]
        [InlineData(false, 5)]
        public void ClosingEmptiesTheManipulationFileWhenAsked(bool answer, int length)
        {
            WithPanel(false, (main, panel, folder) =>
            {
                var manipulationFile = folder.WriteText("WORK/FSW_PSW.MAN", "NEBEL");
                Ui.AnswerDialogs(answer);
                main.Close();

                Assert.Equal(length, new FileInfo(manipulationFile).Length);
                return null;
            });
        }
    }
}
