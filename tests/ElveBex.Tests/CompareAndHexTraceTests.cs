using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElveBex.Classes.Differences;
using ElveBex.Classes.HexTraces;
using ElveBex.Components.Custom;
using ElveBex.Components.CustomTextBox;
using ElveBex.Components.HexTraces;
using ElveBex.Components.PathTextBox;
using ElveBex.Components.TraceEditor;
using ElveBex.Panels;
using ElveBex.Tests.Helpers;
using static ElveBex.Tests.Helpers.ModulesAndTracesPanel;
using Xunit;

namespace ElveBex.Tests
{
    public class CompareAndHexTraceTests
    {
        private const string FswPswTrace2 = "LICHT_AUTO\n  nicht_aktiv\nHUPE_TON\n  wert_01\n";
        private const string NettodataTrace2 = "M 00000010,0001,01,00\nB 00000011,0002,12,34\n";

        /// <summary>
        /// With trace 2's row hidden, Compare Recent in trace 1's menu compares trace 1 with a trace
        /// read before: the tree holds the differing function with each trace's parameter, the
        /// details panel the selected one; Clear Comparison Trace 2 shows trace 1 again.
        /// </summary>
        [Theory]
        [InlineData("FSW_PSW.TRC", DataFolder.FswPswTrace, FswPswTrace2, "MenuItemTrace1FilePathLoadFswPswTrc", TraceTreeViewModes.FswPsw)]
        [InlineData("NETTODAT.TRC", DataFolder.NettodataTrace, NettodataTrace2, "MenuItemTrace1FilePathLoadNettodatTrc", TraceTreeViewModes.Nettodata)]
        public void CompareShowsTheDifferencesOfTwoTraces(string name, string trace1, string trace2, string loadMenuItem, TraceTreeViewModes mode)
        {
            WithPanel(false, (main, panel, folder) =>
            {
                var tree = PickModule(panel, null);
                var traceBox = panel.Find<OpenFilePathTextBox>("traceFile1OpenFilePathTextBox");
                folder.WriteText("WORK/" + name, trace1);
                LoadTrace1(panel, () => traceBox.CheckPath(folder.WriteText("WORK/TRACE2.TRC", trace2)));
                LoadTrace1(panel, () => traceBox.OnButtonContextMenuItemClick(new ContextMenuItemClickEventArgs(loadMenuItem)));

                traceBox.OnButtonContextMenuItemClick(new ContextMenuItemClickEventArgs("MenuItemTrace1FilePathCompareRecent", 1));
                Ui.WaitFor(() => tree.Mode == TraceTreeViewModes.Differences);
                var parameters = tree.Nodes.Cast<TreeNode>().Single(node => node.Text == "LICHT_AUTO").Nodes.Cast<DifferenceParameterListItem>().ToArray();
                tree.SelectedNode = parameters[1];

                Assert.Equal(new[] { "CODIERDATEN", "LICHT_AUTO" }, tree.Nodes.Cast<TreeNode>().Select(node => node.Text));
                Assert.Equal(new[] { "aktiv 1", "nicht_aktiv 2" }, parameters.Select(item => item.Text + " " + (item.Checked1 ? "1" : "") + (item.Checked2 ? "2" : "")));
                Assert.Equal(new[] { "nicht_aktiv", "00" }, new[] { "parameterTextBox", "dataTextBox" }.Select(box => panel.Find<TraceDetailsTextBox>(box).Text));

                traceBox.OnButtonContextMenuItemClick(new ContextMenuItemClickEventArgs("MenuItemTrace1FilePathCompareClear"));
                Ui.WaitFor(() => tree.Mode == mode);
                return main;
            });
        }

        /// <summary>
        /// With trace 2's row shown, a trace loaded there is compared with trace 1, and Export or
        /// Export Sorted by Keyword writes the differences to the file chosen in the save dialog.
        /// </summary>
        [Theory]
        [InlineData(DataFolder.FswPswTrace, FswPswTrace2, "MenuItemDifferenceFunctionsExport", @"\(FSW/PSW\)[\s\S]*CODIERDATEN")]
        [InlineData(DataFolder.NettodataTrace, NettodataTrace2, "MenuItemDifferenceFunctionsExportSortedByKeyword", @"TRACE2\.TRC"" \(Nettodata\)")]
        public void ExportWritesTheDifferences(string trace1, string trace2, string menuItem, string expected)
        {
            WithPanel(false, (main, panel, folder) =>
            {
                main.Find<CheckBox>("hideFswPswNettodataTrace2CheckBox").Checked = false;
                var tree = PickModule(panel, null);
                LoadTrace1(panel, () => panel.Find<OpenFilePathTextBox>("traceFile1OpenFilePathTextBox").CheckPath(folder.WriteText("WORK/TRACE1.TRC", trace1)));
                panel.Find<OpenFilePathTextBox>("traceFile2OpenFilePathTextBox").CheckPath(folder.WriteText("WORK/TRACE2.TRC", trace2));
                Ui.WaitFor(() => tree.Mode == TraceTreeViewModes.Differences);

                panel.TextExportFolderPath = folder.Path;
                Ui.AnswerDialogs(true);
                Menu(panel, "differenceFunctionsMenuButton").OnContextMenuItemClick(new ContextMenuItemClickEventArgs(menuItem));
                var path = Path.Combine(folder.Path, "CH-MOD.C01-TraceDifferences.txt");
                Ui.WaitFor(() => File.Exists(path) && panel.Enabled);

                Assert.Matches(expected + @"[\s\S]*\n +LICHT_AUTO +00000010 \(01\) +01 *\r?\n\* +aktiv +01 +01 +OPTION_LICHT *\r?\n {4}\* +nicht_aktiv +00 +00", File.ReadAllText(path));
                return main;
            });
        }

        /// <summary>
        /// Hex Trace Viewer... shows a nettodata trace's bytes; a checked parameter changes its
        /// bytes, a picked byte selects its function, whose bytes are marked; Ctrl+H hides and shows
        /// the viewer, another tree mode hides it, and it closes with the main window.
        /// </summary>
        [Fact]
        public void HexTraceViewerFollowsTheNettodataTrace()
        {
            HexTraceViewer viewer = null;
            WithPanel(false, (main, panel, folder) =>
            {
                var tree = PickModule(panel, null);
                var traceBox = panel.Find<OpenFilePathTextBox>("traceFile1OpenFilePathTextBox");
                LoadTrace1(panel, () => traceBox.CheckPath(folder.WriteText("WORK/NETTODAT.TRC", DataFolder.NettodataTrace)));
                Menu(panel, "nettodataTrace1FunctionsMenuButton").OnContextMenuItemClick(new ContextMenuItemClickEventArgs("MenuItemNettodataTrace1FunctionsHexTraceViewer"));
                viewer = panel.HexTraceViewer;
                var hexText = viewer.Controls.OfType<CustomRichTextBox>().Single();
                Assert.True(viewer.Visible && viewer.Owner == main);
                Assert.StartsWith("00000010: 01 12 34 ", hexText.Text);

                tree.SelectedNode = (TraceTreeNode)tree.Nodes.Cast<TreeNode>().Single(node => node.Text == "LICHT_AUTO").Nodes[1];
                Press(tree, Keys.Space);
                Assert.StartsWith("00000010: 00 12 34 ", hexText.Text);

                hexText.SelectionStart = hexText.Text.IndexOf("34");
                typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(hexText, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
                // Mono's rich text box drops highlights, so the marks are read from the viewer's hex trace.
                var hexTrace = (HexTrace)typeof(HexTraceViewer).GetField("_hexTrace", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(viewer);
                Assert.Equal("HUPE_TON", tree.SelectedNode.Text);
                Assert.Equal(new[] { false, true, true }, hexTrace[0].Take(3).Select(lineByte => lineByte.HasSelected));

                tree.Focus();
                Press(main, Keys.Control | Keys.H);
                Assert.False(viewer.Visible);
                Press(main, Keys.Control | Keys.H);
                Assert.True(viewer.Visible);
                traceBox.OnButtonContextMenuItemClick(new ContextMenuItemClickEventArgs("MenuItemTrace1FilePathClear"));
                Ui.WaitFor(() => tree.Mode == TraceTreeViewModes.Module);
                Assert.False(viewer.Visible);
                return main;
            });

            Assert.True(viewer.IsDisposed);
        }

        /// <summary>
        /// Starts a trace 1 load, which locks the trace functions button, and waits until the trace
        /// is in the tree and the button free again.
        /// </summary>
        private static void LoadTrace1(ModulesAndTraces panel, Action load)
        {
            load();
            Ui.WaitFor(() => Menu(panel, "trace1FunctionsMenuButton").Enabled);
        }

    }
}
