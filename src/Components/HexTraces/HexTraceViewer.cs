using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ElveBex.Classes;
using ElveBex.Classes.HexTraces;
using ElveBex.Components.CustomTextBox;
using ElveBex.Components.TraceEditor;
using ElveBex.Forms;

namespace ElveBex.Components.HexTraces
{
    /// <summary>
    /// Floating window that shows the nettodata of the trace editor's nodes as a hex trace of 16
    /// bytes a line; a click on a byte raises AddressSelected with the byte's address.
    /// </summary>
    public class HexTraceViewer : DialogFormBase
    {
        /// <summary>
        /// RTF colour table 1-14 as HexTraceLine and HexTraceLineByte number it: address, selected,
        /// then text, background and selected background for invalid, changed, incomplete, and
        /// changed incomplete bytes.
        /// </summary>
        private static readonly Color[] RtfColors =
        {
            Color.Gray, Color.FromArgb(190, 220, 255),
            Constants.FunctionParameterInvalid, Color.FromArgb(255, 225, 225), Color.FromArgb(255, 185, 200),
            Constants.FunctionParameterOther, Color.FromArgb(230, 236, 255), Color.FromArgb(175, 200, 255),
            Constants.FunctionParameterNewNettodata, Color.FromArgb(225, 245, 245), Color.FromArgb(180, 225, 240),
            Constants.FunctionParameterNewFswPsw, Color.FromArgb(250, 230, 250), Color.FromArgb(215, 200, 250)
        };

        private CustomRichTextBox richTextBox;
        private TraceTreeNodeCollection _nodes;
        private HexTrace _hexTrace = new HexTrace();

        public HexTraceViewer()
        {
            InitializeComponent();
            InitializeDialog(false);
        }

        #region AddressSelected

        private static readonly object AddressSelectedEvent = new object();

        [Category("Action"), Browsable(true), Description("Occurs when a byte of the hex trace is clicked.")]
        public event EventHandler<AddressSelectedEventArgs> AddressSelected
        {
            add { Events.AddHandler(AddressSelectedEvent, value); }
            remove { Events.RemoveHandler(AddressSelectedEvent, value); }
        }

        public void OnAddressSelected(AddressSelectedEventArgs e)
        {
            var handler = (EventHandler<AddressSelectedEventArgs>)Events[AddressSelectedEvent];
            handler?.Invoke(this, e);
        }

        #endregion AddressSelected

        /// <summary>
        /// Shows the trace of the given nodes; called before the viewer is shown.
        /// </summary>
        public void SetNodes(TraceTreeNodeCollection nodes, TraceTreeNode selected)
        {
            _nodes = nodes;
            ShowHexTrace(selected);
        }

        /// <summary>
        /// Marks the bytes of the node selected in the trace editor.
        /// </summary>
        public void SelectNode(TreeNode node)
        {
            if (Visible) ShowHexTrace(node as TraceTreeNode);
        }

        /// <summary>
        /// A checked or unchecked node changes the trace's data, so the trace is laid out again.
        /// </summary>
        public void CheckNode(TreeNode node, TraceTreeNode selected)
        {
            if (Visible) ShowHexTrace(selected);
        }

        /// <summary>
        /// Renders the trace as RTF and scrolls to the first line with a marked byte.
        /// </summary>
        private void ShowHexTrace(TraceTreeNode selected)
        {
            _hexTrace = new HexTrace(_nodes, selected);

            var rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0\fmodern Courier New;}}{\colortbl ;");
            foreach (var color in RtfColors)
            {
                rtf.AppendFormat(@"\red{0}\green{1}\blue{2};", color.R, color.G, color.B);
            }
            rtf.AppendFormat(@"}}\f0\fs{0} ", (int)Math.Round(richTextBox.Font.SizeInPoints * 2));
            foreach (var line in _hexTrace)
            {
                rtf.Append(line.ToString(true));
            }
            rtf.Append("}");

            richTextBox.Rtf = rtf.ToString();

            var selectedLine = _hexTrace.FindIndex(line => line.Exists(lineByte => lineByte.HasSelected));
            richTextBox.SelectionStart = selectedLine == -1 ? 0 : richTextBox.GetFirstCharIndexFromLine(selectedLine);
            richTextBox.ScrollToCaret();
        }

        /// <summary>
        /// CustomRichTextBox has put the caret on the clicked character. A line reads "AAAAAAAA:"
        /// followed by 16 bytes of a space and two digits.
        /// </summary>
        private void RichTextBox_MouseClick(object sender, MouseEventArgs e)
        {
            var lineIndex = richTextBox.GetLineFromCharIndex(richTextBox.SelectionStart);
            var column = richTextBox.SelectionStart - richTextBox.GetFirstCharIndexFromLine(lineIndex);

            if (lineIndex >= _hexTrace.Count || column < 9 || column > 56) return;

            OnAddressSelected(new AddressSelectedEventArgs(_hexTrace[lineIndex].Address + (uint)((column - 9) / 3)));
        }

        /// <summary>
        /// Closing by the user only hides the viewer; the panel keeps it for the next activation.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Visible = false;
            }

            base.OnFormClosing(e);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (!Visible) Owner?.Focus();
        }

        private void InitializeComponent()
        {
            richTextBox = new CustomRichTextBox();
            SuspendLayout();

            richTextBox.Dock = DockStyle.Fill;
            richTextBox.ReadOnly = true;
            richTextBox.BackColor = SystemColors.Window;
            richTextBox.WordWrap = false;
            richTextBox.DetectUrls = false;
            richTextBox.HideSelection = false;
            richTextBox.Font = new Font("Courier New", MessageBoxFont.Size);
            richTextBox.MouseClick += RichTextBox_MouseClick;

            // Wide enough for one line of 57 characters and the vertical scroll bar.
            ClientSize = new Size(TextRenderer.MeasureText(new string('0', 58), richTextBox.Font).Width + SystemInformation.VerticalScrollBarWidth, 300);
            Controls.Add(richTextBox);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "HexTraceViewer";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "Hex Trace Viewer";

            ResumeLayout(false);
        }
    }
}
