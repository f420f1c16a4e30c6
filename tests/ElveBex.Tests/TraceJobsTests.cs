using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElveBex.Classes;
using ElveBex.Classes.Functions;
using ElveBex.Classes.Modules;
using ElveBex.Components.Custom;
using ElveBex.Components.PathTextBox;
using ElveBex.Components.TraceEditor;
using ElveBex.Panels;
using ElveBex.Tests.Helpers;
using static ElveBex.Tests.Helpers.ModulesAndTracesPanel;
using Xunit;
using Data = ElveBex.Classes.TraceFunctions.Helpers.Data;

namespace ElveBex.Tests
{
    public class TraceJobsTests
    {
        /// <summary>
        /// What DataFolder's traces set: the checked functions, each with its checked data.
        /// </summary>
        private const string Traced = "LICHT_AUTO 01 HUPE_TON 12,34";

        private static OpenFilePathTextBox TraceBox(ModulesAndTraces panel, int trace) => panel.Find<OpenFilePathTextBox>("traceFile" + trace + "OpenFilePathTextBox");

        private static TreeNode Node(TraceTreeView tree, string keyword) => ((TreeView)tree).Nodes.Cast<TreeNode>().Single(node => node.Text.StartsWith(keyword));

        /// <summary>
        /// The checked functions of the tree, each with the data (or, without data, the name) of its
        /// checked parameters.
        /// </summary>
        private static string Checked(TraceTreeView tree)
        {
            return string.Join(" ", ((TreeView)tree).Nodes.Cast<TreeNode>().Where(node => node.Checked).SelectMany(node => new[] { node.Text }
                .Concat(node.Nodes.Cast<ParameterListItem>().Where(parameter => parameter.Checked)
                    .Select(parameter => parameter.Data?.Length > 0 ? Data.ToString(parameter.Data, NumeralSystems.Hexadecimal) : parameter.Text))));
        }

        /// <summary>
        /// Opens the menu as its button does and clicks the named item (an entry of a list item as
        /// "Name_index"), which must be offered and enabled.
        /// </summary>
        private static void Choose(System.Windows.Forms.ContextMenu menu, string item)
        {
            menu.GetType().GetMethod("OnPopup", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(menu, new object[] { EventArgs.Empty });
            var menuItem = menu.MenuItems.Cast<MenuItem>().SelectMany(found => found.MenuItems.Cast<MenuItem>().Prepend(found)).Single(found => found.Name == item);
            Assert.True(menuItem.Enabled, item);
            menuItem.PerformClick();
            menu.GetType().GetMethod("OnCollapse", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(menu, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Waits until the log tells of the trace file loaded or refused after the given line.
        /// </summary>
        private static string WaitForTraceLog(Forms.Main main, int line)
        {
            Ui.WaitFor(() => main.Log().Skip(line).Any(text => text.Contains("trace file") || text.StartsWith("An error occurred while reading")));
            Ui.Pump();
            return main.Log().Skip(line).First(text => text.Contains("trace file") || text.StartsWith("An error occurred while reading"));
        }

        /// <summary>
        /// Adds custom nettodata to HUPE_TON, types its data into the details panel and checks it
        /// there (Ctrl+Space).
        /// </summary>
        private static void AddCustomNettodata(ModulesAndTraces panel, TraceTreeView tree, string data)
        {
            tree.SelectedNode = (TraceTreeNode)Node(tree, "HUPE_TON");
            Choose(tree.ContextMenu, "MenuItemAddNettodataParameter");
            var dataTextBox = panel.Find<TraceDetailsTextBox>("dataTextBox");
            dataTextBox.Text = data;
            Press(dataTextBox, Keys.Control | Keys.Space);
        }

        /// <summary>
        /// A click on the node's check box, as the user gives it.
        /// </summary>
        private static void Tick(TraceTreeView tree, TreeNode node)
        {
            var cancel = new TreeViewCancelEventArgs(node, false, TreeViewAction.ByMouse);
            typeof(TreeView).GetMethod("OnBeforeCheck", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { cancel });
            Assert.False(cancel.Cancel);
            node.Checked = !node.Checked;
            typeof(TreeView).GetMethod("OnAfterCheck", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { new TreeViewEventArgs(node, TreeViewAction.ByMouse) });
        }

        /// <summary>
        /// Waits a while for the value to become the expected one, then compares them.
        /// </summary>
        private static void AssertSoon<T>(T expected, Func<T> actual)
        {
            try { Ui.WaitFor(() => Equals(expected, actual()), 5000); } catch (TimeoutException) { }
            Ui.Pump();
            Assert.Equal(expected, actual());
        }

        /// <summary>
        /// Trace 1 loads from a typed path, the Browse dialog (menu and Ctrl+O), a dropped file, the
        /// work folder (menu, Ctrl+L, Ctrl+Shift+L; WORKING_DIR of COAPI.INI where asked), the
        /// recent list and Reload; the tree shows what it sets.
        /// </summary>
        [Theory]
        [InlineData("typed", Keys.None)]
        [InlineData("MenuItemTrace1FilePathBrowse", Keys.None)]
        [InlineData("MenuItemTrace1FilePathBrowse", Keys.Control | Keys.O)]
        [InlineData("dropped", Keys.None)]
        [InlineData("MenuItemTrace1FilePathLoadFswPswTrc", Keys.None)]
        [InlineData("MenuItemTrace1FilePathLoadFswPswTrc", Keys.Control | Keys.L)]
        [InlineData("MenuItemTrace1FilePathLoadNettodatTrc", Keys.None)]
        [InlineData("MenuItemTrace1FilePathLoadNettodatTrc", Keys.Control | Keys.Shift | Keys.L)]
        [InlineData("ini", Keys.None)]
        [InlineData("MenuItemTrace1FilePathLoadRecent_1", Keys.None)]
        [InlineData("MenuItemTrace1FilePathReload", Keys.None)]
        public void Trace1Loads(string way, Keys keys)
        {
            WithPanel(false, (main, panel, folder) =>
            {
                var tree = PickModule(panel, null);
                var box = TraceBox(panel, 1);
                var menu = box.ButtonContextMenu;
                var fswPsw = folder.WriteText("WORK/FSW_PSW.TRC", DataFolder.FswPswTrace);
                var nettodata = folder.WriteText("WORK/NETTODAT.TRC", DataFolder.NettodataTrace);
                var other = folder.WriteText("WORK/OTHER.TRC", "HUPE_TON\n  wert_01\n");
                if (way == "ini")
                {
                    folder.WriteText("CFGDAT/COAPI.INI", "[X]\nWORKING_DIR = ../WORK2\n");
                    File.Move(fswPsw, folder.File("WORK2/FSW_PSW.TRC"));
                    panel.ZendavoExpertWorkFolderPathFromIni = true;
                    main.Find<OpenFolderPathTextBox>("zendavoExpertDatenFolderPathOpenFolderPathTextBox").LoadPath(Path.Combine(folder.Path, "DATEN") + Path.DirectorySeparatorChar);
                    tree = PickModule(panel, null);
                }
                else if (way == "MenuItemTrace1FilePathLoadRecent_1" || way == "MenuItemTrace1FilePathReload")
                {
                    // The recent entry is the trace before OTHER.TRC; Reload reads OTHER.TRC anew.
                    if (way != "MenuItemTrace1FilePathReload")
                    {
                        box.CheckPath(fswPsw);
                        Ui.WaitFor(() => Checked(tree) == Traced);
                    }

                    box.CheckPath(other);
                    Ui.WaitFor(() => Checked(tree) == "HUPE_TON 12,34");
                    File.WriteAllText(other, DataFolder.FswPswTrace);
                }

                var log = main.Log().Length;
                var text = box.Find<TextBox>("textBox");
                if (way == "MenuItemTrace1FilePathBrowse")
                {
                    text.Text = nettodata;
                    Ui.AnswerDialogs(true);
                }

                if (way == "typed")
                {
                    text.Text = fswPsw;
                    Press(text, Keys.Enter);
                }
                else if (way == "dropped")
                    typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, new object[] { new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { nettodata }), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move) });
                else if (keys != Keys.None)
                    Press(main, keys);
                else
                    Choose(menu, way == "ini" ? "MenuItemTrace1FilePathLoadFswPswTrc" : way);

                Assert.StartsWith("Loaded trace file", WaitForTraceLog(main, log));
                Assert.Equal(Traced, Checked(tree));
                return main;
            });
        }

        /// <summary>
        /// The Strict options decide whether a trace with keywords or data that the module lacks is
        /// refused (told in the log, the tree falls back to the module) or loaded with the rest
        /// unresolved; a trace of neither kind is refused.
        /// </summary>
        [Theory]
        [InlineData("LICHT_AUTO\n  aktiv\nNEBEL\n  an\n", "strictNettodataTraceFileReadingCheckBox", "An error occurred while reading \"{0}\": Unresolved function keyword \"NEBEL\". Make sure chassis and module match those of the trace file.", "")]
        [InlineData("LICHT_AUTO\n  aktiv\nNEBEL\n  an\n", "strictFswPswTraceFileReadingCheckBox", "Loaded trace file \"X.TRC\" with 1 function, 1 unresolved function and 1 unresolved parameter.", "NEBEL an LICHT_AUTO 01")]
        [InlineData(DataFolder.NettodataTrace + "B 00000020,0001,FF\n", "strictFswPswTraceFileReadingCheckBox", "An error occurred while reading \"{0}\": Unresolved data in trace file. Make sure chassis and module match those of the trace file.", "")]
        [InlineData(DataFolder.NettodataTrace + "B 00000020,0001,FF\n", "strictNettodataTraceFileReadingCheckBox", "Loaded trace file \"X.TRC\" with 2 functions and 1 unresolved function.", Traced + " <UNGELÖST>  -  <UNRESOLVED> FF")]
        [InlineData("B 00000011,0002,12\n", "strictNettodataTraceFileReadingCheckBox", "An error occurred while reading \"{0}\": Invalid syntax. Not a valid nettodata trace file.", "")]
        public void StrictOptionsDecideWhatIsRefused(string trace, string lenient, string logged, string shown)
        {
            WithPanel(false, (main, panel, folder) =>
            {
                main.Find<CheckBox>(lenient).Checked = false;
                var tree = PickModule(panel, null);
                var log = main.Log().Length;
                var path = folder.WriteText("X.TRC", trace);
                TraceBox(panel, 1).CheckPath(path);

                Assert.Equal(string.Format(logged, path), WaitForTraceLog(main, log));
                Assert.Equal(shown == "", tree.Mode == TraceTreeViewModes.Module);
                Assert.Equal(shown, Checked(tree));
                return main;
            });
        }

        /// <summary>
        /// With AutoDetectChassisModule a trace named after another module picks that module and
        /// shows on it; without, the trace shows on the picked module.
        /// </summary>
        [Theory]
        [InlineData(true, "MOD2.C01")]
        [InlineData(false, "MOD.C01")]
        public void AutoDetectPicksTheModuleThatTheTraceNames(bool autoDetect, string module)
        {
            WithPanel(true, (main, panel, folder) =>
            {
                main.Find<CheckBox>("autoDetectChassisModuleCheckBox").Checked = autoDetect;
                var tree = PickModule(panel, null);
                TraceBox(panel, 1).CheckPath(folder.WriteText("WORK/MOD2.C01-TEST.TRC", DataFolder.FswPswTrace));

                AssertSoon(Traced, () => Checked(tree));
                Assert.Equal(module, Modules(panel).ListItem.Name);
                return main;
            });
        }

        /// <summary>
        /// Clear (menu, Ctrl+Shift+X) puts the module's functions back in the tree and Ctrl+L loads
        /// FSW_PSW.TRC; with a parameter added, the shortcuts first ask (ConfirmClearTraceFile,
        /// ConfirmLoadTraceFile), and No keeps the trace.
        /// </summary>
        [Theory]
        [InlineData(Keys.None, true, null, "")]
        [InlineData(Keys.Control | Keys.Shift | Keys.X, false, null, "")]
        [InlineData(Keys.Control | Keys.Shift | Keys.X, true, true, "")]
        [InlineData(Keys.Control | Keys.Shift | Keys.X, true, false, "HUPE_TON 12,34")]
        [InlineData(Keys.Control | Keys.L, true, true, Traced)]
        [InlineData(Keys.Control | Keys.L, true, false, "HUPE_TON 12,34")]
        public void ClearAndLoadAskWhenAParameterIsAdded(Keys keys, bool added, bool? answer, string shown)
        {
            WithPanel(false, (main, panel, folder) =>
            {
                folder.WriteText("WORK/FSW_PSW.TRC", DataFolder.FswPswTrace);
                var tree = LoadTrace(panel, folder.WriteText("WORK/OTHER.TRC", "HUPE_TON\n  wert_01\n"));
                if (added)
                {
                    tree.SelectedNode = (TraceTreeNode)Node(tree, "LICHT_AUTO");
                    Press(main, Keys.Control | Keys.N);
                }

                if (answer != null)
                    Ui.AnswerDialogs(answer.Value);
                if (keys == Keys.None)
                    Choose(TraceBox(panel, 1).ButtonContextMenu, "MenuItemTrace1FilePathClear");
                else
                    Press(main, keys);

                AssertSoon(shown, () => Checked(tree));
                Assert.Equal(shown == "", tree.Mode == TraceTreeViewModes.Module);
                return main;
            });
        }

        /// <summary>
        /// A module that can't be read leaves both trace boxes locked.
        /// </summary>
        [Fact]
        public void AModuleThatFailsLocksBothTraceBoxes()
        {
            WithPanel(true, (main, panel, folder) =>
            {
                File.WriteAllText(folder.File("DATEN/CH/MOD2.C01"), "NEBEL");
                Chassis(panel).ListItem = Chassis(panel).GetListItem("CH") as Classes.Chassis.ChassisListItem;
                Ui.WaitFor(() => Modules(panel).IsSetList && !Modules(panel).ReadOnly);
                Modules(panel).ListItem = Modules(panel).GetListItem("MOD2.C01") as ModuleListItem;
                Ui.WaitFor(() => main.Log().Last().Contains("MOD2.C01"));

                Assert.Equal(new[] { true, true }, new[] { TraceBox(panel, 1).ReadOnly, TraceBox(panel, 2).ReadOnly });
                return main;
            });
        }

        /// <summary>
        /// The details panel shows the selected parameter's data in the numeral system that the
        /// button (click, menu) or Ctrl+B / Ctrl+Shift+B switches to.
        /// </summary>
        [Theory]
        [InlineData(null, Keys.None, "18,52")]
        [InlineData("MenuItemNumericModeBinary", Keys.None, "00010010,00110100")]
        [InlineData(null, Keys.Control | Keys.B, "18,52")]
        [InlineData(null, Keys.Control | Keys.Shift | Keys.B, "00010010,00110100")]
        public void NumeralSystemSwitchShowsTheData(string menuItem, Keys keys, string shown)
        {
            WithPanel(false, (main, panel, folder) =>
            {
                var tree = LoadTrace(panel, folder.WriteText("X.TRC", DataFolder.FswPswTrace));
                tree.SelectedNode = (TraceTreeNode)Node(tree, "HUPE_TON").Nodes[0];
                var button = panel.Find<MenuButton>("numericModeButton");
                if (menuItem != null)
                    Choose(button.ContextMenu, menuItem);
                else if (keys != Keys.None)
                    Press(main, keys);
                else
                    button.PerformClick();

                Assert.Equal(shown, panel.Find<TraceDetailsTextBox>("dataTextBox").Text);
                return main;
            });
        }

        /// <summary>
        /// Add FSW/PSW Parameter (menu, Ctrl+N) and Add Custom Nettodata (menu, Ctrl+Shift+N) add a
        /// parameter to the selected function for the details panel to edit; Delete and Undo
        /// Changes take it away again.
        /// </summary>
        [Theory]
        [InlineData(DataFolder.FswPswTrace, "MenuItemAddFswPswParameter", Keys.None, "MenuItemDeleteFswPswParameter", "parameterTextBox")]
        [InlineData(DataFolder.FswPswTrace, null, Keys.Control | Keys.N, "MenuItemUndoChanges", "parameterTextBox")]
        [InlineData(DataFolder.NettodataTrace, "MenuItemAddNettodataParameter", Keys.None, "MenuItemDeleteNettodataParameter", "dataTextBox")]
        [InlineData(DataFolder.NettodataTrace, null, Keys.Control | Keys.Shift | Keys.N, "MenuItemUndoChanges", "dataTextBox")]
        public void ParametersAreAddedAndTakenAway(string trace, string add, Keys keys, string takeAway, string editable)
        {
            WithPanel(false, (main, panel, folder) =>
            {
                var tree = LoadTrace(panel, folder.WriteText("X.TRC", trace));
                var function = Node(tree, "LICHT_AUTO");
                tree.SelectedNode = (TraceTreeNode)function;
                if (add == null)
                    Press(main, keys);
                else
                    Choose(tree.ContextMenu, add);

                Assert.Equal(3, function.Nodes.Count);
                Assert.Same(function.Nodes[2], tree.SelectedNode);
                Assert.False(panel.Find<TraceDetailsTextBox>(editable).ReadOnly);
                Choose(tree.ContextMenu, takeAway);
                Assert.Equal(2, function.Nodes.Count);
                Assert.Equal(Traced, Checked(tree));
                return main;
            });
        }

        /// <summary>
        /// Export and Export Sorted by Keyword write the trace functions to the text file chosen in
        /// the save dialog, with control unit data, translations and order options as set.
        /// </summary>
        [Theory]
        [InlineData("MenuItemTrace1FunctionsExport", @"LICHT_AUTO +00000010 \(01\) +01 +\n\* +aktiv +01 +01 +OPTION_LICHT")]
        [InlineData("MenuItemTrace1FunctionsExportSortedByKeyword", @"\n +HUPE_TON\n\* +wert_01\n +LICHT_AUTO\n\* +aktiv\n +nicht_aktiv\n")]
        public void TraceFunctionsAreExported(string menuItem, string expected)
        {
            WithPanel(false, (main, panel, folder) =>
            {
                LoadTrace(panel, folder.WriteText("X.TRC", DataFolder.NettodataTrace));
                var menu = Menu(panel, "trace1FunctionsMenuButton").ContextMenu;
                if (menuItem != "MenuItemTrace1FunctionsExport")
                    foreach (var option in new[] { "EcuData", "EcuTranslations", "EcuOrderOptions" })
                        Choose(menu, "MenuItemTrace1FunctionsInclude" + option);
                panel.TextExportFolderPath = folder.Path;
                Ui.AnswerDialogs(true);
                Choose(menu, menuItem);
                var path = Path.Combine(folder.Path, "CH-MOD.C01-TraceFunctions.txt");
                Ui.WaitFor(() => File.Exists(path) && panel.Enabled);
                Assert.Matches(expected, File.ReadAllText(path).Replace("\r", ""));
                return main;
            });
        }

        /// <summary>
        /// FSW_PSW.MAN and NETTODAT.MAN go into the work folder from the menu, Ctrl+S / Ctrl+E or a
        /// click on the button with quick export on, and Export FSW/PSW or Nettodata Trace File...
        /// (menu, Ctrl+Shift+S / Ctrl+Shift+E) into the file of the save dialog; after a parameter
        /// is picked (and custom data typed into the details panel), the file reads back as trace 1
        /// to what the tree showed.
        /// </summary>
        [Theory]
        [InlineData("fswPsw", "MenuItemFswPswTrace1FunctionsExportFswPswMan", Keys.None, "FSW_PSW.MAN")]
        [InlineData("fswPsw", null, Keys.Control | Keys.S, "FSW_PSW.MAN")]
        [InlineData("fswPsw", "MenuItemFswPswTrace1FunctionsEnableQuickExport", Keys.None, "FSW_PSW.MAN")]
        [InlineData("fswPsw", "MenuItemFswPswTrace1FunctionsExportFswPswTraceFile", Keys.None, "CH-MOD.C01-FSW_PSW.TRC")]
        [InlineData("fswPsw", null, Keys.Control | Keys.Shift | Keys.S, "CH-MOD.C01-FSW_PSW.TRC")]
        [InlineData("nettodata", "MenuItemNettodataTrace1FunctionsExportNettodatMan", Keys.None, "NETTODAT.MAN")]
        [InlineData("nettodata", null, Keys.Control | Keys.E, "NETTODAT.MAN")]
        [InlineData("nettodata", "MenuItemNettodataTrace1FunctionsEnableQuickExport", Keys.None, "NETTODAT.MAN")]
        [InlineData("nettodata", "MenuItemNettodataTrace1FunctionsExportNettodatTraceFile", Keys.None, "CH-MOD.C01-NETTODAT.TRC")]
        [InlineData("nettodata", null, Keys.Control | Keys.Shift | Keys.E, "CH-MOD.C01-NETTODAT.TRC")]
        public void TraceIsExportedAndReadsBack(string kind, string menuItem, Keys keys, string file)
        {
            WithPanel(false, (main, panel, folder) =>
            {
                main.Find<CheckBox>("emptyManipulationFileOnExitCheckBox").Checked = false;
                main.Find<CheckBox>("autoDetectChassisModuleCheckBox").Checked = false;
                var tree = LoadTrace(panel, folder.WriteText("X.TRC", kind == "fswPsw" ? DataFolder.FswPswTrace : DataFolder.NettodataTrace));
                Tick(tree, Node(tree, "LICHT_AUTO").Nodes[1]);
                if (kind == "nettodata")
                    AddCustomNettodata(panel, tree, "56,78");
                var shown = Checked(tree);
                Assert.Equal(kind == "fswPsw" ? "LICHT_AUTO 00 HUPE_TON 12,34" : "LICHT_AUTO 00 HUPE_TON 56,78", shown);

                var button = Menu(panel, kind + "Trace1FunctionsMenuButton");
                if (!file.EndsWith(".MAN"))
                    Ui.AnswerDialogs(true);
                if (menuItem == null)
                    Press(main, keys);
                else
                    Choose(button.ContextMenu, menuItem);
                if (menuItem?.EndsWith("EnableQuickExport") == true)
                    button.PerformClick();
                var path = folder.File("WORK/" + file);
                Ui.WaitFor(() => File.Exists(path) && new FileInfo(path).Length > 0 && panel.Enabled);

                var log = main.Log().Length;
                TraceBox(panel, 1).CheckPath(path);
                Assert.StartsWith("Loaded trace file", WaitForTraceLog(main, log));
                Assert.Equal(shown, Checked(tree));
                return main;
            });
        }

        /// <summary>
        /// Empty FSW_PSW.MAN is offered while the file holds something, and empties it.
        /// </summary>
        [Fact]
        public void FswPswManIsEmptied()
        {
            WithPanel(false, (main, panel, folder) =>
            {
                LoadTrace(panel, folder.WriteText("X.TRC", DataFolder.FswPswTrace));
                var manipulationFile = folder.WriteText("WORK/FSW_PSW.MAN", "NEBEL");
                Choose(Menu(panel, "fswPswTrace1FunctionsMenuButton").ContextMenu, "MenuItemFswPswTrace1FunctionsClearFswPswMan");

                Assert.Equal(0, new FileInfo(manipulationFile).Length);
                Assert.Equal("Emptied manipulation file \"FSW_PSW.MAN\".", main.Log().Last());
                return main;
            });
        }

        /// <summary>
        /// With nettodata changes (custom data), the FSW/PSW export first warns: OK writes
        /// FSW_PSW.MAN without the custom data, Cancel writes nothing.
        /// </summary>
        [Theory]
        [InlineData(true, "LICHT_AUTO\n\taktiv\nHUPE_TON\n")]
        [InlineData(false, "")]
        public void NettodataChangesWarnBeforeTheFswPswExport(bool answer, string written)
        {
            WithPanel(false, (main, panel, folder) =>
            {
                main.Find<CheckBox>("emptyManipulationFileOnExitCheckBox").Checked = false;
                AddCustomNettodata(panel, LoadTrace(panel, folder.WriteText("X.TRC", DataFolder.NettodataTrace)), "56,78");
                Ui.AnswerDialogs(answer);
                Press(main, Keys.Control | Keys.S);

                AssertSoon(written, () => File.ReadAllText(folder.File("WORK/FSW_PSW.MAN")).Replace("\r", ""));
                return main;
            });
        }
    }
}
