/*
 * Checks how trace nodes become hex lines and how the viewer maps a click back to an address.
 * HexTrace is built from a TraceTreeNodeCollection and an optional selected node. Each of its
 * lines has an Address and renders as plain text, or as RTF with ToString(true). The viewer test
 * loads the same nodes through SetNodes and reads the text of its single CustomRichTextBox. It
 * then places the caret and raises a click to see which address AddressSelected reports.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElveBex.Classes.HexTraces;
using ElveBex.Classes.TraceFunctions;
using ElveBex.Components.CustomTextBox;
using ElveBex.Components.HexTraces;
using ElveBex.Components.TraceEditor;
using ElveBex.Tests.Helpers;
using Xunit;

namespace ElveBex.Tests
{
    public class HexTraceViewerTests
    {
        /// <summary>
        /// A nettodata trace of 01 (mask 01) at 0x10 and 12 34 at 0x11, and an untraced function at 0x20.
        /// </summary>
        private static TraceTreeNodeCollection Nodes()
        {
            // The collection wraps the node list of a fresh TreeView, so every test gets its own
            // nodes.
            var nodes = new TraceTreeNodeCollection(new TreeView().Nodes);
            nodes.Add(new TraceFunctionListItemUnknown(true, 0, 0x10, 1, new byte[] { 0x01 }, new byte[] { 0x01 }));
            nodes.Add(new TraceFunctionListItemUnknown(true, 0, 0x11, 2, new byte[] { 0xFF }, new byte[] { 0x12, 0x34 }));
            // The first argument is false, so this function is unchecked and its line at 0x20
            // shows no bytes.
            nodes.Add(new TraceFunctionListItemMask(false, 0, 0x20, 1, new byte[] { 0xFF }, 1, "F", string.Empty));
            return nodes;
        }

        /// <summary>
        /// Each byte slot is three characters wide (a space and two hex digits), so Blanks(n) pads
        /// n empty slots.
        /// </summary>
        private static string Blanks(int count) => string.Concat(Enumerable.Repeat("   ", count));

        [Fact]
        public void HexTrace_PutsBytesAtTheirAddressesAndMarksTheSelectedNode()
        {
            Ui.Run(() =>
            {
                var nodes = Nodes();

                var hexTrace = new HexTrace(nodes, nodes[1].Nodes[0]);

                // Lines hold 16 byte slots, so 0x11 falls in the line starting at 0x10 and only
                // two lines result.
                Assert.Equal(new uint[] { 0x10, 0x20 }, hexTrace.Select(line => line.Address));
                // Three bytes are shown (01, 12, 34) and 13 blank slots fill the line up to 16.
                Assert.Equal(@"\cf1 00000010:\cf0  {\ul\cf9\highlight10 01} {\highlight2 12 34}" + Blanks(13) + @"\par" + Environment.NewLine, hexTrace[0].ToString(true));
                // The unchecked function's line has no bytes, so all 16 slots are blank.
                Assert.Equal("00000020:" + Blanks(16) + Environment.NewLine, hexTrace[1].ToString());
            });
        }

        [Theory]
        [InlineData(true, new byte[] { 0xFF }, 1, new byte[] { 0x12 }, "00000010: 12")]
        [InlineData(false, new byte[] { 0xFF }, 1, new byte[] { 0x12 }, "00000010:")]
        [InlineData(true, new byte[] { 0xFF }, 1, new byte[] { 0x12, 0x34 }, "00000010: XX")]
        [InlineData(true, new byte[] { 0xFF, 0x00 }, 2, new byte[] { 0x12, 0x34 }, "00000010: 34")]
        public void HexTrace_ShowsTheCheckedParameterOfAFunction(bool isChecked, byte[] mask, ushort length, byte[] data, string expected)
        {
            Ui.Run(() =>
            {
                var function = new TraceFunctionListItemMask(isChecked, 0, 0x10, length, mask, 1, "F", string.Empty);
                function.Nodes.Add(new TraceParameterListItemCustom(data, null));
                var nodes = new TraceTreeNodeCollection(new TreeView().Nodes);
                nodes.Add(function);

                // TrimEnd drops the blank slots, so each row compares only the address and the
                // bytes shown. An unchecked function shows nothing. Data longer than the length
                // (two bytes for length 1) shows XX.
                Assert.Equal(expected, new HexTrace(nodes, null).Single().ToString().TrimEnd());
            });
        }

        [Theory]
        [InlineData("34", 0x12u)]
        [InlineData("00000010", null)]
        public void Viewer_RaisesTheAddressOfTheClickedByte(string clicked, uint? expected)
        {
            Ui.Run(() =>
            {
                using (var viewer = new HexTraceViewer())
                {
                    uint? address = null;
                    viewer.AddressSelected += (sender, e) => address = e.Address;
                    viewer.SetNodes(Nodes(), null);
                    var richTextBox = viewer.Controls.OfType<CustomRichTextBox>().Single();
                    // The RichTextBox separates lines with "\n" rather than Environment.NewLine.
                    Assert.StartsWith("00000010: 01 12 34" + Blanks(13) + "\n00000020:", richTextBox.Text);

                    // The caret is placed on the clicked text. "34" is the third slot of the 0x10
                    // line, so it maps to 0x12. The address column maps to no byte and leaves
                    // address null.
                    richTextBox.SelectionStart = richTextBox.Text.IndexOf(clicked);
                    // OnMouseClick is protected, so it is called through reflection to raise a
                    // click at the caret.
                    typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(richTextBox, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });

                    Assert.Equal(expected, address);
                }
            });
        }
    }
}
