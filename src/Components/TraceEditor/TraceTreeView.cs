/*
 * Extends the WinForms TreeView to show function nodes with their parameter nodes, loaded from one
 * of three list types whose kind sets the view mode, and colors group headers and their members in
 * alternating tints. User check changes first pass OnBeforeCheck, which allows only certain
 * transitions, then SetChecked, which keeps sibling parameters and a multiword function's
 * counterpart in step. Custom parameters are added, deleted and undone through keys and a context
 * menu rebuilt on each popup. Keyword, data, address and order-option searches either step through
 * nodes with wraparound or hide unmatched top-level nodes, and events let a host drive find,
 * filter and hex trace viewer actions. BeginUpdate and EndUpdate share one flag, so nested pairs
 * do not stack.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using ElveBex.Classes;
using ElveBex.Classes.Differences;
using ElveBex.Classes.Formulas;
using ElveBex.Classes.Functions;
using ElveBex.Classes.Functions.PropertyArrays;
using ElveBex.Classes.MultiIcons;
using ElveBex.Classes.TraceFunctions;
using ElveBex.Components.Custom;
using ElveBex.Components.Find;
using ElveBex.Components.Find.Enumerations;
using ElveBex.Components.Find.Helpers;
using ElveBex.Components.HexTraces;
using ElveBex.Forms;

using ContextMenu = ElveBex.Components.Custom.ContextMenu;

namespace ElveBex.Components.TraceEditor {
    #region TraceTreeView

    /// <summary>
    /// TreeView displaying function and parameter nodes with a trace viewer
    /// </summary>
    public class TraceTreeView : TreeView, IScrollable {
        #region TreeView interop

        /// <summary>
        /// Library name shared by every platform invoke declaration below.
        /// </summary>
        private const string User32Dll = "user32.dll";

        /// <summary>
        /// Overload that passes a TVITEM by reference; RemoveNodeCheckBox uses it to change the
        /// state of one native item.
        /// </summary>
        [DllImport(User32Dll, EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        static extern IntPtr SendMessage(IntPtr hWnd, Int32 msg, IntPtr wParam, ref TVITEM lParam);
        /// <summary>
        /// Overload for messages whose wParam and lParam are plain integers; used for the tooltip
        /// lookup and delay and for the synthetic wheel messages in WndProc.
        /// </summary>
        [DllImport(User32Dll, EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        static extern IntPtr SendMessage(IntPtr hWnd, Int32 msg, Int32 wParam, Int32 lParam);
        /// <summary>
        /// Read and write of the window style bits; FixToolTips uses the pair to toggle one style
        /// flag.
        /// </summary>
        [DllImport(User32Dll, EntryPoint = "GetWindowLong", CharSet = CharSet.Auto)]
        static extern Int32 GetWindowLong(IntPtr hWnd, Int32 nIndex);
        [DllImport(User32Dll, EntryPoint = "SetWindowLong", CharSet = CharSet.Auto)]
        static extern Int32 SetWindowLong(IntPtr hWnd, Int32 nIndex, Int32 dwNewLong);

        /// <summary>
        /// Managed copy of the native tree item record, marshalled field by field into the message,
        /// so the field order and types must match the native layout and must not be reordered or
        /// retyped.
        /// </summary>
        struct TVITEM {
            public Int32 mask;
            /// <summary>
            /// Native handle of the item to change; RemoveNodeCheckBox fills it from
            /// TreeNode.Handle.
            /// </summary>
            public IntPtr hItem;
            public Int32 state;
            public Int32 stateMask;
            /// <summary>
            /// Marshalled as a platform string pointer; left null when only state bits are sent.
            /// </summary>
            [MarshalAs(UnmanagedType.LPTStr)]
            public String lpszText;
            public Int32 cchTextMax;
            public Int32 iImage;
            public Int32 iSelectedImage;
            public Int32 cChildren;
            public IntPtr lParam;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Property Array List
        /// </summary>
        public PropertyArrayList PropertyArrayList;
        /// <summary>
        /// Indicates weather to load the order option in the trace viewer or as a formula in the order options box
        /// </summary>
        public bool LoadOrderOptions { get; set; }
        /// <summary>
        /// Chassis name
        /// </summary>
        public string ChassisName { get; set; }
        /// <summary>
        /// Module name
        /// </summary>
        public string ModuleName { get; set; }
        /// <summary>
        /// Module variant
        /// </summary>
        public int ModuleCodingIndex { get; set; }

        /// <summary>
        /// The nodes of the treeview
        /// </summary>
        public new TraceTreeNodeCollection Nodes { get; }

        /// <summary>
        /// The selected node of the treeview
        /// </summary>
        public new TraceTreeNode SelectedNode {
            // Hard cast: every node that can become selected must be a TraceTreeNode, otherwise
            // reading this property throws InvalidCastException.
            get { return (TraceTreeNode)base.SelectedNode; }
            set { base.SelectedNode = value; }
        }

        #endregion

        #region Control Configuration Properties

        /// <summary>
        /// Milliseconds, pushed to the native tooltip by SetTooltipDelay at construction and
        /// whenever the value changes.
        /// </summary>
        private int _toolTipShowTime = 20000;
        /// <summary>
        /// Gets or sets the tooltip show time
        /// </summary>
        [Category("Behavior"), Description("Gets or sets the tooltip show time"), DefaultValue(20000)]
        public int ToolTipShowTime {
            get { return _toolTipShowTime; }
            set {
                // Equal values skip the native call.
                if (_toolTipShowTime == value) {
                    return;
                }
                _toolTipShowTime = value;
                SetTooltipDelay(ToolTipShowTime);
            }
        }

        /// <summary>
        /// Starts at the enum's default value; because the setter returns early on equal values,
        /// SetMode runs only on an actual change.
        /// </summary>
        private TraceTreeViewModes _mode;
        public TraceTreeViewModes Mode {
            get { return _mode; }
            set {
                if (_mode == value) {
                    return;
                }
                _mode = value;
                // SetMode rebuilds or disposes the image list and recomputes Indent for the new
                // mode.
                SetMode(value);
            }
        }

        /// <summary>
        /// Hidden from the designer's property grid; the control's menu is the custom ContextMenu
        /// installed by Init.
        /// </summary>
        [Browsable(false)]
        public override ContextMenuStrip ContextMenuStrip {
            get { return base.ContextMenuStrip; }
            set { base.ContextMenuStrip = value; }
        }
        [Browsable(false)]
        public new ContextMenu ContextMenu {
            // Casts the base menu back to the custom type installed in Init; a null base menu
            // casts to null.
            get { return (ContextMenu)base.ContextMenu; }
        }

        /// <summary>
        /// Defaults to on; SetNodeBackColor reads it while nodes load, and the setter recolors
        /// nodes already loaded.
        /// </summary>
        private bool _colorizeGroups = true;
        [Category("Appearance"), Description("Enables or disables the colorization of groups"), DefaultValue(true)]
        public bool ColorizeGroups {
            get {
                return _colorizeGroups;
            }
            set {
                if (_colorizeGroups == value) {
                    return;
                }
                _colorizeGroups = value;

                // An empty tree only records the new value.
                if (Nodes.Count == 0) {
                    return;
                }

                // Group counter plus the member color carried from the last header. Consecutive
                // header nodes share one group number, so two headers in a row followed by members
                // form one group, while a member followed by a header starts the next group.
                var group = 0;
                var groupBackColor = Color.Empty;
                var lastIsGroup = false;

                BeginUpdate();
                foreach (TraceTreeNode node in Nodes) {
                    // Only these two group types count as headers here; every other top-level
                    // node, difference group nodes included, is colored as a member with the
                    // current groupBackColor.
                    if (node is FunctionListItemGroup || node is TraceFunctionListItemGroup) {
                        if (!lastIsGroup) {
                            group++;
                        }

                        lastIsGroup = true;
                        // With colorizing off, groupBackColor becomes Color.Empty, so the members
                        // that follow are reset too.
                        groupBackColor = value ? GetGroupBackColor(group, false) : Color.Empty;
                        // Headers get the stronger tint (groupHeader true), members the lighter
                        // one of the same group number.
                        node.SetBackColor(value ? GetGroupBackColor(group, true) : Color.Empty);
                    }
                    else {
                        lastIsGroup = false;
                        // Members before the first header keep Color.Empty, the initial value.
                        node.SetBackColor(groupBackColor);
                    }
                    // The fore color is refreshed after each back color change.
                    node.UpdateForeColor();

                    // Child parameter nodes always take their function's member color.
                    foreach (TraceTreeNode childTreeNode in node.Nodes) {
                        childTreeNode.SetBackColor(groupBackColor);
                        childTreeNode.UpdateForeColor();
                    }
                }
                // EndUpdate also raises FindEnabled(true) when nodes exist.
                EndUpdate();
            }
        }

        #endregion

        #region Constructors

        /// <remarks/>
        public TraceTreeView() {
            // Nodes is a get-only auto property and can only be assigned in a constructor, so both
            // constructors wrap base.Nodes in the typed collection before anything else runs.
            Nodes = new TraceTreeNodeCollection(base.Nodes);
            InitializeComponent();
            Init();
        }
        /// <remarks/>
        public TraceTreeView(IContainer container) {
            Nodes = new TraceTreeNodeCollection(base.Nodes);
            // Registers the control with the designer container, whose disposal then disposes it
            // as well.
            container.Add(this);
            InitializeComponent();
            Init();
        }

        #endregion

        #region Public Methods

        //**************************************************************************
        /// <summary>
        /// Used to initialize the control and all necessary variables
        /// </summary>
        //**************************************************************************
        private void Init() {
            // Together with UserPaint below, painting goes through OnPaint into a double buffer;
            // OnPaint relies on UserPaint being set.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            
            // The custom menu raises Popup before showing, where ContextMenu_Popup adds the items
            // for the current selection, and ContextMenuItemClick with the item name, dispatched
            // in ContextMenu_Click.
            var contextMenu = new ContextMenu();
            contextMenu.Popup += ContextMenu_Popup;
            contextMenu.ContextMenuItemClick += ContextMenu_Click;
            base.ContextMenu = contextMenu;

            // Reading Handle inside GetTooltipControl creates the native window if it does not
            // exist yet, so the delay applies from construction on.
            SetTooltipDelay(ToolTipShowTime);
        }

        /// <summary>
        /// Reads the display DPI through CreateGraphics, which also needs the window handle.
        /// </summary>
        private void SetMode(TraceTreeViewModes mode) {
            var dpiScale = GetDpiScale();
            if (mode == TraceTreeViewModes.Differences) {
                // A new 32-bit image list sized for the DPI holds the difference icons.
                ImageList = new ImageList {
                    ColorDepth = ColorDepth.Depth32Bit,
                    ImageSize = TreeNodeIconConverter.GetIconSize(dpiScale)
                };
                // Icons are added in a fixed order and take image indexes 0 to 4 in this sequence;
                // reordering these lines changes which icon each index shows.
                ImageList.Images.Add(TreeNodeIconConverter.ToIcon(Handle, TreeNodeIcons.None, ImageList.ImageSize));
                ImageList.Images.Add(TreeNodeIconConverter.ToIcon(Handle, TreeNodeIcons.CheckedNone, ImageList.ImageSize));
                ImageList.Images.Add(TreeNodeIconConverter.ToIcon(Handle, TreeNodeIcons.Checked1, ImageList.ImageSize));
                ImageList.Images.Add(TreeNodeIconConverter.ToIcon(Handle, TreeNodeIcons.Checked2, ImageList.ImageSize));
                ImageList.Images.Add(TreeNodeIconConverter.ToIcon(Handle, TreeNodeIcons.CheckedBoth, ImageList.ImageSize));

                // Indent leaves room for the icon: at 144 DPI the scale is 1.5, so Indent is
                // (int)28.5 = 28 pixels plus the icon width.
                Indent = (int)(19f * dpiScale.Width) + ImageList.ImageSize.Width;
            }
            else {
                // Any other mode disposes icons left from an earlier Differences mode and uses the
                // plain indent.
                if (ImageList != null) {
                    ImageList.Images.Clear();
                    ImageList.Dispose();
                }
                Indent = (int)(19f * dpiScale.Width);
            }
        }

        /// <summary>
        /// Scale relative to 96 DPI as 1.0, so 120 DPI gives 1.25; the Graphics is disposed by the
        /// using block right after reading.
        /// </summary>
        private SizeF GetDpiScale() {
            var dpiScale = new SizeF(1, 1);
            using (var graphics = CreateGraphics()) {
                dpiScale.Width = graphics.DpiX / 96;
                dpiScale.Height = graphics.DpiY / 96;
            }
            return dpiScale;
        }

        //**************************************************************************
        /// <summary>
        /// Removes all the trace items from the trace editor
        /// </summary>
        //**************************************************************************
        public void Clear() {
            // Tells a hex trace viewer subscriber to cancel before the nodes it may refer to are
            // removed.
            OnHexTraceViewer(new HexTraceViewerEventArgs(this, HexTraceViewerActions.Cancel));
            BeginUpdate();
            // Assigning IsFiltered raises FilterEnabled(false), resetting the host's filter state.
            IsFiltered = false;
            Nodes.Clear();
            PropertyArrayList = null;
            // Switching to None disposes any difference icons and restores the plain indent.
            Mode = TraceTreeViewModes.None;
            // An empty tree cannot receive focus through Tab.
            TabStop = false;
            EndUpdate();
        }

        //**************************************************************************
        /// <summary>
        /// Loads all the trace items to the trace editor
        /// </summary>
        //**************************************************************************
        public void SetNodes(IList nodes) {
            // Resets the same state as Clear inside one update block, then loads the new list.
            OnHexTraceViewer(new HexTraceViewerEventArgs(this, HexTraceViewerActions.Cancel));
            BeginUpdate();
            IsFiltered = false;
            Nodes.Clear();
            PropertyArrayList = null;
            // Mode passes through None so that a reload in the same mode still triggers SetMode
            // below; a difference list loaded over a difference list disposes and rebuilds its
            // icons.
            Mode = TraceTreeViewModes.None;
            if (nodes != null) {
                // The concrete list type sets the mode and the module context (chassis, module,
                // coding index) that Formulas.ToString later receives when parameters are added;
                // any other IList leaves Mode at None and only loads the nodes.
                switch (nodes) {
                    case FunctionList list:
                        Mode = TraceTreeViewModes.Module;
                        ChassisName = list.ChassisName;
                        ModuleName = list.ModuleName;
                        ModuleCodingIndex = list.ModuleCodingIndex;
                        break;
                    case TraceFunctionList traceList:
                        // Trace lists pick one of the two trace modes by their IsNettodata flag;
                        // only trace lists carry a property array list.
                        Mode = traceList.IsNettodata ? TraceTreeViewModes.Nettodata : TraceTreeViewModes.FswPsw;
                        ChassisName = traceList.ChassisName;
                        ModuleName = traceList.ModuleName;
                        ModuleCodingIndex = traceList.ModuleCodingIndex;
                        PropertyArrayList = traceList.PropertyArrayList;
                        break;
                    case DifferenceFunctionList differenceList:
                        Mode = TraceTreeViewModes.Differences;
                        ChassisName = differenceList.ChassisName;
                        ModuleName = differenceList.ModuleName;
                        ModuleCodingIndex = differenceList.ModuleCodingIndex;
                        break;
                }

                // Grouping state shared by SetFunctionNodeStyle across all top-level nodes, passed
                // by reference so each call sees the header status and color left by the node
                // before it.
                int group = 0;
                Color groupBackColor = Color.Empty;
                bool lastIsGroup = false;

                // Every element must be a TraceTreeNode, or the foreach cast throws.
                foreach (TraceTreeNode node in nodes) {
                    // Nodes are expanded before being added, and OnBeforeCollapse blocks user
                    // collapse, so children stay shown.
                    node.Expand();
                    Nodes.Add(node);
                    // Styling comes after Add because RemoveNodeCheckBox sends the node's native
                    // handle to this control, which needs the node to belong to this tree.
                    SetFunctionNodeStyle(node, ref group, ref groupBackColor, ref lastIsGroup);

                    foreach (TraceTreeNode childTreeNode in node.Nodes) {
                        SetParameterNodeStyle(childTreeNode, groupBackColor);
                    }
                }
            }
            // TabStop follows whether anything was loaded; FixToolTips runs before EndUpdate
            // repaints.
            TabStop = Nodes.Count > 0;
            FixToolTips();
            EndUpdate();
        }

        /// <summary>
        /// Difference groups count as headers here. Consecutive headers share one group number; a
        /// function item clears lastIsGroup, so the next header advances the number. Nodes of
        /// neither kind are not recolored but still lose their check box.
        /// </summary>
        private void SetFunctionNodeStyle(TraceTreeNode node, ref int group, ref Color groupBackColor, ref bool lastIsGroup) {
            if (node is FunctionListItemGroup || node is TraceFunctionListItemGroup || node is DifferenceFunctionListItemGroup) {
                if (!lastIsGroup) {
                    group++;
                }
                lastIsGroup = true;
                groupBackColor = GetGroupBackColor(group, false);
                SetNodeBackColor(node, GetGroupBackColor(group, true));
            }
            else if (node is DifferenceFunctionListItem || node is TraceFunctionListItem || node is FunctionListItem) {
                lastIsGroup = false;
                SetNodeBackColor(node, groupBackColor);
            }
            RemoveNodeCheckBox(node);
        }

        /// <summary>
        /// Parameters lose the native check box unless ShowCheckBox is set, and take the member
        /// color of their group.
        /// </summary>
        private void SetParameterNodeStyle(TraceTreeNode node, Color groupBackColor) {
            RemoveNodeCheckBox(node);
            SetNodeBackColor(node, groupBackColor);
        }

        /// <summary>
        /// With colorizing off no back color is applied; only the fore color is refreshed.
        /// </summary>
        private void SetNodeBackColor(TraceTreeNode node, Color backColor) {
            if (ColorizeGroups) {
                node.SetBackColor(backColor);
                return;
            }
            node.UpdateForeColor();
        }

        /// <summary>
        /// Maps a group number to a color. group + 2 is reduced into 0 to 5, keeping exactly 5, and
        /// the first Hsv argument is that value times 51; the second is 32 for headers and 16 for
        /// members. Examples: group 1 gives 3 and 153, group 3 gives 5 and 255, group 4 gives 6 - 5
        /// = 1 and 51, group 8 gives 10 - 10 = 0 and 0.
        /// </summary>
        private static Color GetGroupBackColor(int group, bool groupHeader) {
            group += 2;
            if (group > 5) {
                // decimal.Floor of group / 5m is integer division for these positive values, so
                // this subtracts the largest multiple of 5, the same as group % 5.
                group -= 5 * (int)decimal.Floor(group / 5m);
            }
            var col = new Hsv(51 * group, groupHeader ? 32 : 16, 255);
            return col.ToColor();
        }

        /// <summary>
        /// Returns early for null and hidden nodes, and for nodes whose ShowCheckBox asks to keep
        /// the box.
        /// </summary>
        public void RemoveNodeCheckBox(TraceTreeNode node) {
            if (node == null) {
                return;
            }
            if (node.Hidden) {
                return;
            }
            if (node.ShowCheckBox) {
                return;
            }

            // Sends the item with state 0 under stateMask, clearing those state bits for this item
            // alone so it shows no box while the control has CheckBoxes on.
            var item = new TVITEM {
                hItem = node.Handle,
                mask = 0x8, // tvif_state,
                stateMask = 0xF000,
                state = 0
            };
            // node.Handle must be an item of this tree, which is why callers add the node before
            // calling here.
            SendMessage(Handle, 0x113F, (IntPtr)0, ref item);
        }

        //**************************************************************************
        /// <summary>
        /// Overwrite call to double buffering when usercontrol is resized
        /// </summary>
        //**************************************************************************
        protected override void OnPaint(PaintEventArgs e) {
            // With UserPaint set in Init, paint requests reach OnPaint; the message below passes
            // the device context of the buffered Graphics to the default window procedure, which
            // draws the native tree into it.
            if(GetStyle(ControlStyles.UserPaint)) {
                var msg = new Message {
                    HWnd = Handle,
                    Msg = 0x0318,
                    WParam = e.Graphics.GetHdc(),
                    LParam = (IntPtr)4
                };
                DefWndProc(ref msg);
                // GetHdc locks the Graphics until ReleaseHdc, so the handle is released before
                // base.OnPaint lets Paint handlers draw on top.
                e.Graphics.ReleaseHdc(msg.WParam);
            }
            base.OnPaint(e);
        }

        //**************************************************************************
        /// <summary>
        /// Suppresses double clicks, turns line scrolling into mouse wheel
        /// scrolling and marks the selected node when the focus is lost
        /// </summary>
        //**************************************************************************
        protected override void WndProc(ref Message message) {
            // Double clicks are swallowed with a zero result and never reach base handling or the
            // native tree.
            const int WM_LBUTTONDBLCLK = 0x0203;
            const int WM_MOUSEWHEEL = 0x020A;
            const int WM_VSCROLL = 0x0115;
            const int WM_KILLFOCUS = 0x0008;
            switch (message.Msg) {
                case WM_LBUTTONDBLCLK:
                    message.Result = IntPtr.Zero;
                    return;
                case WM_VSCROLL:
                    // The scroll code sits in wParam. Only codes 0 and 1 are rerouted: each
                    // becomes one wheel notch with the delta shifted into the high word of wParam,
                    // positive for one direction and negative for the other, and the original
                    // scroll message is dropped. Other codes go to base.
                    int scrollCode = message.WParam.ToInt32();
                    if (scrollCode == 0) {
                        // With the usual delta of 120 the wParam is 120 << 16 = 7864320;
                        // SendMessage is handled synchronously before WndProc returns.
                        SendMessage(Handle, WM_MOUSEWHEEL, (SystemInformation.MouseWheelScrollDelta << 16), 0);
                        return;
                    }
                    else if (scrollCode == 1) {
                        // Unary minus applies before the shift, so -120 << 16 gives -7864320, a
                        // negative high word.
                        SendMessage(Handle, WM_MOUSEWHEEL, (-SystemInformation.MouseWheelScrollDelta << 16), 0);
                        return;
                    }
                    break;
                case WM_KILLFOCUS:
                    // When focus leaves, the selected list item keeps a visible highlight in the
                    // non-focused selection color; OnGotFocus resets it.
                    if (SelectedNode is ListItem) {
                        SelectedNode.BackColor = Constants.SelectedNodeNonFocusedBackColor;
                        ((ListItem)SelectedNode).UpdateForeColor();
                    }
                    break;
            }
            base.WndProc(ref message);
        }

        //**************************************************************************
        /// <summary>
        /// Overrides the CreateParams property to hide the horizontal scrollbar
        /// </summary>
        //**************************************************************************
        protected override CreateParams CreateParams {
            get {
                var createParams = base.CreateParams;
                createParams.Style |= 0x8000;
                return createParams;
            }
        }

        //**************************************************************************
        /// <summary>
        /// Gets the handle of the tooltip
        /// </summary>
        /// <returns>The tooltip handle</returns>
        //**************************************************************************
        protected IntPtr GetTooltipControl() {
            // Asks the native tree for its tooltip window handle; SetTooltipDelay skips its call
            // when this returns zero.
            const int TVM_GETTOOLTIPS = 0x1119;
            return SendMessage(Handle, TVM_GETTOOLTIPS, 0, 0);
        }

        //**************************************************************************
        /// <summary>
        /// Sets the time delay in which the tooltip is displayed on the treeview
        /// </summary>
        /// <param name="toolTipShowTime">The time the tooltip is shown in miliseconds</param>
        //**************************************************************************
        protected void SetTooltipDelay(int toolTipShowTime) {
            const int TTM_SETDELAYTIME = 0x0403;
            IntPtr toolTip = GetTooltipControl();
            if (toolTip != IntPtr.Zero) {
                // wParam selects which delay is set and lParam carries the milliseconds, e.g. the
                // default 20000.
                SendMessage(toolTip, TTM_SETDELAYTIME, 2, toolTipShowTime);
            }
        }

        //**************************************************************************
        /// <summary>
        /// Enables the toolstips to function properly on top of the usercontrol
        /// </summary>
        //**************************************************************************
        private void FixToolTips() {
            const int GWL_STYLE = -16;
            const int TVS_NOTOOLTIPS = 0x80;
            // Mono's window emulation has no SetWindowLong; its tree keeps its tooltips as they are.
            if (Type.GetType("Mono.Runtime") != null) {
                return;
            }
            // The style is read once: if the flag is clear it is set first, then the style is
            // written back with the flag cleared, so the control ends without the flag after
            // passing through a state that has it. If the flag was already set, only the clearing
            // write happens.
            int winStyle = GetWindowLong(Handle, GWL_STYLE);
            if ((winStyle & TVS_NOTOOLTIPS) == 0) {
                SetWindowLong(Handle, GWL_STYLE, winStyle | TVS_NOTOOLTIPS);
            }
            SetWindowLong(Handle, GWL_STYLE, winStyle & ~TVS_NOTOOLTIPS);
        }

        //**************************************************************************
        /// <summary>
        /// Gets if the treeview is in a Beginupdate mode
        /// </summary>
        /// <returns>If the treeview is in a Beginupdate mode</returns>
        //**************************************************************************
        public bool IsUpdating { get; private set; }

        //**************************************************************************
        /// <summary>
        /// Sets the treeview in a Beginupdate mode
        /// </summary>
        //**************************************************************************
        public new void BeginUpdate() {
            // No nesting count: a second BeginUpdate while updating does nothing, and the first
            // EndUpdate ends the update, e.g. BeginUpdate, BeginUpdate, EndUpdate leaves redraw
            // already resumed.
            if (IsUpdating) {
                return;
            }
            // FindEnabled(false) is raised before redraw stops; EndUpdate raises FindEnabled(true)
            // only when nodes exist.
            PerformFindEnabled(false);
            IsUpdating = true;
            base.BeginUpdate();
        }

        //**************************************************************************
        /// <summary>
        /// Exits the Beginupdate mode and causes the control to be redisplayed.
        /// </summary>
        //**************************************************************************
        public new void EndUpdate() {
            if (!IsUpdating) {
                return;
            }
            // Redraw resumes before the flag clears; an empty tree leaves find disabled.
            base.EndUpdate();
            IsUpdating = false;
            if (Nodes.Count > 0) {
                PerformFindEnabled(true);
            }
        }

        /// <summary>
        /// Overide the OnBeforeCollapse method to disable expanding and collapsing the group nodes
        /// </summary>
        protected override void OnBeforeCollapse(TreeViewCancelEventArgs e) {
            // Only programmatic collapses (Action Unknown) pass; mouse and keyboard collapses are
            // cancelled, keeping every function expanded.
            if (e.Action != TreeViewAction.Unknown) {
                e.Cancel = true;
            }
            base.OnBeforeCollapse(e);
        }

        //**************************************************************************
        /// <summary>
        /// Overide the OnBeforeCheck method disable checking or unchecking the nodes
        /// </summary>
        //**************************************************************************
        protected override void OnBeforeCheck(TreeViewCancelEventArgs e) {
            // Only user checks are filtered; programmatic Checked assignments, as in SetChecked
            // and UndoChanges, arrive with Action Unknown and pass unchanged.
            if (e.Action == TreeViewAction.ByKeyboard || e.Action == TreeViewAction.ByMouse) {
                if (!e.Node.IsSelected) {
                    // The node being toggled becomes the selection first, so later key and menu
                    // actions operate on it.
                    SelectedNode = (TraceTreeNode)e.Node;
                }

                // Mask and unresolved trace functions may only be unchecked by the user: a check
                // on an unchecked one is cancelled. Difference items are excluded from this rule.
                if(!(e.Node is DifferenceFunctionListItem) &&
                    (e.Node is TraceFunctionListItemMask || e.Node is TraceFunctionListItemUnresolved)) {
                    if (!e.Node.Checked) {
                        e.Cancel = true;
                    }
                }
                else if (!(e.Node is DifferenceParameterListItem) &&
                    e.Node is TraceParameterListItem) {
                    // Trace parameters may only be checked, never unchecked, by the user;
                    // SetChecked then unchecks the siblings that do not match.
                    if (e.Node.Checked) {
                        e.Cancel = true;
                    }
                }
                else {
                    // Every other node type rejects user check changes.
                    e.Cancel = true;
                }
            }
            base.OnBeforeCheck(e);
        }

        //**************************************************************************
        /// <summary>
        /// Overide the OnAfterCheck method to set the check state of the other 
        /// nodes that have the same keyword
        /// </summary>
        //**************************************************************************
        protected override void OnAfterCheck(TreeViewEventArgs e) {
            // SetChecked assigns Checked on other nodes; those assignments come back here with
            // Action Unknown and so do not recurse into SetChecked.
            if (e.Action == TreeViewAction.ByKeyboard || e.Action == TreeViewAction.ByMouse) {
                SetChecked((TraceTreeNode)e.Node);
            }
            base.OnAfterCheck(e);
        }

        //**************************************************************************
        /// <summary>
        /// Sets the check state of the other nodes that have the same keyword
        /// </summary>
        //**************************************************************************
        public void SetChecked(TraceTreeNode node) {
            // Propagates one check change. A checked trace parameter forces its function checked,
            // then chooses which siblings are checked: unresolved ones, multiword pairs, or
            // matching data. A multiword function mirrors its state to its counterpart and clears
            // the parameters of both; any other trace function clears its own parameters. All of
            // it runs inside one update block.
            BeginUpdate();
            if (node is TraceParameterListItem && node.Parent is TraceFunctionListItem) {
                // A parameter cannot stay checked under an unchecked function, so the function is
                // checked first.
                if (!node.Parent.Checked) {
                    node.Parent.Checked = true;
                }

                // An unresolved parameter checks every unresolved sibling and unchecks every other
                // one.
                if (node is TraceParameterListItemUnresolved) {
                    foreach (TraceParameterListItem treeNodeParameterListItem in node.Parent.Nodes) {
                        var checkState = treeNodeParameterListItem is TraceParameterListItemUnresolved;
                        // Checked is compared first so only real changes are assigned.
                        if (treeNodeParameterListItem.Checked != checkState) {
                            treeNodeParameterListItem.Checked = checkState;
                        }
                        treeNodeParameterListItem.UpdateForeColor();
                    }
                }
                else if (node.Parent is TraceFunctionListItemFunction && ((TraceFunctionListItemFunction)node.Parent).IsMultiWord) {
                    // The counterpart is the first top-level function with the same Keyword and
                    // the opposite IsMultiWordNext; only that first match is updated, then the
                    // loop breaks.
                    var isMultiWordNext = !((TraceFunctionListItemFunction)node.Parent).IsMultiWordNext;
                    var functionKeyword = ((TraceFunctionListItemFunction)node.Parent).Keyword;
                    foreach (TraceFunctionListItem treeNodeFunctionListItem in Nodes) {
                        if (!(treeNodeFunctionListItem is TraceFunctionListItemFunction)) {
                            continue;
                        }
                        if (!((TraceFunctionListItemFunction)treeNodeFunctionListItem).IsMultiWord) {
                            continue;
                        }
                        if (((TraceFunctionListItemFunction)treeNodeFunctionListItem).IsMultiWordNext != isMultiWordNext) {
                            continue;
                        }
                        if (treeNodeFunctionListItem.Keyword != functionKeyword) {
                            continue;
                        }
                        // The counterpart's function check follows the clicked parameter's state.
                        treeNodeFunctionListItem.Checked = node.Checked;
                        // Parameters are paired by index only when both functions have the same
                        // number of children; otherwise only the counterpart's function check
                        // changes.
                        if (treeNodeFunctionListItem.Nodes.Count == node.Parent.Nodes.Count) {
                            // The partner of the clicked parameter: the child at the same index in
                            // the counterpart.
                            var parameterListItem = (TraceParameterListItem)treeNodeFunctionListItem.Nodes[node.Index];
                            for (int i = 0; i < treeNodeFunctionListItem.Nodes.Count; i++) {
                                var treeNodeParameterListItem1 = (TraceParameterListItem)node.Parent.Nodes[i];
                                var treeNodeParameterListItem2 = (TraceParameterListItem)treeNodeFunctionListItem.Nodes[i];
                                // Parameter i stays checked only when its data equals the clicked
                                // one's and its partner's data equals the clicked partner's.
                                // Example with one byte each: clicked [01] paired with [02]; a
                                // sibling [01] paired with [02] is checked, a sibling [01] paired
                                // with [03] is unchecked. An invalid clicked parameter skips this
                                // test and keeps its own state.
                                if (((TraceParameterListItem)node).IsValid || treeNodeParameterListItem1 != node) {
                                    treeNodeParameterListItem1.Checked = Equals(treeNodeParameterListItem1.Data, ((TraceParameterListItem)node).Data) &&
                                                                         Equals(treeNodeParameterListItem2.Data, parameterListItem.Data);
                                }
                                // The partner always mirrors the parameter on this side, keeping
                                // both words in step.
                                treeNodeParameterListItem2.Checked = treeNodeParameterListItem1.Checked;

                                treeNodeParameterListItem1.UpdateForeColor();
                                treeNodeParameterListItem2.UpdateForeColor();
                            }
                        }
                        treeNodeFunctionListItem.UpdateForeColor();
                        break;
                    }
                }
                else {
                    // Single-word case: siblings with the same data as the clicked one are
                    // checked, all others unchecked; Equals returns false for null data, so
                    // parameters without data end up unchecked.
                    foreach (TraceParameterListItem treeNodeParameterListItem in node.Parent.Nodes) {
                        if (((TraceParameterListItem)node).IsValid || treeNodeParameterListItem != node) {
                            treeNodeParameterListItem.Checked = Equals(treeNodeParameterListItem.Data, ((TraceParameterListItem)node).Data);
                        }
                        else if (node.Checked && treeNodeParameterListItem == node) {
                            // An invalid clicked parameter is not compared but stays checked while
                            // the user has checked it.
                            treeNodeParameterListItem.Checked = true;
                        }
                        treeNodeParameterListItem.UpdateForeColor();
                    }
                }
                ((TraceFunctionListItem)node.Parent).UpdateForeColor();
            }
            else if (node is TraceFunctionListItemFunction && ((TraceFunctionListItemFunction)node).IsMultiWord) {
                // A multiword function: mirror its Checked to the counterpart and uncheck the
                // parameters of both, pairing by index only when child counts match.
                var isMultiWordNext = !((TraceFunctionListItemFunction)node).IsMultiWordNext;
                var functionKeyword = ((TraceFunctionListItemFunction)node).Keyword;
                foreach (TraceFunctionListItem treeNodeFunctionListItem in Nodes) {
                    if (!(treeNodeFunctionListItem is TraceFunctionListItemFunction)) {
                        continue;
                    }
                    if (!((TraceFunctionListItemFunction)treeNodeFunctionListItem).IsMultiWord) {
                        continue;
                    }
                    if (((TraceFunctionListItemFunction)treeNodeFunctionListItem).IsMultiWordNext != isMultiWordNext) {
                        continue;
                    }
                    if (treeNodeFunctionListItem.Keyword != functionKeyword) {
                        continue;
                    }
                    treeNodeFunctionListItem.Checked = node.Checked;
                    if (treeNodeFunctionListItem.Nodes.Count == node.Nodes.Count) {
                        for (int i = 0; i < treeNodeFunctionListItem.Nodes.Count; i++) {
                            var treeNodeParameterListItem1 = (TraceParameterListItem)node.Nodes[i];
                            var treeNodeParameterListItem2 = (TraceParameterListItem)treeNodeFunctionListItem.Nodes[i];
                            if (treeNodeParameterListItem1.Checked) {
                                treeNodeParameterListItem1.Checked = false;
                            }
                            if (treeNodeParameterListItem2.Checked) {
                                treeNodeParameterListItem2.Checked = false;
                            }
                            treeNodeParameterListItem1.UpdateForeColor();
                            treeNodeParameterListItem2.UpdateForeColor();
                        }
                    }
                    treeNodeFunctionListItem.UpdateForeColor();
                    break;
                }
            }
            else {
                // Any other trace function unchecks all of its parameters, whatever its own new
                // state.
                if (node is TraceFunctionListItem) {
                    foreach (TraceParameterListItem treeNodeParameterListItem in node.Nodes) {
                        if (treeNodeParameterListItem.Checked) {
                            treeNodeParameterListItem.Checked = false;
                        }

                        treeNodeParameterListItem.UpdateForeColor();
                    }
                    ((TraceFunctionListItem)node).UpdateForeColor();
                }
            }
            EndUpdate();
        }

        //**************************************************************************
        /// <summary>
        /// Undo's all the changes that were made to the treeview
        /// </summary>
        //**************************************************************************
        private void UndoChanges() {
            // Works on the selected function or on the function owning the selected parameter;
            // SelectedNode must be set, since its Parent is read. The menu offers Undo only for a
            // selected list item. A multiword function has both words undone together when its
            // counterpart is found.
            if (SelectedNode is TraceFunctionListItem || SelectedNode.Parent is TraceFunctionListItem) {
                BeginUpdate();
                // A parameter's Parent is its function; a top-level node has no Parent and is the
                // function itself.
                TraceFunctionListItem functionNode = SelectedNode.Parent != null ? (TraceFunctionListItem)SelectedNode.Parent : (TraceFunctionListItem)SelectedNode;

                if (functionNode is TraceFunctionListItemFunction && ((TraceFunctionListItemFunction)functionNode).IsMultiWord) {
                    var isMultiWordNext = !((TraceFunctionListItemFunction)functionNode).IsMultiWordNext;
                    var functionKeyword = ((TraceFunctionListItemFunction)functionNode).Keyword;
                    foreach (TraceFunctionListItem treeNodeFunctionListItem in Nodes) {
                        if (!(treeNodeFunctionListItem is TraceFunctionListItemFunction)) {
                            continue;
                        }
                        if (!((TraceFunctionListItemFunction)treeNodeFunctionListItem).IsMultiWord) {
                            continue;
                        }
                        if (((TraceFunctionListItemFunction)treeNodeFunctionListItem).IsMultiWordNext != isMultiWordNext) {
                            continue;
                        }
                        if (treeNodeFunctionListItem.Keyword != functionKeyword) {
                            continue;
                        }

                        UndoChanges(functionNode);
                        UndoChanges(treeNodeFunctionListItem);
                        break;
                    }
                }
                else {
                    UndoChanges(functionNode);
                }
                EndUpdate();
            }
            else if (SelectedNode is FunctionListItem || SelectedNode.Parent is FunctionListItem) {
                // Module branch with the same pairing; undoing here only removes added FSW/PSW
                // parameters.
                BeginUpdate();
                FunctionListItem functionNode = SelectedNode.Parent != null ? (FunctionListItem)SelectedNode.Parent : (FunctionListItem)SelectedNode;

                if (functionNode is FunctionListItemFunction && ((FunctionListItemFunction)functionNode).IsMultiWord) {
                    var isMultiWordNext = !((FunctionListItemFunction)functionNode).IsMultiWordNext;
                    var functionKeyword = ((FunctionListItemFunction)functionNode).Keyword;
                    foreach (FunctionListItem treeNodeFunctionListItem in Nodes) {
                        if (!(treeNodeFunctionListItem is FunctionListItemFunction)) {
                            continue;
                        }
                        if (!((FunctionListItemFunction)treeNodeFunctionListItem).IsMultiWord) {
                            continue;
                        }
                        if (((FunctionListItemFunction)treeNodeFunctionListItem).IsMultiWordNext != isMultiWordNext) {
                            continue;
                        }
                        if (treeNodeFunctionListItem.Keyword != functionKeyword) {
                            continue;
                        }

                        UndoChanges(functionNode);
                        UndoChanges(treeNodeFunctionListItem);
                        break;
                    }
                }
                else {
                    UndoChanges(functionNode);
                }
                EndUpdate();
            }
        }

        //**************************************************************************
        /// <summary>
        /// Set the properties of the control back to their original state
        /// </summary>
        /// <param name="functionNode"></param>
        //**************************************************************************
        private void UndoChanges(TraceFunctionListItem functionNode) {
            // Walks backwards so RemoveAt never shifts children not yet visited: removing index 3
            // of 5 leaves indexes 0 to 2 unchanged for the next steps.
            for (int i = functionNode.Nodes.Count - 1; i >= 0; i--) {
                // Parameters added in this session are dropped; loaded ones get their original
                // check state back.
                if (functionNode.Nodes[i] is TraceParameterListItemNewNettodata || functionNode.Nodes[i] is TraceParameterListItemNewFswPsw) {
                    functionNode.Nodes.RemoveAt(i);
                }
                else if (functionNode.Nodes[i] is TraceParameterListItem) {
                    var treeNodeParameterListItem = (TraceParameterListItem)functionNode.Nodes[i];
                    if (treeNodeParameterListItem.Checked != treeNodeParameterListItem.CheckedOriginal) {
                        treeNodeParameterListItem.Checked = treeNodeParameterListItem.CheckedOriginal;
                    }
                    treeNodeParameterListItem.UpdateForeColor();
                }
            }
            // The function's own check is restored after its children.
            if (functionNode.Checked != functionNode.CheckedOriginal) {
                functionNode.Checked = functionNode.CheckedOriginal;
            }
            functionNode.UpdateForeColor();
        }

        //**************************************************************************
        /// <summary>
        /// Set the properties of the control back to their original state
        /// </summary>
        /// <param name="functionNode"></param>
        //**************************************************************************
        private void UndoChanges(FunctionListItem functionNode) {
            // Module items carry no check state to restore, so only added FSW/PSW parameters are
            // removed, again walking backwards.
            for (int i = functionNode.Nodes.Count - 1; i >= 0; i--) {
                if (functionNode.Nodes[i] is ParameterListItemNewFswPsw) {
                    functionNode.Nodes.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Returns if two byte arrays are equal to each other
        /// </summary>
        /// <param name="data1">Byte array one</param>
        /// <param name="data2">Byte array two</param>
        /// <returns>true or false</returns>
        private static bool Equals(byte[] data1, byte[] data2) {
            // Either array null or a length difference returns false, so two null arrays count as
            // unequal; otherwise bytes are compared one by one and the first difference ends the
            // loop. Calls in this class with two byte[] arguments bind to this overload rather
            // than object.Equals.
            if (data1 == null || data2 == null || data1.Length != data2.Length) {
                return false;
            }

            for (int i = 0; i < data1.Length; i++) {
                if (data1[i] != data2[i]) {
                    return false;
                }
            }
            return true;
        }

        //**************************************************************************
        /// <summary>
        /// Indicates when a "ParameterAdded" event will occur
        /// </summary>
        //**************************************************************************
        static readonly object ParameterAddedEvent = new object();

        //**************************************************************************
        /// <summary>
        /// Event raised when a parameter is added to the tree
        /// </summary>
        //**************************************************************************
        [Category("Behavior"), Browsable(true), Description("Event raised when a parameter is added.")]
        public event EventHandler<EventArgs> ParameterAdded {
            // Handlers are stored in the control's shared Events list under a private key object
            // instead of a delegate field per event.
            add => Events.AddHandler(ParameterAddedEvent, value);
            remove => Events.RemoveHandler(ParameterAddedEvent, value);
        }

        //**************************************************************************
        /// <summary>
        /// Raises the ParameterAdded event
        /// </summary>
        /// <param name="e">A EventArgs containing event data</param>
        //**************************************************************************
        public void OnParameterAdded(EventArgs e) {
            // Looks the delegate up by key; with no subscribers it is null and nothing is raised.
            var handler = (EventHandler<EventArgs>)Events[ParameterAddedEvent];
            handler?.Invoke(this, e);
        }

        //**************************************************************************
        /// <summary>
        /// Adds a custom nettodata parameter
        /// </summary>
        //**************************************************************************
        public void AddNettodataParameter() {
            // Target is the selected mask function, or the mask function owning the selected
            // parameter; anything else returns without change.
            TraceFunctionListItemMask functionNode = null;
            if (SelectedNode is TraceFunctionListItemMask) {
                functionNode = (TraceFunctionListItemMask)SelectedNode;
            }
            else if (SelectedNode != null && SelectedNode.Parent is TraceFunctionListItemMask) {
                functionNode = (TraceFunctionListItemMask)SelectedNode.Parent;
            }
            if (functionNode == null) {
                return;
            }

            // For a multiword function a zero-filled parameter is first appended to the
            // counterpart, then to this function, so both keep equal child counts and index
            // pairing.
            if (functionNode is TraceFunctionListItemFunction && ((TraceFunctionListItemFunction)functionNode).IsMultiWord) {
                var isMultiWordNext = !((TraceFunctionListItemFunction)functionNode).IsMultiWordNext;
                var functionKeyword = ((TraceFunctionListItemFunction)functionNode).Keyword;
                foreach (TraceFunctionListItem treeNodeFunctionListItem in Nodes) {
                    if (!(treeNodeFunctionListItem is TraceFunctionListItemFunction)) {
                        continue;
                    }
                    if (!((TraceFunctionListItemFunction)treeNodeFunctionListItem).IsMultiWord) {
                        continue;
                    }
                    if (((TraceFunctionListItemFunction)treeNodeFunctionListItem).IsMultiWordNext != isMultiWordNext) {
                        continue;
                    }
                    if (treeNodeFunctionListItem.Keyword != functionKeyword) {
                        continue;
                    }
                    AddNettodataParameter((TraceFunctionListItemMask)treeNodeFunctionListItem);
                    break;
                }
            }    
            // Only the node on this side is selected and scrolled to.
            SelectedNode = AddNettodataParameter(functionNode);
            SelectedNode.EnsureVisible();
            // Raised once for the whole add, even when a counterpart also received a parameter.
            OnParameterAdded(new EventArgs());
        }

        private TraceParameterListItemNewNettodata AddNettodataParameter(TraceFunctionListItemMask functionNode) {
            // A zero-filled data array of the function's Length in bytes; Length 2 gives two zero
            // bytes.
            var data = new byte[functionNode.Length];
            // Display text comes from Formulas.ToString with the module context set by SetNodes,
            // the function's keyword and mask, and the data; unit and operations are passed only
            // for property functions and are null otherwise.
            var parameterNode = new TraceParameterListItemNewNettodata(data, Formulas.ToString(ChassisName, ModuleName, ModuleCodingIndex, functionNode.Keyword,functionNode.Mask, data, ((functionNode as TraceFunctionListItemProperty)?.Unit), ((functionNode as TraceFunctionListItemProperty)?.Operations)));
            // Inherits the function's current back color so it matches its group.
            parameterNode.SetBackColor(functionNode.BackColor);
            functionNode.Nodes.Add(parameterNode);
            return parameterNode;
        }

        //**************************************************************************
        /// <summary>
        /// Adds a custom fsw or psw parameter
        /// </summary>
        //**************************************************************************
        public void AddFswPswParameter() {
            // Trace modes use trace function types; every other mode looks for module function
            // types.
            if (Mode == TraceTreeViewModes.Nettodata || Mode == TraceTreeViewModes.FswPsw) {
                TraceFunctionListItemFunction functionNode = null;
                if (SelectedNode is TraceFunctionListItemFunction) {
                    functionNode = (TraceFunctionListItemFunction)SelectedNode;
                }
                else if (SelectedNode != null && SelectedNode.Parent is TraceFunctionListItemFunction) {
                    functionNode = (TraceFunctionListItemFunction)SelectedNode.Parent;
                }
                if (functionNode == null) {
                    return;
                }

                // A multiword function gets a new parameter in the counterpart first, keeping both
                // child counts equal.
                if (functionNode.IsMultiWord) {
                    var isMultiWordNext = !functionNode.IsMultiWordNext;
                    var functionKeyword = functionNode.Keyword;
                    foreach (TraceFunctionListItem treeNodeFunctionListItem in Nodes) {
                        if (!(treeNodeFunctionListItem is TraceFunctionListItemFunction)) {
                            continue;
                        }
                        if (!((TraceFunctionListItemFunction)treeNodeFunctionListItem).IsMultiWord) {
                            continue;
                        }
                        if (((TraceFunctionListItemFunction)treeNodeFunctionListItem).IsMultiWordNext != isMultiWordNext) {
                            continue;
                        }
                        if (treeNodeFunctionListItem.Keyword != functionKeyword) {
                            continue;
                        }
                        AddFswPswParameter((TraceFunctionListItemFunction)treeNodeFunctionListItem);
                        break;
                    }
                }    
                SelectedNode = AddFswPswParameter(functionNode);
            }
            else {
                FunctionListItemFunction functionNode = null;
                if (SelectedNode is FunctionListItemFunction) {
                    functionNode = (FunctionListItemFunction)SelectedNode;
                }
                else if (SelectedNode != null && SelectedNode.Parent is FunctionListItemFunction) {
                    functionNode = (FunctionListItemFunction)SelectedNode.Parent;
                }
                if (functionNode == null) {
                    return;
                }

                if (functionNode.IsMultiWord) {
                    var isMultiWordNext = !functionNode.IsMultiWordNext;
                    var functionKeyword = functionNode.Keyword;
                    foreach (FunctionListItem treeNodeFunctionListItem in Nodes) {
                        if (!(treeNodeFunctionListItem is FunctionListItemFunction)) {
                            continue;
                        }
                        if (!((FunctionListItemFunction)treeNodeFunctionListItem).IsMultiWord) {
                            continue;
                        }
                        if (((FunctionListItemFunction)treeNodeFunctionListItem).IsMultiWordNext != isMultiWordNext) {
                            continue;
                        }
                        if (treeNodeFunctionListItem.Keyword != functionKeyword) {
                            continue;
                        }
                        AddFswPswParameter((FunctionListItemFunction)treeNodeFunctionListItem);
                        break;
                    }
                }    
                SelectedNode = AddFswPswParameter(functionNode);
            }
            // Reached only after a node was added, since both branches return when no function is
            // found.
            SelectedNode.EnsureVisible();
            OnParameterAdded(new EventArgs());
        }

        private ParameterListItemNewFswPsw AddFswPswParameter(FunctionListItemFunction functionNode) {
            // Name is the next free new_parameter number among the function's children.
            var name = GetNewParameterName(functionNode);
            var data = new byte[functionNode.Length];
            var parameterNode = new ParameterListItemNewFswPsw(name, data, Formulas.ToString(ChassisName, ModuleName, ModuleCodingIndex, functionNode.Keyword, functionNode.Mask, data));
            parameterNode.SetBackColor(functionNode.BackColor);
            functionNode.Nodes.Add(parameterNode);
            // Module-mode parameters have no check box; the trace variant below keeps its box so
            // it can be checked.
            RemoveNodeCheckBox(parameterNode);

            // Recomputes the duplicate flag of every new parameter of the function and refreshes
            // their colors.
            CheckDuplicates(functionNode, true);
            return parameterNode;
        }

        private TraceParameterListItemNewFswPsw AddFswPswParameter(TraceFunctionListItemFunction functionNode) {
            var name = GetNewParameterName(functionNode);
            var data = new byte[functionNode.Length];
            var parameterNode = new TraceParameterListItemNewFswPsw(name, data, Formulas.ToString(ChassisName, ModuleName, ModuleCodingIndex, functionNode.Keyword, functionNode.Mask, data));
            parameterNode.SetBackColor(functionNode.BackColor);
            functionNode.Nodes.Add(parameterNode);
            
            CheckDuplicates(functionNode, true);
            return parameterNode;
        }

        /// <summary>
        /// Finds the largest number N among children named new_parameterN and returns N + 1.
        /// Example: children new_parameter3, new_parameter10 and new_parameterX give
        /// new_parameter11, since X does not parse; no such children give new_parameter1. Every
        /// child must be a ListItem or the Cast throws.
        /// </summary>
        private static string GetNewParameterName(FunctionListItem functionNode) {
            var current = 0u;
            // StartsWith without a StringComparison uses the current culture.
            foreach (var keyword in functionNode.Nodes.Cast<ListItem>().Select(p => p.Keyword).Where(k => k.StartsWith("new_parameter"))) {
                if (uint.TryParse(keyword.Substring("new_parameter".Length), out var result)) {
                    if (current < result) {
                        current = result;
                    }
                }
            }
            // At uint.MaxValue the value is lowered by one so current + 1 cannot wrap to 0; the
            // returned name then equals the existing highest one, and CheckDuplicates flags both.
            if (current == uint.MaxValue) {
                current--;
            }
            return $"{"new_parameter"}{current + 1}";
        }

        //**************************************************************************
        /// <summary>
        /// Removes a custom parameter
        /// </summary>
        //**************************************************************************        
        private bool DeleteParameter() {
            // Returns true when a node was removed, which OnKeyDown uses to suppress the Delete
            // key press.
            if (SelectedNode is ParameterListItemNewFswPsw || SelectedNode is TraceParameterListItemNewFswPsw) {
                return DeleteFswPswParameter();
            }
            return SelectedNode is TraceParameterListItemNewNettodata && DeleteNettodataParameter();
        }

        private bool DeleteFswPswParameter() {
            // Trace modes handle only trace FSW/PSW parameters; the module branch below handles
            // module ones. A selection of the wrong type returns false.
            if (Mode == TraceTreeViewModes.Nettodata || Mode == TraceTreeViewModes.FswPsw) {
                if (!(SelectedNode is TraceParameterListItemNewFswPsw)) {
                    return false;
                }
                var parameterNode = (TraceParameterListItemNewFswPsw)SelectedNode;
                var functionNode = (TraceFunctionListItemFunction)parameterNode.Parent;
                // The keyword becomes "@" while the node is still a child, so CheckDuplicates
                // counts it apart and clears the duplicate flag of a sibling that shared its old
                // keyword; the check must run before removal because a function left with one
                // child is skipped.
                parameterNode.Keyword = "@";
                CheckDuplicates(functionNode, true);

                if (parameterNode.Parent is TraceFunctionListItemFunction && ((TraceFunctionListItemFunction)parameterNode.Parent).IsMultiWord) {
                    var isMultiWordNext = !((TraceFunctionListItemFunction)parameterNode.Parent).IsMultiWordNext;
                    var functionKeyword = ((TraceFunctionListItemFunction)parameterNode.Parent).Keyword;
                    foreach (TraceFunctionListItem treeNodeFunctionListItem in Nodes) {
                        if (!(treeNodeFunctionListItem is TraceFunctionListItemFunction)) {
                            continue;
                        }
                        if (!((TraceFunctionListItemFunction)treeNodeFunctionListItem).IsMultiWord) {
                            continue;
                        }
                        if (((TraceFunctionListItemFunction)treeNodeFunctionListItem).IsMultiWordNext != isMultiWordNext) {
                            continue;
                        }
                        if (treeNodeFunctionListItem.Keyword != functionKeyword) {
                            continue;
                        }

                        // The counterpart loses the child at the same index only when both
                        // functions have equal child counts; Index is read while the node is still
                        // in its own parent.
                        if (treeNodeFunctionListItem.Nodes.Count == parameterNode.Parent.Nodes.Count) {
                            treeNodeFunctionListItem.Nodes.RemoveAt(parameterNode.Index);
                        }

                        // A counterpart left with no checked parameter is unchecked as well.
                        if (!treeNodeFunctionListItem.Nodes.Cast<TreeNode>().Any(n => n.Checked)) {
                            treeNodeFunctionListItem.Checked = false;
                            treeNodeFunctionListItem.UpdateForeColor();
                        }

                        CheckDuplicates((TraceFunctionListItemFunction)treeNodeFunctionListItem, true);
                        break;
                    }
                }

                // Index captured before removal for the selection change below.
                var index = parameterNode.Index;
                functionNode.Nodes.RemoveAt(index);
                // Example: deleting index 2 of 3 children leaves 2, so index equals Count and
                // selection moves to index 1; deleting a middle child changes nothing here.
                if (index > 0 && index == functionNode.Nodes.Count) { // redirect the selection to the next closest index
                    SelectedNode = functionNode.Nodes[index - 1];
                }

                // With no checked parameter left, the function is unchecked.
                if (!functionNode.Nodes.Cast<TreeNode>().Any(n => n.Checked)) {
                    functionNode.Checked = false;
                    functionNode.UpdateForeColor();
                }
                return true;
            }

            // Module modes: only module FSW/PSW parameters are deleted, with no check state to
            // maintain.
            if (!(SelectedNode is ParameterListItemNewFswPsw)) {
                return false;
            }
            {
                var parameterNode = (ParameterListItemNewFswPsw)SelectedNode;
                var functionNode = (FunctionListItemFunction)parameterNode.Parent;
                // Same "@" renaming before CheckDuplicates as in the trace branch.
                parameterNode.Keyword = "@";
                CheckDuplicates(functionNode, true);

                if (parameterNode.Parent is FunctionListItemFunction && ((FunctionListItemFunction)parameterNode.Parent).IsMultiWord) {
                    var isMultiWordNext = !((FunctionListItemFunction)parameterNode.Parent).IsMultiWordNext;
                    var functionKeyword = ((FunctionListItemFunction)parameterNode.Parent).Keyword;
                    foreach (FunctionListItem treeNodeFunctionListItem in Nodes) {
                        if (!(treeNodeFunctionListItem is FunctionListItemFunction)) {
                            continue;
                        }
                        if (!((FunctionListItemFunction)treeNodeFunctionListItem).IsMultiWord) {
                            continue;
                        }
                        if (((FunctionListItemFunction)treeNodeFunctionListItem).IsMultiWordNext != isMultiWordNext) {
                            continue;
                        }
                        if (treeNodeFunctionListItem.Keyword != functionKeyword) {
                            continue;
                        }

                        if (treeNodeFunctionListItem.Nodes.Count == parameterNode.Parent.Nodes.Count) {
                            treeNodeFunctionListItem.Nodes.RemoveAt(parameterNode.Index);
                        }

                        if (!treeNodeFunctionListItem.Nodes.Cast<TreeNode>().Any(n => n.Checked)) {
                            treeNodeFunctionListItem.Checked = false;
                            treeNodeFunctionListItem.UpdateForeColor();
                        }

                        CheckDuplicates((FunctionListItemFunction)treeNodeFunctionListItem, true);
                        break;
                    }
                }
                var index = parameterNode.Index;
                functionNode.Nodes.RemoveAt(index);
                if (index > 0 && index == functionNode.Nodes.Count) { // redirect the selection to the next closest index
                    SelectedNode = functionNode.Nodes[index - 1];
                }
                return true;
            }
        }

        private bool DeleteNettodataParameter() {
            // Deletes a custom nettodata parameter and, for a multiword function, its index-paired
            // partner.
            if (!(SelectedNode is TraceParameterListItemNewNettodata)) {
                return false;
            }
            var parameterNode = (TraceParameterListItemNewNettodata)SelectedNode;
            TraceFunctionListItem functionNode = (TraceFunctionListItem)parameterNode.Parent;

            if (parameterNode.Parent is TraceFunctionListItemFunction && ((TraceFunctionListItemFunction)parameterNode.Parent).IsMultiWord) {
                var isMultiWordNext = !((TraceFunctionListItemFunction)parameterNode.Parent).IsMultiWordNext;
                var functionKeyword = ((TraceFunctionListItemFunction)parameterNode.Parent).Keyword;
                foreach (TraceFunctionListItem treeNodeFunctionListItem in Nodes) {
                    if (!(treeNodeFunctionListItem is TraceFunctionListItemFunction)) {
                        continue;
                    }
                    if (!((TraceFunctionListItemFunction)treeNodeFunctionListItem).IsMultiWord) {
                        continue;
                    }
                    if (((TraceFunctionListItemFunction)treeNodeFunctionListItem).IsMultiWordNext != isMultiWordNext) {
                        continue;
                    }
                    if (treeNodeFunctionListItem.Keyword != functionKeyword) {
                        continue;
                    }

                    // Counts differ: no partner is removed and the search stops.
                    if (treeNodeFunctionListItem.Nodes.Count != parameterNode.Parent.Nodes.Count) {
                        break;
                    }

                    treeNodeFunctionListItem.Nodes.RemoveAt(parameterNode.Index);

                    // The counterpart is unchecked only when none of its remaining parameters is
                    // checked.
                    if (treeNodeFunctionListItem.Nodes.Cast<TreeNode>().Any(n => n.Checked)) {
                        break;
                    }

                    treeNodeFunctionListItem.Checked = false;
                    treeNodeFunctionListItem.UpdateForeColor();

                    break;
                }
            }

            var index = parameterNode.Index;
            functionNode.Nodes.RemoveAt(index);
            if (index > 0 && index == functionNode.Nodes.Count) { // redirect the selection to the next closest index
                SelectedNode = functionNode.Nodes[index - 1];
            }

            // All with !Checked is the same test as the other branches' !Any with Checked, and is
            // true for a function left with no children.
            if (functionNode.Nodes.Cast<TreeNode>().All(n => !n.Checked)) {
                functionNode.Checked = false;
                functionNode.UpdateForeColor();
            }
            return true;
        }

        //**************************************************************************
        /// <summary>
        /// Overidden method that selects the right clicked node if node is right
        /// clicked so its properties is shown in the contextmenu
        /// </summary>
        //**************************************************************************
        protected override void OnMouseDown(MouseEventArgs e) {
            // Selecting on mouse down, before base handling, makes a right click select the node,
            // so the menu built in ContextMenu_Popup reflects it.
            var node = GetNodeAt(e.Location);
            if (node != null && !node.IsSelected) {
                SelectedNode = (TraceTreeNode)node;
            }
            base.OnMouseDown(e);
        }

        //**************************************************************************
        /// <summary>
        /// Overidden method that selects a node when it is dragged
        /// </summary>
        //**************************************************************************
        protected override void OnItemDrag(ItemDragEventArgs e) {
            // Selection follows a dragged node after the base raises ItemDrag.
            base.OnItemDrag(e);
            if (e.Item is TraceTreeNode && !((TraceTreeNode)e.Item).IsSelected) {
                SelectedNode = (TraceTreeNode)e.Item;
            }
        }

        /// <summary>
        /// Validates checked trace functions and reports the kind of change. changed starts at None
        /// and becomes FswPsw or Nettodata; Nettodata is final, so later nodes cannot lower it.
        /// Returns false at the first invalid checked parameter, which is selected, with changed
        /// holding what was found until then.
        /// </summary>
        public bool IsValid(bool nettodata, out TraceTreeViewChanges changed) {
            changed = TraceTreeViewChanges.None;
            foreach (TraceTreeNode listItem in Nodes) {
                // Top-level nodes that are not trace functions, such as groups, are skipped.
                var treeNodeFunctionListItem = listItem as TraceFunctionListItem;
                if (treeNodeFunctionListItem == null) {
                    continue;
                }

                if (treeNodeFunctionListItem.Checked) {
                    if (!IsValid(nettodata, treeNodeFunctionListItem, ref changed)) {
                        return false;
                    }
                }
                else if (treeNodeFunctionListItem.CheckedOriginal && changed != TraceTreeViewChanges.Nettodata) {
                    // A function now unchecked that was checked originally counts as a change:
                    // property, unoccupied and unknown items as Nettodata, others as FswPsw.
                    // Example: an unchecked function gives FswPsw, and a later unchecked property
                    // raises it to Nettodata.
                    if(treeNodeFunctionListItem is TraceFunctionListItemProperty ||
                        treeNodeFunctionListItem is TraceFunctionListItemUnoccupied ||
                        treeNodeFunctionListItem is TraceFunctionListItemUnknown
                       ) {
                        changed = TraceTreeViewChanges.Nettodata;
                    }
                    else {
                        changed = TraceTreeViewChanges.FswPsw;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Checks each child and fails on the first invalid one; every child must be a
        /// TraceParameterListItem or the cast throws.
        /// </summary>
        private bool IsValid(bool nettodata, TraceFunctionListItem treeNodeFunctionListItem, ref TraceTreeViewChanges changed) {
            foreach (TreeNode node in treeNodeFunctionListItem.Nodes) {
                if (!IsValid(nettodata, (TraceParameterListItem)node, treeNodeFunctionListItem, ref changed)) {
                    return false;
                }
            }
            return true;
        }

        private bool IsValid(bool nettodata, TraceParameterListItem treeNodeParameterListItem, TraceFunctionListItem treeNodeFunctionListItem, ref TraceTreeViewChanges changed) {
            // Unchecked parameters are neither validated nor counted as changes.
            if (!treeNodeParameterListItem.Checked) {
                return true;
            }

            // && binds tighter than ||: without nettodata, invalid Parameter or Unresolved items
            // fail; with nettodata, any item with invalid data fails. Other item types pass the
            // first test even when IsValid is false.
            if (!nettodata && !treeNodeParameterListItem.IsValid &&
                (treeNodeParameterListItem is TraceParameterListItemParameter || treeNodeParameterListItem is TraceParameterListItemUnresolved)
                || nettodata && !treeNodeParameterListItem.IsValidData
            ) {

                // The failing item is shown to the user before false is returned.
                SelectNodeAndScrollIntoView(treeNodeParameterListItem);
                return false;
            }

            // A parameter checked now but not originally counts as a change unless Nettodata is
            // already recorded.
            if (!treeNodeParameterListItem.CheckedOriginal && changed != TraceTreeViewChanges.Nettodata) {
                if(treeNodeParameterListItem is TraceParameterListItemNewNettodata) {
                    // A new nettodata parameter counts as FswPsw when any checked sibling is an
                    // existing or new FSW/PSW parameter, otherwise as Nettodata.
                    changed = treeNodeFunctionListItem.Nodes.Cast<TreeNode>().Count(n => n.Checked && (n is TraceParameterListItemParameter || n is TraceParameterListItemNewFswPsw)) > 0 ? TraceTreeViewChanges.FswPsw : TraceTreeViewChanges.Nettodata;
                }
                else if (treeNodeParameterListItem is TraceParameterListItemCustom || treeNodeParameterListItem is TraceParameterListItemUnoccupied) {
                    changed = TraceTreeViewChanges.Nettodata;
                }
                else {
                    changed = TraceTreeViewChanges.FswPsw;
                }
            }

            return true;
        }

        //**************************************************************************
        /// <summary>
        /// Gets if all the parameters in the treeview is valid
        /// </summary>
        /// <returns>If the parameters are valid</returns>
        //**************************************************************************
        public bool IsValid(ref bool changed) {
            // Module-mode validation: changed becomes true when any function has a new FSW/PSW
            // parameter, valid or not, and is never set back to false here, so callers initialize
            // it. Non-function nodes are skipped.
            foreach (ListItem listItem in Nodes) {
                if (listItem is FunctionListItem && !IsValid((FunctionListItem)listItem, ref changed)) {
                    return false;
                }
            }
            return true;
        }

        //**************************************************************************
        /// <summary>
        /// Gets if all the parameters in the treeview are valid
        /// </summary>
        /// <returns>If the parameters are valid</returns>
        //**************************************************************************
        private bool IsValid(FunctionListItem functionNode, ref bool changed) {
            // Children must be ParameterListItems or the foreach cast throws. changed is set
            // before validity is tested, so a failing call still reports a change.
            foreach (ParameterListItem parameterNode in functionNode.Nodes) {
                if (parameterNode is ParameterListItemNewFswPsw || parameterNode is TraceParameterListItemNewFswPsw) {
                    changed = true;
                    if (!parameterNode.IsValid) {
                        SelectNodeAndScrollIntoView(parameterNode);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Turns each new FSW/PSW parameter into a regular parameter, keeping position, color,
        /// hidden state, selection and, for trace items, the check state. In trace modes the
        /// regular parameter is also added to the matching function of functionList.
        /// </summary>
        public void ModuleUpdated(FunctionList functionList) {
            BeginUpdate();
            foreach (var node in Nodes) {
                // Every top-level node must be a FunctionListItem or the cast throws; only module
                // and trace function items are processed.
                var functionNode = (FunctionListItem)node;
                if ((!(functionNode is FunctionListItemFunction) && !(functionNode is TraceFunctionListItemFunction))) {
                    continue;
                }

                for (int i = 0; i < functionNode.Nodes.Count; i++) {
                    var parameterNode = functionNode.Nodes[i] as ListItem;
                    if (parameterNode == null) {
                        continue;
                    }

                    ListItem listItem;
                    if (parameterNode is ParameterListItemNewFswPsw) {
                        var listParameterNode = (ParameterListItemNewFswPsw)parameterNode;
                        // The replacement copies identifier, keyword, translation, data and value;
                        // options are empty and LoadOrderOptions is passed on.
                        listItem = new ParameterListItemParameter(listParameterNode.Identifier, listParameterNode.Keyword, listParameterNode.Translation, listParameterNode.Data, listParameterNode.Value, string.Empty, LoadOrderOptions);
                    }
                    else if (parameterNode is TraceParameterListItemNewFswPsw) {
                        var traceParameterNode = (TraceParameterListItemNewFswPsw)parameterNode;
                        var listParameterNode = new ParameterListItemParameter(traceParameterNode.Identifier, traceParameterNode.Keyword, traceParameterNode.Translation, traceParameterNode.Data, traceParameterNode.Value, string.Empty, LoadOrderOptions);
                        // The matching function in functionList has the same Block and Address and
                        // a mask equal to the trace function's; when none matches, FirstOrDefault
                        // yields null and the null-conditional skips the add.
                        functionList.FirstOrDefault(f => f.Block == functionNode.Block && f.Address == functionNode.Address && Equals(((f as FunctionListItemFunction)?.Mask), ((TraceFunctionListItemFunction)functionNode).Mask))?.Nodes.Add(listParameterNode);

                        // The trace wrapper keeps the user's check state.
                        listItem = new TraceParameterListItemParameter(listParameterNode) {
                            Checked = traceParameterNode.Checked
                        };
                    }
                    else {
                        continue;
                    }

                    // State captured before the old node leaves the tree.
                    var isSelected = parameterNode.IsSelected;
                    var hidden = parameterNode.Hidden;
                    listItem.SetBackColor(parameterNode.GetBackColor());
                    // The selection leaves the node while it is still in the tree, so that
                    // BeforeSelect can commit pending edits to it.
                    if (isSelected) {
                        SelectedNode = functionNode;
                    }
                    // The replacement goes in at the same index, keeping child order and therefore
                    // multiword index pairing.
                    functionNode.Nodes.RemoveAt(i);
                    functionNode.Nodes.Insert(i, listItem);
                    // Hidden state is applied after insertion, then the check box is removed
                    // unless the new item's ShowCheckBox is set; selection is restored last.
                    listItem.SetHidden(hidden, false, false);
                    RemoveNodeCheckBox(listItem);
                    if (isSelected) {
                        SelectedNode = listItem;
                    }
                    listItem.UpdateForeColor();
                }
            }
            EndUpdate();
        }

        //**************************************************************************
        /// <summary>
        /// Overidden OnKeyDown method that catches enter, shift + enter,
        /// Ctrl + enter, Ctrl + Insert, Ctrl + C and Delete
        /// </summary>
        //**************************************************************************
        protected override void OnKeyDown(KeyEventArgs e) {
            // Enter with or without Shift asks subscribers for the next match, Ctrl+Enter toggles
            // the filter, Ctrl+Insert copies without suppressing the key, and Ctrl+C and Delete
            // suppress the key press only when they did something.
            switch (e.KeyData) {
                case Keys.Enter:
                case Keys.Enter | Keys.Shift:
                    PerformFind(FindActions.FindNext);
                    break;
                case Keys.Enter | Keys.Control:
                    ToggleFilter();
                    break;
                case Keys.Insert | Keys.Control:
                    KeywordToClipboard();
                    break;
                
                case Keys.C | Keys.Control:
                    e.SuppressKeyPress = KeywordToClipboard();
                    break;
                case Keys.Delete:
                    e.SuppressKeyPress = DeleteParameter();
                    break;
            }
            base.OnKeyDown(e);
        }

        //**************************************************************************
        /// <summary>
        /// Overidden OnKeyPress method that suppresses line feed, enter and
        /// escape
        /// </summary>
        //**************************************************************************
        protected override void OnKeyPress(KeyPressEventArgs e) {
            // Marking these characters handled keeps the base control from acting on them after
            // OnKeyDown has handled Enter.
            if (e.KeyChar == 10 || e.KeyChar == 13 || e.KeyChar == 27) {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        /// <summary>
        /// Indicates when a "FindEnabled" event will occur
        /// </summary>
        static readonly object FindEnabledEvent = new object();

        /// <summary>
        /// Performs a FindEnabled event
        /// </summary>
        /// <param name="enable">The enable action</param>
        /// <returns></returns>
        private bool PerformFindEnabled(bool enable) {
            // Always returns true.
            OnFindEnabled(new FindEnabledEventArgs(enable));
            return true;
        }

        /// <summary>
        /// Event raised when a find is enabled or disabled.
        /// </summary>
        [Category("Find"), Browsable(true), Description("Event raised when a find is enabled or disabled.")]
        public event EventHandler<FindEnabledEventArgs> FindEnabled {
            add => Events.AddHandler(FindEnabledEvent, value);
            remove => Events.RemoveHandler(FindEnabledEvent, value);
        }

        /// <summary>
        /// Raises the FindEnabled event
        /// </summary>
        /// <param name="e">A FindEnabledEventArgs containing event data</param>
        public void OnFindEnabled(FindEnabledEventArgs e) {
            // Looks the handler up in the shared Events list; no subscribers means nothing is
            // raised.
            var handler = (EventHandler<FindEnabledEventArgs>)Events[FindEnabledEvent];
            handler?.Invoke(this, e);
        }

        /// <summary>
        /// Indicates when a "Find" event will occur
        /// </summary>
        static readonly object FindEvent = new object();

        /// <summary>
        /// Performs a FindAction event
        /// </summary>
        /// <param name="action">The FindAction action</param>
        /// <returns></returns>
        private bool PerformFind(FindActions action) {
            // Raises Find for this control with the requested action; the search itself is left to
            // subscribers.
            OnFind(new FindEventArgs(this, action));
            return true;
        }

        /// <summary>
        /// Event raised when a find action is requested.
        /// </summary>
        [Category("Find"), Browsable(true), Description("Event raised when a find action is requested.")]
        public event EventHandler<FindEventArgs> Find {
            add => Events.AddHandler(FindEvent, value);
            remove => Events.RemoveHandler(FindEvent, value);
        }

        /// <summary>
        /// Raises the Find event
        /// </summary>
        /// <param name="e">A FindEventArgs containing event data</param>
        public void OnFind(FindEventArgs e) {
            var handler = (EventHandler<FindEventArgs>)Events[FindEvent];
            handler?.Invoke(this, e);
        }

        private bool _isFiltered;
        /// <summary>
        /// Every assignment raises FilterEnabled, even when the value does not change.
        /// </summary>
        private bool IsFiltered {
            get => _isFiltered;
            set {
                _isFiltered = value;
                PerformFilterEnabled(value);
            }
        }

        /// <summary>
        /// Indicates when a "FilterEnabled" event will occur
        /// </summary>
        static readonly object FilterEnabledEvent = new object();
        
        /// <summary>
        /// Performs a FilterEnabled event
        /// </summary>
        /// <param name="enable">The enable action</param>
        /// <returns></returns>
        private bool PerformFilterEnabled(bool enable) {
            OnFilterEnabled(new FilterEnabledEventArgs(enable));
            return true;
        }

        /// <summary>
        /// Event raised when the filter is enabled or disabled.
        /// </summary>
        [Category("FilterEnabled"), Browsable(true), Description("Event raised when the filter is enabled or disabled.")]
        public event EventHandler<FilterEnabledEventArgs> FilterEnabled {
            add => Events.AddHandler(FilterEnabledEvent, value);
            remove => Events.RemoveHandler(FilterEnabledEvent, value);
        }

        /// <summary>
        /// Raises the FilterEnabled event
        /// </summary>
        /// <param name="e">A FilterEnabledEventArgs containing event data</param>
        public void OnFilterEnabled(FilterEnabledEventArgs e) {
            var handler = (EventHandler<FilterEnabledEventArgs>)Events[FilterEnabledEvent];
            handler?.Invoke(this, e);
        }

        /// <summary>
        /// Toggles the hidden nodes in the treeview
        /// </summary>
        public void ToggleFilter() {
            // Asks for ClearFilter while filtered and for Filter otherwise.
            PerformFind(IsFiltered ? FindActions.ClearFilter : FindActions.Filter);
        }

        /// <summary>
        /// Clears the hidden nodes in the treeview
        /// </summary>
        public void ClearFilter(TraceTreeNode selectedTreeNode = null) {
            // Unfiltered trees are left as they are; otherwise the given node, or the current
            // selection when none is given, is selected again after every node is unhidden.
            if (!IsFiltered) {
                return;
            }
            if (selectedTreeNode == null) {
                selectedTreeNode = SelectedNode;
            }
            ClearHidden();
            SelectNodeAndScrollIntoView(selectedTreeNode);
        }

        /// <summary>
        /// Search the treeview for keywords
        /// </summary>
        /// <param name="keyword">The keyword to search for</param>
        /// <param name="match">The FindKeywordMatches method of searching for the keyword</param>
        /// <param name="groupTitles"></param>
        /// <param name="functionKeywords"></param>
        /// <param name="parameterKeywords"></param>
        /// <param name="translations"></param>
        /// <param name="untranslated"></param>
        public void FilterKeyword(string keyword, FindKeywordMatches match, bool groupTitles, bool functionKeywords, bool parameterKeywords, bool translations, bool untranslated) {
            // Decides per top-level node: shown when the node matches or any child parameter
            // matches, hidden otherwise. The first match in tree order becomes the selection,
            // either the node itself or its first matching parameter.
            var hide = new List<TraceTreeNode>();
            var show = new List<TraceTreeNode>();
            TraceTreeNode topMatchedTreeNode = null;

            foreach (TraceTreeNode treeNode in Nodes) {
                if (MatchFunctionByKeyword(treeNode, keyword, match, groupTitles, functionKeywords, translations, untranslated)) {
                    if (topMatchedTreeNode == null) {
                        topMatchedTreeNode = treeNode;
                    }
                    show.Add(treeNode);
                    continue;
                }
                
                // FirstOrDefault stops at the first matching child; children must be
                // TraceTreeNodes.
                var foundParameter = treeNode.Nodes.Cast<TraceTreeNode>().FirstOrDefault(childTreeNode => MatchParameterByKeyword(childTreeNode, keyword, match, parameterKeywords, translations, untranslated));
                if (foundParameter != null) {
                    if (topMatchedTreeNode == null) {
                        topMatchedTreeNode = foundParameter;
                    }
                    show.Add(treeNode);
                }
                else {
                    hide.Add(treeNode);
                }
            }

            // With no match nothing is hidden; the not-found dialog opens instead and the filter
            // state stays as it was.
            if (topMatchedTreeNode != null) {
                BeginUpdate();
                // Hide and show run in one update block; show also unhides nodes hidden by an
                // earlier filter.
                hide.ForEach(i => i.SetHidden(true, false, true));
                show.ForEach(i => i.SetHidden(false, false, true));
                EndUpdate();

                SelectNodeAndScrollIntoView(topMatchedTreeNode);
                // Set after selection, so FilterEnabled(true) is raised once the view is filtered.
                IsFiltered = true;
                return;
            }

            SearchItemNotFound();
        }

        /// <summary>
        /// Search the treeview for the next keyword
        /// </summary>
        /// <param name="keyword">The keyword to search for</param>
        /// <param name="match">The FindKeywordMatches method of searching for the keyword</param>
        /// <param name="groupTitles"></param>
        /// <param name="functionKeywords"></param>
        /// <param name="parameterKeywords"></param>
        /// <param name="translations"></param>
        /// <param name="untranslated"></param>
        /// <param name="reverse">Determines to search from top-down or bottom-up</param>
        public void FindNextKeyword(string keyword, FindKeywordMatches match, bool groupTitles, bool functionKeywords, bool parameterKeywords, bool translations, bool untranslated, bool reverse) {
            // Steps from the selection through GetNextTreeNode, which wraps at the ends and sets
            // cycled. fullCycle marks the step back onto the starting node, which is tested last
            // and then ends the loop. With nothing selected, SetSelectedNode first picks the first
            // visible node.
            var cycled = false;
            SetSelectedNode();

            TraceTreeNode treeNode = SelectedNode;
            while ((treeNode = GetNextTreeNode(treeNode, reverse, ref cycled)) != null) {
                // SelectedNode does not change inside the loop, so this compares against the start
                // node.
                var fullCycle = treeNode == SelectedNode;
                if (MatchFunctionByKeyword(treeNode, keyword, match, groupTitles, functionKeywords, translations, untranslated)) {
                    // SearchCycled returns at once unless the search wrapped, so function and
                    // parameter matches behave alike here.
                    SearchCycled(reverse, fullCycle, ref cycled);
                    SelectNodeAndScrollIntoView(treeNode);
                    return;
                }

                if (MatchParameterByKeyword(treeNode, keyword, match, parameterKeywords, translations, untranslated)) {
                    if (cycled) {
                        SearchCycled(reverse, fullCycle, ref cycled);
                        cycled = false;
                    }
                    SelectNodeAndScrollIntoView(treeNode);
                    return;
                }

                if (fullCycle) {
                    break;
                }
            }
            SearchItemNotFound();
        }

        /// <summary>
        /// No search field enabled means no function can match. A match is keyword text
        /// (functionKeywords for non-groups, groupTitles for groups), translation text, or, in
        /// untranslated mode, any node of an enabled kind with an empty translation, ignoring the
        /// search text. Example: untranslated with only translations enabled matches no function.
        /// Nodes that are not FunctionListItems never match.
        /// </summary>
        private static bool MatchFunctionByKeyword(TraceTreeNode treeNode, string keyword, FindKeywordMatches match, bool groupTitles, bool functionKeywords, bool translations, bool untranslated) {
            if (!groupTitles && !functionKeywords && !translations) {
                return false;
            }

            var isGroupNode = treeNode is FunctionListItemGroup || treeNode is TraceFunctionListItemGroup || treeNode is DifferenceFunctionListItemGroup;
            var functionListItem = treeNode as FunctionListItem;
            if (functionListItem != null) {
                if ((!untranslated) && ((functionKeywords && !isGroupNode) || (groupTitles && isGroupNode)) && !string.IsNullOrEmpty(functionListItem.Keyword) && FindKeyword.IsMatch(functionListItem.Keyword, keyword, match) ||
                    (!untranslated && translations) && !string.IsNullOrEmpty(functionListItem.Translation) && FindKeyword.IsMatch(functionListItem.Translation, keyword, match) ||
                    untranslated && ((functionKeywords && !isGroupNode) || (groupTitles && isGroupNode)) && string.IsNullOrEmpty(functionListItem.Translation)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// In untranslated mode any ParameterListItem with an empty translation matches regardless
        /// of the text, as long as parameterKeywords or translations is enabled.
        /// </summary>
        private static bool MatchParameterByKeyword(TraceTreeNode treeNode, string keyword, FindKeywordMatches match, bool parameterKeywords, bool translations, bool untranslated) {
            if (!parameterKeywords && !translations) {
                return false;
            }

            var parameterListItem = treeNode as ParameterListItem;
            if (parameterListItem != null) {
                if ((!untranslated) && parameterKeywords && !string.IsNullOrEmpty(parameterListItem.Keyword) && FindKeyword.IsMatch(parameterListItem.Keyword, keyword, match) ||
                    (!untranslated && translations) && !string.IsNullOrEmpty(parameterListItem.Translation) && FindKeyword.IsMatch(parameterListItem.Translation, keyword, match) ||
                    untranslated && string.IsNullOrEmpty(parameterListItem.Translation)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Search the treeview for data
        /// </summary>
        /// <param name="data">The data to search for</param>
        /// <param name="match">The FindDataMatches method of searching for the data</param>
        public void FilterData(byte[] data, FindDataMatches match) {
            // Only parameters are compared: a top-level node stays shown when one of its
            // children's data matches, and the first such child becomes the selection.
            var hide = new List<TraceTreeNode>();
            var show = new List<TraceTreeNode>();
            TraceTreeNode topMatchedTreeNode = null;

            foreach (TraceTreeNode treeNode in Nodes) {
                var foundParameter = treeNode.Nodes.Cast<TraceTreeNode>().FirstOrDefault(childTreeNode => MatchParameterByData(childTreeNode, data, match));
                if (foundParameter != null) {
                    if (topMatchedTreeNode == null) {
                        topMatchedTreeNode = foundParameter;
                    }
                    show.Add(treeNode);
                }
                else {
                    hide.Add(treeNode);
                }
            }

            if (topMatchedTreeNode != null) {
                BeginUpdate();
                hide.ForEach(i => i.SetHidden(true, false, true));
                show.ForEach(i => i.SetHidden(false, false, true));
                EndUpdate();

                SelectNodeAndScrollIntoView(topMatchedTreeNode);
                IsFiltered = true;
                return;
            }

            SearchItemNotFound();
        }

        /// <summary>
        /// Search the treeview for the next data
        /// </summary>
        /// <param name="data">The data to search for</param>
        /// <param name="match">The FindDataMatches method of searching for the data</param>
        /// <param name="reverse">Determines to search from top-down or bottom-up</param>
        public void FindNextData(byte[] data, FindDataMatches match, bool reverse) {
            // Only parameter nodes can match; functions are stepped over.
            var cycled = false;
            SetSelectedNode();

            TraceTreeNode treeNode = SelectedNode;
            while ((treeNode = GetNextTreeNode(treeNode, reverse, ref cycled)) != null) {
                var fullCycle = treeNode == SelectedNode;

                if (MatchParameterByData(treeNode, data, match)) {
                    if (cycled) {
                        SearchCycled(reverse, fullCycle, ref cycled);
                        cycled = false;
                    }
                    SelectNodeAndScrollIntoView(treeNode);
                    return;
                }

                if (fullCycle) {
                    break;
                }
            }
            SearchItemNotFound();
        }

        /// <summary>
        /// Parameters with null data never match.
        /// </summary>
        private static bool MatchParameterByData(TraceTreeNode treeNode, byte[] data, FindDataMatches match) {
            var parameterListItem = treeNode as ParameterListItem;
            return parameterListItem != null && parameterListItem.Data != null && FindData.IsMatch(parameterListItem.Data, data, match);
        }

        /// <summary>
        /// Search the treeview for address
        /// </summary>
        /// <param name="address">The address to search for</param>
        /// <param name="match">The FindAddressMatches method of searching for the address</param>
        public void FilterAddress(uint address, FindAddressMatches match) {
            // Top-level function nodes are compared by address; parameters are not tested.
            var hide = new List<TraceTreeNode>();
            var show = new List<TraceTreeNode>();
            TraceTreeNode topMatchedTreeNode = null;

            foreach (TraceTreeNode treeNode in Nodes) {
                if (MatchFunctionByAddress(treeNode, address, match)) {
                    if (topMatchedTreeNode == null) {
                        topMatchedTreeNode = treeNode;
                    }
                    show.Add(treeNode);
                }
                else {
                    hide.Add(treeNode);
                }
            }

            if (topMatchedTreeNode != null) {
                BeginUpdate();
                hide.ForEach(i => i.SetHidden(true, false, true));
                show.ForEach(i => i.SetHidden(false, false, true));
                EndUpdate();

                SelectNodeAndScrollIntoView(topMatchedTreeNode);
                IsFiltered = true;
                return;
            }

            SearchItemNotFound();
        }

        /// <summary>
        /// Search the treeview for the next address
        /// </summary>
        /// <param name="address">The address to search for</param>
        /// <param name="match">The FindAddressMatches method of searching for the address</param>
        /// <param name="reverse">Determines to search from top-down or bottom-up</param>
        /// <param name="suppressSearchItemNotFound"></param>
        public void FindNextAddress(uint address, FindAddressMatches match, bool reverse, bool suppressSearchItemNotFound = false) {
            // suppressSearchItemNotFound lets a caller search without the dialog when nothing is
            // found.
            var cycled = false;
            SetSelectedNode();

            TraceTreeNode treeNode = SelectedNode;
            while ((treeNode = GetNextTreeNode(treeNode, reverse, ref cycled)) != null) {
                var fullCycle = treeNode == SelectedNode;
                if (MatchFunctionByAddress(treeNode, address, match)) {
                    if (cycled) {
                        SearchCycled(reverse, fullCycle, ref cycled);
                        cycled = false;
                    }
                    SelectNodeAndScrollIntoView(treeNode);
                    return;
                }

                if (fullCycle) {
                    break;
                }
            }
            if (suppressSearchItemNotFound) {
                return;
            }
            SearchItemNotFound();
        }

        /// <summary>
        /// Data group headers of all three list kinds never match. Others combine Block and Address
        /// as (Block &lt;&lt; 8) + Address, e.g. Block 0x02 and Address 0x10 give 0x0210, and pass
        /// the item's Length to FindAddress.IsMatch.
        /// </summary>
        private static bool MatchFunctionByAddress(TraceTreeNode treeNode, uint address, FindAddressMatches match) {
            if (treeNode is FunctionListItemCodingDataGroup || treeNode is FunctionListItemManufacturerDataGroup || treeNode is FunctionListItemReservedDataGroup || 
                treeNode is TraceFunctionListItemCodingDataGroup || treeNode is TraceFunctionListItemManufacturerDataGroup || treeNode is TraceFunctionListItemReservedDataGroup ||
                treeNode is DifferenceFunctionListItemCodingDataGroup || treeNode is DifferenceFunctionListItemManufacturerDataGroup || treeNode is DifferenceFunctionListItemReservedDataGroup) {
                return false;
            }

            var functionListItem = treeNode as FunctionListItem;
            return functionListItem != null && FindAddress.IsMatch(((functionListItem.Block << 8) + functionListItem.Address), functionListItem.Length, address, match);
        }

        /// <summary>
        /// Search the treeview for order option
        /// </summary>
        /// <param name="orderOption">The order option to search for</param>
        /// <param name="match">The FindOrderOptionMatches method of searching for the order option</param>
        public void FilterOrderOption(string orderOption, FindOrderOptionMatches match) {
            var hide = new List<TraceTreeNode>();
            var show = new List<TraceTreeNode>();
            TraceTreeNode topMatchedTreeNode = null;
            
            foreach (TraceTreeNode treeNode in Nodes) {
                var foundParameter = treeNode.Nodes.Cast<TraceTreeNode>().FirstOrDefault(childTreeNode => MatchParameterByOrderOption(childTreeNode, orderOption, match));
                if (foundParameter != null) {
                    if (topMatchedTreeNode == null) {
                        topMatchedTreeNode = foundParameter;
                    }
                    show.Add(treeNode);
                }
                else {
                    hide.Add(treeNode);
                }
            }

            if (topMatchedTreeNode != null) {
                BeginUpdate();
                hide.ForEach(i => i.SetHidden(true, false, true));
                show.ForEach(i => i.SetHidden(false, false, true));
                EndUpdate();

                SelectNodeAndScrollIntoView(topMatchedTreeNode);
                IsFiltered = true;
                return;
            }

            SearchItemNotFound();
        }

        /// <summary>
        /// Search the treeview for the next order option
        /// </summary>
        /// <param name="orderOption">The order option to search for</param>
        /// <param name="match">The FindOrderOptionMatches method of searching for the order option</param>
        /// <param name="reverse">Determines to search from top-down or bottom-up</param>
        public void FindNextOrderOption(string orderOption, FindOrderOptionMatches match, bool reverse) {
            var cycled = false;
            SetSelectedNode();

            TraceTreeNode treeNode = SelectedNode;
            while ((treeNode = GetNextTreeNode(treeNode, reverse, ref cycled)) != null) {
                var fullCycle = treeNode == SelectedNode;
                if (MatchParameterByOrderOption(treeNode, orderOption, match)) {
                    if (cycled) {
                        SearchCycled(reverse, fullCycle, ref cycled);
                        cycled = false;
                    }
                    SelectNodeAndScrollIntoView(treeNode);
                    return;
                }

                if (fullCycle) {
                    break;
                }
            }
            SearchItemNotFound();
        }

        /// <summary>
        /// Parameters without order options never match.
        /// </summary>
        private static bool MatchParameterByOrderOption(TraceTreeNode treeNode, string orderOption, FindOrderOptionMatches match) {
            var parameterListItem = treeNode as ParameterListItem;
            return parameterListItem != null && !string.IsNullOrEmpty(parameterListItem.Options) && FindOrderOption.IsMatch(parameterListItem.Options, orderOption, match);
        }

        /// <summary>
        /// Clears all filters and returns the control in normal mode
        /// </summary>
        private void ClearHidden() {
            // Unhides every top-level node and clears IsFiltered, which raises
            // FilterEnabled(false).
            BeginUpdate();
            foreach (TraceTreeNode treeNode in Nodes) {
                treeNode.SetHidden(false, false, true);
            }
            EndUpdate();
            IsFiltered = false;
        }

        /// <summary>
        /// Selects a specific node and scrolls it into view
        /// </summary>
        /// <param name="node">The node to select and scroll into view</param>
        private void SelectNodeAndScrollIntoView(TraceTreeNode node) {
            // A null node falls back to the first visible node; with no visible nodes nothing
            // happens.
            if (node == null && Nodes.VisibleNodes.Count > 0) {
                node = Nodes.VisibleNodes.Get(0);
            }
            if (node == null) {
                return;
            }

            // A hidden target clears the whole filter first.
            if (node.Hidden) {
                ClearHidden();
            }

            // Example: a 400 pixel client with 20 pixel rows gives 400 / 20 = 20 rows.
            var topLayer = (ClientSize.Height / ItemHeight); // how many nodes are in the top layer?

            if (node.Parent != null) { // selected node has a parent
                // The fore color of the node after the function is refreshed.
                RefreshForeColor(node.Parent.NextNode);
                // Example with 20 rows: a function with 12 children is shown, then its last child,
                // so the whole group is on screen.
                if (node.Parent.LastNode != null && node.Parent.Nodes.Count < topLayer) { // parent node and its childnodes are all in the top layer
                    EnsureVisible(node.Parent);
                    EnsureVisible(node.Parent.LastNode);
                }
                else if (node.Parent.LastNode != null && topLayer >= 2 && node.Index < topLayer - 1) {  // selected node is the first node higher up en the treeview
                    // Long group with the selected child among the first topLayer - 1: showing the
                    // function and then child topLayer - 2 fills the view from the function down.
                    // With 20 rows, 30 children and child 5 selected, that is the function plus
                    // children 0 to 18. The index is in range since this branch runs only when the
                    // group has at least topLayer children.
                    EnsureVisible(node.Parent);
                    EnsureVisible(node.Parent.Nodes[topLayer - 2]);
                }
                else {
                    // Otherwise only the selected node is scrolled into view.
                    EnsureVisible(node);
                }
            }
            else {
                RefreshForeColor(node.NextNode);
                if (node.LastNode != null && node.Nodes.Count < topLayer) { // selected node and its childnodes are all in the top layer
                    EnsureVisible(node);
                    EnsureVisible(node.LastNode);
                }
                else if (node.LastNode != null && topLayer >= 2) { // selected node is the first node higher up en the treeview
                    EnsureVisible(node);
                    // A top-level node with a long group is shown with its first topLayer - 1
                    // children whatever the selection; the index is in range for the same reason
                    // as above.
                    EnsureVisible(node.Nodes[topLayer - 2]);
                }
                else {
                    EnsureVisible(node);
                }
            }
            // Selection is set after scrolling.
            SelectedNode = node;
        }

        /// <summary>
        /// Hidden nodes are skipped, and nodes already in view are left so the scroll position does
        /// not move.
        /// </summary>
        private static void EnsureVisible(TraceTreeNode node) {
            if (!node.Hidden && !node.IsVisible) {
                node.EnsureVisible();
            }
        }

        public void RefreshForeColor(TraceTreeNode node) {
            if(node == null) {
                return;
            }
            // ForeColor is first set to the back color, then UpdateForeColor assigns the node's
            // proper fore color afresh.
            node.ForeColor = node.BackColor;
            node.UpdateForeColor();
        }

        /// <summary>
        /// Redirects the selected node to the first visible node in the treeview
        /// </summary>
        /// <param name="reverse">If the search is cycled from top-down or bottom-up</param>
        /// <param name="fullCycle"></param>
        /// <param name="cycled"></param>
        private void SearchCycled(bool reverse, bool fullCycle, ref bool cycled) {
            // Only a wrapped search moves the view: a forward wrap shows the first visible node, a
            // reverse wrap the last visible node or its last child. A full cycle back to the start
            // moves nothing, and cycled is cleared either way.
            if (!cycled) {
                return;
            }

            if (!fullCycle && Nodes.VisibleNodes.Count > 0) {
                if (reverse) { // cycled from bottom-up
                    TraceTreeNode node = Nodes.VisibleNodes.Get(Nodes.VisibleNodes.Count - 1);
                    EnsureVisible(node.Nodes.Count > 0 ? node.LastNode : node);
                }
                else { // cycled from top-down
                    EnsureVisible(Nodes.VisibleNodes.Get(0));
                }
            }
            cycled = false;
        }
        
        /// <summary>
        /// Checks if a node is selected in the treeview if no node is selected selects the first visible node
        /// </summary>
        private void SetSelectedNode() {
            // Gives the find methods a start point when nothing is selected.
            if (SelectedNode == null && Nodes.VisibleNodes.Count > 0) {
                SelectedNode = Nodes.VisibleNodes.Get(0);
            }
        }

        /// <summary>
        /// Gets the next visible node in the treeview supports searching from top-down and bottom-up
        /// </summary>
        /// <param name="treeNode">The current node in the treeview</param>
        /// <param name="reverse">If the search should done bottom-up</param>
        /// <param name="cycled">Determines if the search has cycled or not</param>
        /// <returns>The next visible node in the treeview or Null</returns>
        private TraceTreeNode GetNextTreeNode(TraceTreeNode treeNode, bool reverse, ref bool cycled) {
            // Visit order is each top-level node followed by its children. Reverse from a child
            // goes to the previous sibling or the parent; from a top-level node to the previous
            // top-level node's last child, or that node if it has none. Past the first node it
            // wraps to the last visible node or its last child and sets cycled. A null start
            // begins there without setting cycled.
            if (reverse) {
                if (treeNode == null) {
                    if (Nodes.VisibleNodes.Count > 0) {
                        TraceTreeNode node = Nodes.VisibleNodes.Get(Nodes.VisibleNodes.Count - 1);
                        return node.Nodes.Count > 0 ? node.LastNode : node;
                    }
                }
                else {
                    if (treeNode.Parent != null) {
                        return treeNode.PrevNode ?? treeNode.Parent;
                    }

                    if (treeNode.PrevNode != null) {
                        return treeNode.PrevNode.Nodes.Count > 0 ? treeNode.PrevNode.LastNode : treeNode.PrevNode;
                    }

                    if (Nodes.VisibleNodes.Count > 0) {
                        cycled = true;
                        TraceTreeNode node = Nodes.VisibleNodes.Get(Nodes.VisibleNodes.Count - 1);
                        return node.Nodes.Count > 0 ? node.LastNode : node;
                    }
                }
            }
            else {
                // Forward: into the first child when visible children exist, else the next
                // sibling, else after a last child the parent's next sibling; past the last node
                // it wraps to the first visible node and sets cycled. Null comes back only when no
                // visible node exists.
                if (treeNode == null) {
                    if (Nodes.VisibleNodes.Count > 0) {
                        return Nodes.VisibleNodes.Get(0);
                    }
                }
                else {
                    if (treeNode.Nodes.VisibleNodes.Count > 0) {
                        return treeNode.FirstNode;
                    }

                    if (treeNode.NextNode != null) {
                        return treeNode.NextNode;
                    }

                    // if the selected node is the last node of the parent
                    if (treeNode.Parent?.NextNode != null) {
                        return treeNode.Parent.NextNode;
                    }

                    // if the selected node is the last node
                    if (Nodes.VisibleNodes.Count > 0) {
                        cycled = true;
                        return Nodes.VisibleNodes.Get(0);
                    }
                }
            }
            return null;
        }
        
        /// <summary>
        /// Shows the searchitemnotfound MessageBox
        /// </summary>
        private void SearchItemNotFound() {
            // Modal dialog owned by this control; ShowDialog blocks until it closes.
            var form = new SearchItemNotFound();
            form.ShowDialog(this);
        }

        /// <summary>
        /// Indicates when a "HexTraceViewer" event will occur
        /// </summary>
        static readonly object HexTraceViewerEvent = new object();

        /// <summary>
        /// Event raised when a hex trace viewer action is requested.
        /// </summary>
        [Category("HexTraceViewer"), Browsable(true), Description("Event raised when a hex trace viewer action is requested.")]
        public event EventHandler<HexTraceViewerEventArgs> HexTraceViewer {
            // Stored in the shared Events list like the other events of this control.
            add => Events.AddHandler(HexTraceViewerEvent, value);
            remove => Events.RemoveHandler(HexTraceViewerEvent, value);
        }

        /// <summary>
        /// Raises the HexTraceViewer event
        /// </summary>
        /// <param name="e">A HexTraceViewerEventArgs containing event data</param>
        public void OnHexTraceViewer(HexTraceViewerEventArgs e) {
            var handler = (EventHandler<HexTraceViewerEventArgs>)Events[HexTraceViewerEvent];
            handler?.Invoke(this, e);
        }

        /// <summary>
        /// Runs each time the menu opens and adds items for the current selection; a selection that
        /// is not a list item adds nothing. Separators are skipped where the previous item already
        /// belongs to the same group, found through the last item's Name.
        /// </summary>
        private void ContextMenu_Popup(object sender, EventArgs e) {
            if (!(SelectedNode is ListItem)) {
                return;
            }
            ContextMenu.AddContextMenuItem(MenuItemCopyKeyword, "Copy Keyword Name");

            // Trace modes: group headers get only Copy Keyword; functions and their parameters get
            // Add FSW/PSW, and in Nettodata mode a function without new parameters also gets Add
            // Custom Nettodata.
            if (Mode == TraceTreeViewModes.Nettodata || Mode == TraceTreeViewModes.FswPsw) {
                if (SelectedNode is TraceFunctionListItemGroup) {
                    return;
                }

                if (SelectedNode is TraceFunctionListItemFunction || SelectedNode.Parent is TraceFunctionListItemFunction) {
                    ContextMenu.AddContextMenuSeparator();
                    ContextMenu.AddContextMenuItem(MenuItemAddFswPswParameter, "Add FSW/PSW Parameter", Shortcut.CtrlN);
                }

                if (Mode == TraceTreeViewModes.Nettodata) {
                    if ((SelectedNode is TraceFunctionListItem && !((TraceFunctionListItem)SelectedNode).ContainsNew) || 
                        (SelectedNode.Parent is TraceFunctionListItem && !((TraceFunctionListItem)SelectedNode.Parent).ContainsNew)
                    ) {
                        // Placed right after Add FSW/PSW without a separator, keeping the add
                        // items together.
                        var item = ContextMenu.MenuItems.Cast<MenuItem>().LastOrDefault();
                        if (item?.Name != MenuItemAddFswPswParameter) {
                            ContextMenu.AddContextMenuSeparator();
                        }
                        ContextMenu.AddContextMenuItem(MenuItemAddNettodataParameter, "Add Custom Nettodata", Shortcut.CtrlShiftN);
                    }
                }

                if (SelectedNode is TraceParameterListItemNewFswPsw) {
                    ContextMenu.AddContextMenuSeparator();
                    ContextMenu.AddContextMenuItem(MenuItemDeleteFswPswParameter, "Delete FSW/PSW Parameter");
                }

                if (SelectedNode is TraceParameterListItemNewNettodata) {
                    ContextMenu.AddContextMenuSeparator();
                    ContextMenu.AddContextMenuItem(MenuItemDeleteNettodataParameter, "Delete Custom Nettodata");
                }

                // Undo is offered when the function, or the selected parameter's function, reports
                // IsChanged or has a parameter added in this session.
                if (
                    (SelectedNode is TraceFunctionListItem && (((TraceFunctionListItem)SelectedNode).IsChanged || SelectedNode.Nodes.Cast<TreeNode>().Any(n => n is TraceParameterListItemNewFswPsw || n is TraceParameterListItemNewNettodata))) ||
                    (SelectedNode.Parent is TraceFunctionListItem && (((TraceFunctionListItem)SelectedNode.Parent).IsChanged || SelectedNode.Parent.Nodes.Cast<TreeNode>().Any(n => n is TraceParameterListItemNewFswPsw || n is TraceParameterListItemNewNettodata)))
                ) {
                    var item = ContextMenu.MenuItems.Cast<MenuItem>().LastOrDefault();
                    // Undo follows a delete item without a separator.
                    if (item?.Name != MenuItemDeleteFswPswParameter && item?.Name != MenuItemDeleteNettodataParameter) {
                        ContextMenu.AddContextMenuSeparator();
                    }
                    ContextMenu.AddContextMenuItem(MenuItemUndoChanges, "Undo Changes");
                }
            }
            else {
                // Other modes: only FSW/PSW parameters can be added, deleted and undone.
                if (SelectedNode is FunctionListItemFunction || SelectedNode.Parent is FunctionListItemFunction) {
                    ContextMenu.AddContextMenuSeparator();
                    ContextMenu.AddContextMenuItem(MenuItemAddFswPswParameter, "Add FSW/PSW Parameter", Shortcut.CtrlN);
                }
                if (SelectedNode is ParameterListItemNewFswPsw) {
                    ContextMenu.AddContextMenuSeparator();
                    ContextMenu.AddContextMenuItem(MenuItemDeleteFswPswParameter, "Delete FSW/PSW Parameter");
                }
                if ((SelectedNode is FunctionListItem && SelectedNode.Nodes.Cast<TreeNode>().Any(n => n is ParameterListItemNewFswPsw)) || 
                    (SelectedNode.Parent is FunctionListItem && SelectedNode.Parent.Nodes.Cast<TreeNode>().Any(n => n is ParameterListItemNewFswPsw))
                ) {
                    var item = ContextMenu.MenuItems.Cast<MenuItem>().LastOrDefault();
                    if (item?.Name != MenuItemDeleteFswPswParameter) {
                        ContextMenu.AddContextMenuSeparator();
                    }
                    ContextMenu.AddContextMenuItem(MenuItemUndoChanges, "Undo Changes");
                }
            }
            
            // Any multiword function, or a parameter of one, offers jumping to the counterpart, in
            // every mode.
            if ((SelectedNode is FunctionListItemFunction && ((FunctionListItemFunction) SelectedNode).IsMultiWord) ||
                (SelectedNode is TraceFunctionListItemFunction && ((TraceFunctionListItemFunction) SelectedNode).IsMultiWord) ||
                (SelectedNode.Parent is FunctionListItemFunction && ((FunctionListItemFunction) SelectedNode.Parent).IsMultiWord) ||
                (SelectedNode.Parent is TraceFunctionListItemFunction && ((TraceFunctionListItemFunction) SelectedNode.Parent).IsMultiWord)
            ) {
                ContextMenu.AddContextMenuSeparator();
                ContextMenu.AddContextMenuItem(MenuItemMultiWord, "Select Multiword Counterpart");
            }
        }

        #region Context Menu Items

        /// <summary>
        /// Item names are the keys passed to AddContextMenuItem and received in ContextMenu_Click;
        /// both sides use these constants.
        /// </summary>
        const string MenuItemCopyKeyword = "MenuItemCopyKeyword";
        const string MenuItemAddFswPswParameter = "MenuItemAddFswPswParameter";
        const string MenuItemAddNettodataParameter = "MenuItemAddNettodataParameter";
        const string MenuItemDeleteFswPswParameter = "MenuItemDeleteFswPswParameter";
        const string MenuItemDeleteNettodataParameter = "MenuItemDeleteNettodataParameter";
        const string MenuItemUndoChanges = "MenuItemUndoChanges";
        const string MenuItemMultiWord = "MenuItemMultiWord";

        private void ContextMenu_Click(object sender, ContextMenuItemClickEventArgs e) {
            // Dispatches by item name; each called method acts on SelectedNode, the node the menu
            // was built for.
            switch (e.ContextMenuItemName) {
                case MenuItemCopyKeyword:
                    KeywordToClipboard();
                    break;
                case MenuItemAddFswPswParameter:
                    AddFswPswParameter();
                    break;
                case MenuItemAddNettodataParameter:
                    AddNettodataParameter();
                    break;
                case MenuItemDeleteFswPswParameter:
                    DeleteFswPswParameter();
                    break;
                case MenuItemDeleteNettodataParameter:
                    DeleteNettodataParameter();
                    break;
                case MenuItemUndoChanges:
                    UndoChanges();
                    break;
                case MenuItemMultiWord:
                    SelectMultiWordCounterPart();
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Returns false when the selection is not a list item, so Ctrl+C is not suppressed.
        /// Clipboard.SetText throws for a null or empty string.
        /// </summary>
        private bool KeywordToClipboard() {
            if (!(SelectedNode is ListItem)) {
                return false;
            }
            Clipboard.SetText(((ListItem)SelectedNode).Keyword);
            return true;
        }

        private void SelectMultiWordCounterPart() {
            // Does nothing when no counterpart exists.
            var treeNode = GetMultiWordCounterPart(SelectedNode);
            if (treeNode != null) {
                SelectNodeAndScrollIntoView(treeNode);
            }
        }
        
        /// <summary>
        /// For a function returns its counterpart; for a parameter, the counterpart's child at the
        /// same index. Null for null input, non-multiword functions, or when no counterpart with an
        /// equal child count is found.
        /// </summary>
        public TraceTreeNode GetMultiWordCounterPart(TraceTreeNode node) {
            if (node == null) {
                return null;
            }

            var functionNode = node.Parent ?? node;
            // -1 marks that the function itself was passed.
            var parameterIndex = node.Parent != null ? node.Index : -1;

            if (functionNode is FunctionListItemFunction && ((FunctionListItemFunction) functionNode).IsMultiWord) {
                return GetMultiWordCounterPart((FunctionListItemFunction) functionNode, parameterIndex);
            }

            if (functionNode is TraceFunctionListItemFunction && ((TraceFunctionListItemFunction) functionNode).IsMultiWord) {
                return GetMultiWordCounterPart((TraceFunctionListItemFunction) functionNode, parameterIndex);
            }

            return null;
        }

        private TraceTreeNode GetMultiWordCounterPart(FunctionListItemFunction parentNode, int childIndex) {
            if (parentNode == null) {
                return null;
            }

            // Counterpart: same Keyword and opposite IsMultiWordNext. The first such function
            // decides; a child count difference ends the search with null.
            var isMultiWordNext = !parentNode.IsMultiWordNext;
            var functionKeyword = parentNode.Keyword;
            foreach (FunctionListItem treeNodeFunctionListItem in Nodes) {
                if (!(treeNodeFunctionListItem is FunctionListItemFunction)) {
                    continue;
                }
                if (!((FunctionListItemFunction) treeNodeFunctionListItem).IsMultiWord) {
                    continue;
                }
                if (((FunctionListItemFunction) treeNodeFunctionListItem).IsMultiWordNext != isMultiWordNext) {
                    continue;
                }
                if (treeNodeFunctionListItem.Keyword != functionKeyword) {
                    continue;
                }

                if (treeNodeFunctionListItem.Nodes.Count != parentNode.Nodes.Count) {
                    break;
                }
                return childIndex > -1 ? treeNodeFunctionListItem.Nodes[childIndex] : treeNodeFunctionListItem;
            }
            return null;
        }

        private TraceTreeNode GetMultiWordCounterPart(TraceFunctionListItemFunction parentNode, int childIndex) {
            if (parentNode == null) {
                return null;
            }

            // Same search as the module overload, over trace function types.
            var isMultiWordNext = !parentNode.IsMultiWordNext;
            var functionKeyword = parentNode.Keyword;
            foreach (TraceFunctionListItem treeNodeFunctionListItem in Nodes) {
                if (!(treeNodeFunctionListItem is TraceFunctionListItemFunction)) {
                    continue;
                }
                if (!((TraceFunctionListItemFunction) treeNodeFunctionListItem).IsMultiWord) {
                    continue;
                }
                if (((TraceFunctionListItemFunction) treeNodeFunctionListItem).IsMultiWordNext != isMultiWordNext) {
                    continue;
                }
                if (treeNodeFunctionListItem.Keyword != functionKeyword) {
                    continue;
                }

                if (treeNodeFunctionListItem.Nodes.Count != parentNode.Nodes.Count) {
                    break;
                }
                return childIndex > -1 ? treeNodeFunctionListItem.Nodes[childIndex] : treeNodeFunctionListItem;
            }
            return null;
        }

        /// <summary>
        /// Only parameters under a function item are checked; null nodes are ignored.
        /// </summary>
        public void CheckDuplicates(ParameterListItem node, bool update) {
            if (node?.Parent is FunctionListItemFunction || node?.Parent is TraceFunctionListItemFunction) {
                CheckDuplicates((FunctionListItem)node.Parent, update);
            }
        }

        public void CheckDuplicates(FunctionListItem parentNode, bool update) {
            // Fewer than two children cannot hold duplicates, and existing flags are left
            // unchanged.
            if (parentNode?.Nodes == null || parentNode.Nodes.Count <= 1) {
                return;
            }

            // Counts each keyword among all children, loaded and new; the default string comparer
            // is ordinal and case-sensitive, so "A" and "a" are different keys.
            var duplicates = new Dictionary<string, int>();

            foreach (ParameterListItem listItem in parentNode.Nodes) {
                if (duplicates.ContainsKey(listItem.Keyword)) {
                    duplicates[listItem.Keyword]++;
                }
                else {
                    duplicates.Add(listItem.Keyword, 1);
                }
            }

            // Only new FSW/PSW parameters get a duplicate flag: keywords x, x, y flag both x items
            // if they are new and leave y unflagged. update also refreshes their fore color.
            foreach (ParameterListItem node in parentNode.Nodes) {
                if (node is ParameterListItemNewFswPsw) {
                    var newFswPswNode = (ParameterListItemNewFswPsw)node;
                    newFswPswNode.IsDuplicate = duplicates[newFswPswNode.Keyword] > 1;
                    if (update) {
                        newFswPswNode.UpdateForeColor();
                    }
                }
                else if (node is TraceParameterListItemNewFswPsw) {
                    var newFswPswNode = (TraceParameterListItemNewFswPsw)node;
                    newFswPswNode.IsDuplicate = duplicates[newFswPswNode.Keyword] > 1;
                    if (update) {
                        newFswPswNode.UpdateForeColor();
                    }
                }
            }
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e) {
            // While unfocused the control draws its own selection highlight: the old selection's
            // back color is reset before the change.
            if (!Focused) {
                SelectedNode?.ResetBackColor();
            }

            base.OnBeforeSelect(e);

            // The target node gets the non-focused selection color after base.OnBeforeSelect has
            // run.
            if (!Focused && e.Node != null) {
                e.Node.BackColor = Constants.SelectedNodeNonFocusedBackColor;
                ((TraceTreeNode)e.Node).UpdateForeColor();
            }
        }

        protected override void OnGotFocus(EventArgs e) {
            // When focus returns, the custom highlight is removed from the selection.
            SelectedNode?.ResetBackColor();
            base.OnGotFocus(e);
        }

        //**************************************************************************
        /// <summary>
        /// Overidden Dispose method for the usercontrol
        /// </summary>
        //**************************************************************************
        protected override void Dispose(bool disposing) {
            // Image list and menu are disposed whether disposing is true or false; components only
            // when disposing.
            if (ImageList != null) {
                ImageList.Images.Clear();
                ImageList.Dispose();
            }
            if (ContextMenu != null) {
                ContextMenu.Dispose();
            }
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        /// <remarks/>
        private void InitializeComponent() {
            SuspendLayout();

            CheckBoxes = true;
            FullRowSelect = true;
            LineColor = Color.Black;
            ShowLines = false;
            ShowNodeToolTips = true;
            ShowRootLines = false;
            ShowPlusMinus = false;
            
            ResumeLayout(false);
        }
        #endregion
    }
    #endregion
}
