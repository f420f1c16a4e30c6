using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ElveBex.Components.Custom;
using ElveBex.Components.ListDropDown;
using ElveBex.Components.PathTextBox;
using ElveBex.Components.TraceEditor;
using ElveBex.Forms;
using ElveBex.Panels;

namespace ElveBex.Tests.Helpers
{
    /// <summary>
    /// The Modules &amp; Traces panel in a started main window, on a data folder made by DataFolder.
    /// </summary>
    public static class ModulesAndTracesPanel
    {
        /// <summary>
        /// Starts the main window on a data folder (with a second module MOD2.C01 if asked), chooses
        /// its DATEN folder in Options and runs the action on the Modules &amp; Traces tab; the
        /// action returns the window to close.
        /// </summary>
        public static void WithPanel(bool twoModules, Func<Main, ModulesAndTraces, TestFolder, Main> action)
        {
            Ui.Run(() =>
            {
                using (var folder = new TestFolder())
                {
                    var daten = DataFolder.Write(folder);
                    Directory.CreateDirectory(Path.Combine(folder.Path, "WORK"));
                    if (twoModules)
                        File.Copy(daten + "CH/MOD.C01", daten + "CH/MOD2.C01");

                    var main = MainWindow.Start("/reset");
                    main.Find<TabControl>("headerTabControl").SelectedTab = main.Find<TabPage>("modulesAndTracesTabPage");
                    var panel = main.Find<ModulesAndTraces>("modulesAndTraces");
                    main.Find<OpenFolderPathTextBox>("zendavoExpertDatenFolderPathOpenFolderPathTextBox").CheckPath(daten);
                    Ui.WaitFor(() => Chassis(panel).IsSetList);

                    main = action(main, panel, folder);
                    main?.Close();
                }
            });
        }

        public static ChassisListDropDown Chassis(ModulesAndTraces panel) => panel.Find<ChassisListDropDown>("chassisListDropDown");

        public static ModuleListDropDown Modules(ModulesAndTraces panel) => panel.Find<ModuleListDropDown>("moduleListDropDown");

        public static MenuButton Menu(ModulesAndTraces panel, string name) => panel.Find<MenuButton>(name);

        /// <summary>
        /// Picks chassis CH and then the module (the first one if null), and waits for its functions
        /// in the tree.
        /// </summary>
        public static TraceTreeView PickModule(ModulesAndTraces panel, string module)
        {
            Chassis(panel).ListItem = Chassis(panel).GetListItem("CH") as Classes.Chassis.ChassisListItem;
            Ui.WaitFor(() => Modules(panel).IsSetList && !Modules(panel).ReadOnly);
            Modules(panel).ListItem = Modules(panel).GetListItem(module ?? "MOD.C01") as Classes.Modules.ModuleListItem;
            var tree = panel.Find<TraceTreeView>("traceTreeView");
            Ui.WaitFor(() => tree.Nodes.Count > 0);
            return tree;
        }

        /// <summary>
        /// Picks the module (the first one if null) and loads the trace as trace 1; returns the tree
        /// once it shows the trace.
        /// </summary>
        public static TraceTreeView LoadTrace(ModulesAndTraces panel, string path, string module = null)
        {
            var tree = PickModule(panel, module);
            panel.Find<OpenFilePathTextBox>("traceFile1OpenFilePathTextBox").CheckPath(path);
            Ui.WaitFor(() => Menu(panel, "trace1FunctionsMenuButton").Enabled);
            return tree;
        }

        /// <summary>
        /// A key press on the control, as the user gives it.
        /// </summary>
        public static void Press(Control control, Keys keys)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new KeyEventArgs(keys) });
        }
    }
}
