using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using ElveBex.Classes;
using ElveBex.Classes.Differences;
using ElveBex.Classes.Functions;
using ElveBex.Classes.Functions.PropertyArrays;
using ElveBex.Classes.MultiIcons;
using ElveBex.Classes.StringWriters.Helpers;
using ElveBex.Components.Custom;
using ElveBex.Components.Find;
using ElveBex.Classes.TraceFunctions;
using ElveBex.Classes.TraceFunctions.Helpers;

namespace ElveBex.Components.TraceEditor
{
    /// <summary>
    /// Represents the panel that contains the details of a function and with options to edit the parameters of the function.
    /// </summary>
    public class TraceDetailsPanel : Components.Custom.UserControl
    {
        #region Constants

        private const String UxthemeDll = "uxtheme.dll";

        private const String MenuItemNumericModeHexadecimal = "MenuItemNumericModeHexadecimal";
        private const String MenuItemNumericModeDecimal = "MenuItemNumericModeDecimal";
        private const String MenuItemNumericModeBinary = "MenuItemNumericModeBinary";

        #endregion

        #region Variables

        private IContainer components;
        private TraceDetailsTextBox functionTextBox;
        private TraceDetailsTextBox optionsTextBox;
        private TraceDetailsTextBox parameterTextBox;
        private TraceDetailsTextBox maskTextBox;
        private TraceDetailsTextBox lengthTextBox;
        private TraceDetailsTextBox dataTextBox;
        private TraceDetailsTextBox addressTextBox;
        private Button findButton;
        private ToolTip toolTip;
        private TraceDetailsTextBox valueTextBox;
        private MenuButton numericModeButton;
        private Button fullscreenButton;
        /// <summary>
        /// This box sits at the same location as valueTextBox, (304, 56). SetFunctionNode shows it
        /// only when arrays exist, and SetParameterNode hides it again, so SetNode never leaves
        /// both visible.
        /// </summary>
        private TraceDetailsTextBox arrayTextBox;

        #endregion

        #region Structs

        /// <summary>
        /// The field order must stay Left, Top, Right, Bottom because the struct is marshaled by
        /// reference to the native theme API. Right and Bottom are exclusive; for example,
        /// Rectangle(0, 0, 10, 5) gives Right = 10 and Bottom = 5.
        /// </summary>
        private struct RECT
        {
            public int Left;
            public int Top;

            public int Right;
            public int Bottom;

            public RECT(Rectangle bounds)
            {
                Left = bounds.Left;
                Top = bounds.Top;

                Right = bounds.Right;
                Bottom = bounds.Bottom;
            }
        }

        #endregion

        #region Methods

        [DllImport(UxthemeDll, CharSet = CharSet.Auto)]
        static extern int DrawThemeBackground(IntPtr hTheme, IntPtr hdc, int iPartId, int iStateId, ref RECT pRect, ref RECT pClipRect);

        [DllImport(UxthemeDll, CharSet = CharSet.Auto)]
        public static extern IntPtr OpenThemeData(IntPtr hWnd, String classList);

        [DllImport(UxthemeDll, CharSet = CharSet.Auto)]
        public static extern int CloseThemeData(IntPtr hTheme);

        [DllImport(UxthemeDll, CharSet = CharSet.Auto)]
        static extern bool IsThemeActive();

        static bool IsThemeActiveWrapper()
        {
            // If uxtheme.dll or its entry point cannot be loaded, the P/Invoke call throws. In
            // that case the panel is treated as unthemed and falls back to the 3D border.
            try { return IsThemeActive(); }
            catch { return false; }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the numeral system used for data and lengths.
        /// </summary>
        public NumeralSystems NumeralSystem { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not the Options textbox is loading it's content.
        /// </summary>
        public bool LoadOrderOptions { get; set; }

        #endregion

        #region Events

        /// <summary>
        /// Raised when a find action is requested.
        /// </summary>
        [Category("Find"), Browsable(true), Description("Event raised when a find action is requested.")]
        public event EventHandler<FindEventArgs> Find
        {
            add { Events.AddHandler(FindEvent, value); }
            remove { Events.RemoveHandler(FindEvent, value); }
        }

        /// <summary>
        /// Raised when a find action is requested.
        /// </summary>
        public void OnFind(FindEventArgs e) { (Events[FindEvent] as EventHandler<FindEventArgs>)?.Invoke(this, e); }

        /// <summary>
        /// Raised when a fullscreen action is requested.
        /// </summary>
        [Category("Fullscreen"), Browsable(true), Description("Event raised when a fullscreen action is requested.")]
        public event EventHandler<FullscreenEventArgs> Fullscreen
        {
            add { Events.AddHandler(FullscreenEvent, value); }
            remove { Events.RemoveHandler(FullscreenEvent, value); }
        }

        /// <summary>
        /// Raised when a fullscreen action is requested.
        /// </summary>
        public void OnFullscreen(FullscreenEventArgs e) { (Events[FullscreenEvent] as EventHandler<FullscreenEventArgs>)?.Invoke(this, e); }

        /// <summary>
        /// Raised when the parameter keyword is updated.
        /// </summary>
        [Category("Keyword"), Browsable(true), Description("Raised when the parameter keyword is updated.")]
        public event EventHandler<KeywordUpdatedEventArgs> KeywordUpdated
        {
            add { Events.AddHandler(KeywordUpdatedEvent, value); }
            remove { Events.RemoveHandler(KeywordUpdatedEvent, value); }
        }

        /// <summary>
        /// Raises the parameter keyword is updated event.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        protected virtual void OnKeywordUpdated(KeywordUpdatedEventArgs e)
        {
            (Events[KeywordUpdatedEvent] as EventHandler<KeywordUpdatedEventArgs>)?.Invoke(this, e);
        }

        /// <summary>
        /// Raised when the parameter data is updated.
        /// </summary>
        [Category("Data"), Browsable(true), Description("Raised when the parameter data is updated.")]
        public event EventHandler<DataUpdatedEventArgs> DataUpdated
        {
            add { Events.AddHandler(DataUpdatedEvent, value); }
            remove { Events.RemoveHandler(DataUpdatedEvent, value); }
        }

        /// <summary>
        /// Raises the parameter data is updated event.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        protected virtual void OnDataUpdated(DataUpdatedEventArgs e)
        {
            (Events[DataUpdatedEvent] as EventHandler<DataUpdatedEventArgs>)?.Invoke(this, e);
        }

        /// <summary>
        /// Raised when the numeral system is changed.
        /// </summary>
        [Category("Decimal Mode"), Browsable(true), Description("Raised when the numeral system is changed.")]
        public event EventHandler<EventArgs> NumeralSystemChanged
        {
            add { Events.AddHandler(NumeralSystemChangedEvent, value); }
            remove { Events.RemoveHandler(NumeralSystemChangedEvent, value); }
        }

        /// <summary>
        /// Raises the numeral system changed event.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        protected virtual void OnNumeralSystemChanged(EventArgs e)
        {
            (Events[NumeralSystemChangedEvent] as EventHandler<EventArgs>)?.Invoke(this, e);
        }

        /// <summary>
        /// Each static key identifies one event in the Events list, so every key must be a distinct
        /// object.
        /// </summary>
        private static readonly object FindEvent = new object();
        private static readonly object FullscreenEvent = new object();
        private static readonly object KeywordUpdatedEvent = new object();
        private static readonly object DataUpdatedEvent = new object();
        private static readonly object NumeralSystemChangedEvent = new object();

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether the Find button is enabled or not.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if the Find button is enabled; otherwise, <c>false</c>.
        /// </value>
        public bool FindButtonEnabled
        {
            get { return findButton.Enabled; }
            set { findButton.Enabled = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Fullscreen button is enabled or not.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if the Fullscreen button is enabled; otherwise, <c>false</c>.
        /// </value>
        public bool FullscreenButtonEnabled
        {
            get { return fullscreenButton.Enabled; }
            set { fullscreenButton.Enabled = value; }
        }

        #endregion

        #region Constructors / Init / Painting

        /// <summary>
        /// Initializes a new instance of the <see cref="TraceDetailsPanel"/> class.
        /// </summary>
        public TraceDetailsPanel()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Default init of the <see cref="TraceDetailsPanel"/> class.
        /// </summary>
        private void Init()
        {
            // Double buffering together with AllPaintingInWmPaint keeps the custom border paint
            // from flickering.
            this.SetStyle(
                ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.AllPaintingInWmPaint, true);

            ResetControlAnchorStyles();

            //no initial selection
            FindButtonEnabled = false;
            FullscreenButtonEnabled = false;
        }

        /// <summary>
        /// Paints the background and the border of the panel.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.Forms.PaintEventArgs"></see> that contains the event data.</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            var themed = IsThemeActiveWrapper();
            if (themed)
            {
                var hTheme = OpenThemeData(Handle, "TREEVIEW");
                if (hTheme != IntPtr.Zero)
                {
                    //draw themed border
                    var hdc = e.Graphics.GetHdc();
                    var clientRect = new RECT(ClientRectangle);
                    var clientClipRect = new RECT(ClientRectangle);
                    // The themed part is drawn one pixel above the client area while the clip
                    // rectangle stays on it, so the top edge of the theme border is clipped away
                    // and only the left, right and bottom edges remain. The overline drawn at the
                    // end of this method takes the place of the top edge.
                    clientRect.Top--;
                    DrawThemeBackground(hTheme, hdc, 0, 0, ref clientRect, ref clientClipRect); //border
                    e.Graphics.ReleaseHdc();

                    // Each paint opens its own theme handle, so it is closed here to pair with the
                    // OpenThemeData call above.
                    CloseThemeData(hTheme);

                    //draw fill
                    using (Brush brush = new SolidBrush(BackColor))
                    {
                        // The fill starts at x = 1 and is two pixels narrower and one pixel
                        // shorter than the client area, so the one-pixel theme border on the left,
                        // right and bottom is kept. For example, a 568 x 96 panel gets a fill of
                        // 566 x 95 at (1, 0).
                        var filRect = new Rectangle(1, 0, ClientRectangle.Width - 2, ClientRectangle.Height - 1);
                        e.Graphics.FillRectangle(brush, filRect);
                    }
                }
                else
                {
                    //no themed border, fallback on normal border
                    ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Color.Black, 1, ButtonBorderStyle.Solid, Color.Empty, 0, ButtonBorderStyle.None, Color.Black, 1, ButtonBorderStyle.Solid, Color.Black, 1, ButtonBorderStyle.Solid);
                }
            }
            else
            {
                //no theme, fallback on 3d-border
                ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.Sunken, Border3DSide.Left | Border3DSide.Right | Border3DSide.Bottom);
            }

            using (var overlinePen = new Pen(themed ? SystemColors.ControlDark : SystemColors.Control))
            {
                // The line runs from x = 2 to Width - 3, which keeps it inside the side borders.
                // On a 568-pixel-wide panel it spans 2..565.
                e.Graphics.DrawLine(overlinePen, 2, 0, ClientRectangle.Width - 3, 0);
            }
        }

        #endregion

        #region (Un)setNodes

        /// <summary>
        /// Clears the details panel.
        /// </summary>
        public void Clear()
        {
            ClearFunctionNode();
            ClearParameterNode();
        }

        /// <summary>
        /// Sets the details panel.
        /// </summary>
        /// <param name="node">The <see cref="TreeNode"/> of which to set the details.</param>
        public void SetNode(TreeNode node)
        {
            // A function node clears the parameter group. A parameter node refreshes its parent
            // function too, so both groups always describe the same entry. A parameter whose
            // parent is not a function clears everything.
            if (node is FunctionListItem)
            {
                SetFunctionNode((FunctionListItem)node);
                ClearParameterNode();
            }
            else if (node is ParameterListItem && node.Parent is FunctionListItem)
            {
                SetFunctionNode((FunctionListItem)node.Parent);
                SetParameterNode((ParameterListItem)node);
            }
            else
            {
                Clear();
            }
        }

        public void CheckNode(TreeNode node)
        {
            // Only the array text is refreshed here; the array box's visibility and the other
            // boxes are left as they are.
            if (node is TraceFunctionListItemProperty)
            {
                arrayTextBox.Text = ((TraceFunctionListItemProperty)node).PropertyArrayToString();
            }
        }

        #endregion

        #region Function panel

        /// <summary>
        /// Clears the Function group of the details pane.
        /// </summary>
        private void ClearFunctionNode()
        {
            numericModeButton.Enabled = false;
            if (functionTextBox.Caption != "Function :") functionTextBox.Caption = "Function :";
            functionTextBox.Enabled = false;
            functionTextBox.Clear();
            addressTextBox.Enabled = false;
            addressTextBox.Clear();
            lengthTextBox.Enabled = false;
            lengthTextBox.Clear();
            maskTextBox.Enabled = false;
            maskTextBox.Clear();
            arrayTextBox.Visible = false;
            arrayTextBox.Enabled = false;
            arrayTextBox.Clear();
        }

        /// <summary>
        /// Sets the Function group of the details pane.
        /// </summary>
        /// <param name="node">The <see cref="ElveBex.Classes.Functions.FunctionListItem"/> of which to set the info.</param>
        private void SetFunctionNode(FunctionListItem node)
        {
            // Groups get the "Group :" caption and have no mask. Their mask box is disabled and
            // cleared instead of formatted.
            bool groupEntry = node is FunctionListItemGroup || node is TraceFunctionListItemGroup || node is DifferenceFunctionListItemGroup;

            string arrays = node.PropertyArrayToString();
            // The arrays string is computed first because it decides the array box's visibility
            // before its text is set.
            bool hasArrays = !String.IsNullOrEmpty(arrays);

            numericModeButton.Enabled = true;
            if (functionTextBox.Caption != (groupEntry ? "Group :" : "Function :")) functionTextBox.Caption = groupEntry ? "Group :" : "Function :";
            functionTextBox.Enabled = true;
            addressTextBox.Enabled = true;
            lengthTextBox.Enabled = true;
            maskTextBox.Enabled = !groupEntry;
            arrayTextBox.Visible = hasArrays;
            arrayTextBox.Enabled = hasArrays;

            functionTextBox.Text = node.Text;
            // Unresolved functions have no address, length or mask to format, so each box shows
            // "?".
            if (node is TraceFunctionListItemUnresolved)
            {
                addressTextBox.Text = "?";
                lengthTextBox.Text = "?";
                maskTextBox.Text = "?";
            }
            else
            {
                addressTextBox.Text = BlockAddress.ToString(node.Block, node.Address);
                lengthTextBox.Text = Length.ToString(node.Length, NumeralSystem);
                if (!groupEntry)
                {
                    maskTextBox.Text = Mask.ToString(
                        node is FunctionListItemMask ? ((FunctionListItemMask)node).Mask :
                        node is TraceFunctionListItemMask ? ((TraceFunctionListItemMask)node).Mask :
                        node is DifferenceFunctionListItemMask ? ((DifferenceFunctionListItemMask)node).Mask : null
                        , true, NumeralSystem);
                }
                else
                {
                    maskTextBox.Clear();
                }
            }
            // The colors follow the numeral system even when the boxes show "?".
            lengthTextBox.ForeColor = GetNumeralSystemForeColor();
            maskTextBox.ForeColor = GetNumeralSystemForeColor();
            arrayTextBox.Text = arrays;
        }

        #endregion

        #region Parameter panel

        /// <summary>
        /// Clears the Parameter group of the details pane.
        /// </summary>
        private void ClearParameterNode()
        {
            parameterTextBox.ReadOnly = true;
            parameterTextBox.Enabled = false;
            parameterTextBox.Clear();
            optionsTextBox.Enabled = false;
            optionsTextBox.Clear();
            dataTextBox.ReadOnly = true;
            dataTextBox.Enabled = false;
            dataTextBox.Clear();
            valueTextBox.Visible = false;
            valueTextBox.Enabled = false;
            valueTextBox.Clear();
        }

        /// <summary>
        /// Sets the Parameter group of the details pane.
        /// </summary>
        /// <param name="node">The <see cref="ElveBex.Classes.Functions.ParameterListItem"/> of which to set the info.</param>
        private void SetParameterNode(ParameterListItem node)
        {
            // The parameter's value box takes the same spot as the array box, so the array box is
            // hidden here whatever SetFunctionNode chose.
            arrayTextBox.Visible = false;

            // Both change flags are reset when a new node is shown. Otherwise a pending edit of
            // the previous node would be committed on the next Leave or Enter.
            ParameterChanged = DataChanged = false;

            parameterTextBox.Enabled = true;
            // When LoadOrderOptions is false, the options box stays disabled and its text is never
            // written below.
            optionsTextBox.Enabled = LoadOrderOptions;
            dataTextBox.Enabled = true;
            valueTextBox.Enabled = true;

            // Visibility must be set before the ReadOnly helpers below run. SetTextBoxSize reads
            // valueTextBox.Visible to choose between a left-anchored width that stops at the value
            // box and the full width.
            valueTextBox.Visible = (node.Value!=null);
            valueTextBox.Text = node.Value;
            
            // Unresolved parameters show "?" for data and for options (when loaded), and both
            // boxes stay read-only.
            if (node is TraceParameterListItemUnresolved || node is DifferenceParameterListItemUnresolved)
            {
                ParameterTextBox_ReadOnly(true);
                parameterTextBox.ForeColor = SystemColors.ControlText;
                parameterTextBox.Text = node.Text;
                if (LoadOrderOptions)
                {
                    optionsTextBox.Text = "?";
                }
                DataTextBox_ReadOnly(true);
                dataTextBox.Text = "?";
                dataTextBox.ForeColor = GetNumeralSystemForeColor();
            }
            else
            {
                if (LoadOrderOptions) optionsTextBox.Text = node is ParameterListItemParameter ? ((ParameterListItemParameter)node).Options : node is TraceParameterListItemParameter ? ((TraceParameterListItemParameter)node).Options : node is DifferenceParameterListItemParameter ? ((DifferenceParameterListItemParameter)node).Options : String.Empty;

                if (node is TraceParameterListItemNewNettodata)
                {
                    ParameterTextBox_ReadOnly(true);
                    parameterTextBox.ForeColor = SystemColors.ControlText;
                    parameterTextBox.Text = node.Text;
                    DataTextBox_ReadOnly(false);
                    dataTextBox.ForeColor = GetNumeralSystemForeColor(node.IsValid);
                    // Invalid nettodata shows the raw text the user typed instead of the formatted
                    // data, so the entry can still be corrected.
                    dataTextBox.Text = node.IsValid ? Data.ToString(node.Data, NumeralSystem) : ((TraceParameterListItemNewNettodata)node).StringData;
                }
                else if (node is TraceParameterListItemNewFswPsw)
                {
                    ParameterTextBox_ReadOnly(false);
                    // The keyword is shown as invalid when it fails validation or duplicates
                    // another keyword.
                    parameterTextBox.ForeColor = (((TraceParameterListItemNewFswPsw)node).IsValidKeyword && !((TraceParameterListItemNewFswPsw)node).IsDuplicate) ? SystemColors.ControlText : Constants.FunctionParameterInvalid;
                    parameterTextBox.Text = node.Keyword;
                    DataTextBox_ReadOnly(false);
                    dataTextBox.ForeColor = GetNumeralSystemForeColor(((TraceParameterListItemNewFswPsw)node).IsValidData);
                    dataTextBox.Text = ((TraceParameterListItemNewFswPsw)node).IsValidData ? Data.ToString(node.Data, NumeralSystem) : ((TraceParameterListItemNewFswPsw)node).StringData;
                }
                else if (node is ParameterListItemNewFswPsw)
                {
                    ParameterTextBox_ReadOnly(false);
                    parameterTextBox.ForeColor = (((ParameterListItemNewFswPsw)node).IsValidKeyword && !((ParameterListItemNewFswPsw)node).IsDuplicate) ? SystemColors.ControlText : Constants.FunctionParameterInvalid;
                    parameterTextBox.Text = node.Keyword;
                    DataTextBox_ReadOnly(false);
                    dataTextBox.ForeColor = GetNumeralSystemForeColor(((ParameterListItemNewFswPsw)node).IsValidData);
                    dataTextBox.Text = ((ParameterListItemNewFswPsw)node).IsValidData ? Data.ToString(node.Data, NumeralSystem) : ((ParameterListItemNewFswPsw)node).StringData;
                }
                else if (node is TraceParameterListItemParameter)
                {
                    ParameterTextBox_ReadOnly(true);
                    parameterTextBox.ForeColor = !((TraceParameterListItemParameter)node).IsDuplicate ? SystemColors.ControlText : Constants.FunctionParameterInvalid;
                    parameterTextBox.Text = node.Text;
                    DataTextBox_ReadOnly(true);
                    // For this type, as for ParameterListItemParameter, data color depends on
                    // IsErroneous, while the other parameter types use IsValidData.
                    dataTextBox.ForeColor = GetNumeralSystemForeColor(!((TraceParameterListItemParameter)node).IsErroneous);
                    dataTextBox.Text = Data.ToString(node.Data, NumeralSystem);
                }
                else if (node is ParameterListItemParameter)
                {
                    ParameterTextBox_ReadOnly(true);
                    parameterTextBox.ForeColor = !((ParameterListItemParameter)node).IsDuplicate ? SystemColors.ControlText : Constants.FunctionParameterInvalid;
                    parameterTextBox.Text = node.Text;
                    DataTextBox_ReadOnly(true);
                    dataTextBox.ForeColor = GetNumeralSystemForeColor(!((ParameterListItemParameter)node).IsErroneous);
                    dataTextBox.Text = Data.ToString(node.Data, NumeralSystem);
                }
                else
                {
                    ParameterTextBox_ReadOnly(true);
                    parameterTextBox.Text = node.Text;
                    parameterTextBox.ForeColor = SystemColors.ControlText;
                    DataTextBox_ReadOnly(true);
                    dataTextBox.ForeColor = GetNumeralSystemForeColor(node.IsValid);
                    dataTextBox.Text = Data.ToString(node.Data, NumeralSystem);
                }
            }
        }

        /// <summary>
        /// Changes the keyword textbox read-only state.
        /// </summary>
        /// <param name="isReadOnly">If true, the textbox is set to Read-Only.</param>
        private void ParameterTextBox_ReadOnly(bool isReadOnly)
        {
            // When switching to read-only, the size is applied before the ReadOnly flag; when
            // switching to editable, it is applied after. SetTextBoxSize runs exactly once in
            // either case.
            if (isReadOnly)
            {
                SetTextBoxSize(parameterTextBox);
            }
            parameterTextBox.ReadOnly = isReadOnly;
            if (!isReadOnly)
            {
                SetTextBoxSize(parameterTextBox);
            }
            parameterTextBox.CharacterCasing = isReadOnly ? CharacterCasing.Normal : CharacterCasing.Lower;
            // Editable keywords are limited to 25 characters and forced to lower case. Read-only
            // display uses 32767, the default TextBox limit, with normal casing.
            parameterTextBox.MaxLength = isReadOnly ? 32767 : 25;
        }

        /// <summary>
        /// Changes the data textbox read-only state.
        /// </summary>
        /// <param name="isReadOnly">If true, the textbox is set to Read-Only.</param>
        private void DataTextBox_ReadOnly(bool isReadOnly)
        {
            if (isReadOnly)
            {
                SetTextBoxSize(dataTextBox);
            }
            dataTextBox.ReadOnly = isReadOnly;
            if (!isReadOnly)
            {
                SetTextBoxSize(dataTextBox);
            }
        }

        /// <summary>
        /// Flashes both textboxes if they have incorrect data.
        /// </summary>
        /// <param name="nettodata">If true the data has been added as Nettodata.</param>
        public void FlashInvalidParameters(bool nettodata)
        {
            if (!nettodata)
            {
                // The check uses the current ForeColor, so it depends on invalid entries having
                // been painted with FunctionParameterInvalid. For nettodata the keyword is not
                // editable, so only the data box can flash.
                if (parameterTextBox.ForeColor.Equals(Constants.FunctionParameterInvalid)) parameterTextBox.FlashBorder();
            }
            if (dataTextBox.ForeColor.Equals(Constants.FunctionParameterInvalid)) dataTextBox.FlashBorder();
        }

        /// <summary>
        /// Sets the size and anchor of a textbox.
        /// </summary>
        /// <param name="textBox">The textbox of which to set the size and anchor.</param>
        private void SetTextBoxSize(TraceDetailsTextBox textBox)
        {
            // With the value box shown, the text box stretches up to the value box's left edge and
            // is anchored only to the left. This keeps resizing from pushing it over the value
            // box. For example, Left = 8 and valueTextBox.Left = 304 give a width of 296. Without
            // the value box it takes functionTextBox's width and anchors to the right as well.
            textBox.Width = valueTextBox.Visible ? valueTextBox.Left - textBox.Left : functionTextBox.Width;
            textBox.Anchor = valueTextBox.Visible ? AnchorStyles.Top | AnchorStyles.Left : AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        }

        /// <summary>
        /// Gets the foreground color of the length or data textbox.
        /// The color depends on the numeral system mode.
        /// </summary>
        /// <param name="isValid">Indicated whether the value should be considered valid, if not the result will always be invalid.</param>
        /// <returns>The foreground color related to the numeral system mode and the value's validity.</returns>
        private Color GetNumeralSystemForeColor(bool isValid)
        {
            // Invalid data always gets the invalid color, whatever the numeral system.
            if (!isValid)
            {
                return Constants.FunctionParameterInvalid;
            }
            return GetNumeralSystemForeColor();
        }

        /// <summary>
        /// Gets the foreground color of the length or data textbox.
        /// The color depends on the numeral system mode.
        /// </summary>
        /// <returns>The foreground color related to the numeral system mode.</returns>
        private Color GetNumeralSystemForeColor()
        {
            switch (NumeralSystem)
            {
                case NumeralSystems.Hexadecimal:
                    return SystemColors.ControlText;
                case NumeralSystems.Decimal:
                    return Constants.DecimalModeForeColor;
                case NumeralSystems.Binary:
                    return Constants.BinaryModeForeColor;
                default:
                    return SystemColors.ControlText;
            }
        }

        #endregion

        #region Data and parameter textbox handling

        /// <summary>
        /// Gets or sets a value indicating whether the Parameter has changed.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if the Parameter has changed; otherwise, <c>false</c>.
        /// </value>
        private bool ParameterChanged { get; set; }

        /// <summary>
        /// Catches the leave event and updates the parameter.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ParameterTextBox_Leave(object sender, EventArgs e)
        {
            // Leaving the box commits the keyword only if it is editable and was changed since the
            // node was set or last committed.
            if (parameterTextBox.ReadOnly || !ParameterChanged) return;
            UpdateParameter(true);
            ParameterChanged = false;
        }

        /// <summary>
        /// Catches the keywords text changed event and updates the parameter.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ParameterTextBox_TextChanged(object sender, EventArgs e)
        {
            // Every keystroke raises a non-committing update (update = false), so the color can
            // show validity while typing.
            if (parameterTextBox.ReadOnly) return;
            ParameterChanged = true;
            UpdateParameter(false);
        }

        /// <summary>
        /// Catches the key-down event of the keywords textbox and updates the parameter.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
        private void ParameterTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Space forces a validation check even when nothing changed. Enter and Ctrl+Enter
            // commit only a changed keyword.
            bool checkEntry = e.KeyData == (Keys.Control | Keys.Space);
            if (parameterTextBox.ReadOnly || (!ParameterChanged && !checkEntry)) return;
            if (e.KeyData == Keys.Enter || e.KeyData == (Keys.Control | Keys.Enter) || checkEntry)
            {
                e.SuppressKeyPress = true; //don't give the beep sound
                UpdateParameter(true, checkEntry);
                ParameterChanged = false;
            }
        }


        /// <summary>
        /// Handles the KeyPress event of the ParameterTextBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
        private void ParameterTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (parameterTextBox.ReadOnly) return;

            if (IsValidParameterKeywordCharacter(e.KeyChar) || e.KeyChar == ' ')
            {
                // When using a virtual keyboard the result of text cannot be validated via TextPaste, so we need to do it here
                if (parameterTextBox.Text.Length >= parameterTextBox.MaxLength && parameterTextBox.SelectionLength < 1)
                {
                    e.Handled = true;
                }
                else if (e.KeyChar == ' ') // only replace the inbetween
                {
                    // A typed space is stored as an underscore, since space is not a keyword
                    // character.
                    e.KeyChar = '_';
                }
            }
            else if (e.KeyChar > 31) //no control character
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles the TextPaste event of the ParameterTextBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ElveBex.Components.CustomTextBox.TextPasteEventArgs"/> instance containing the event data.</param>
        private void ParameterTextBox_TextPaste(object sender, CustomTextBox.TextPasteEventArgs e)
        {
            // Pasted text is filtered the same way as typed text: characters outside the set are
            // dropped and spaces become underscores. At most MaxLength of the kept characters
            // survive; for example, "ab c!d" becomes "ab_cd". The count covers only the pasted
            // characters.
            int count = 0;
            var newText = new StringBuilder();
            var text = e.Text;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (IsValidParameterKeywordCharacter(c) || c == ' ')
                {
                    newText.Append( c !=' '? c : '_'); // only replace the inbetween
                    count++;
                    if (count == parameterTextBox.MaxLength) break;
                }
            }
            e.Text = newText.ToString();
        }

        /// <summary>
        /// Determines whether a character is valid for replacing/inserting into an existing parameter name.
        /// </summary>
        /// <param name="c">The character in question.</param>
        /// <returns>
        ///   <c>true</c> if character is [A-Za-z0-9%&amp;-./_]; otherwise, <c>false</c>.
        /// </returns>
        private static bool IsValidParameterKeywordCharacter(char c)
        {
            // Only ASCII letters, digits and %&-./_ are accepted. Space is handled separately by
            // the callers, which map it to underscore.
            return ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || c == '%' || c == '&' || c == '-' || c == '.' || c == '/' || c == '_');
        }

        /// <summary>
        /// Updates the parameter.
        /// </summary>
        /// <param name="update">If true the parameter is changed back to the previous value.</param>
        /// <param name="checked">If checked and invalid the parameter is changed back to the previous value.</param>
        public void UpdateParameter(bool update, bool @checked = false)
        {
            // The revert/commit flag is passed on only when the keyword was actually edited. A
            // Ctrl+Space check on unchanged text therefore reports update as false. The text color
            // follows the IsValid value the handler leaves in the args.
            var e = new KeywordUpdatedEventArgs(parameterTextBox.Text, update && ParameterChanged, @checked);
            OnKeywordUpdated(e);
            parameterTextBox.ForeColor = e.IsValid ? SystemColors.ControlText : Constants.FunctionParameterInvalid;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Data has changed.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if the Data has changed; otherwise, <c>false</c>.
        /// </value>
        private bool DataChanged { get; set; }

        /// <summary>
        /// Catches the leave event and updates the parameter data.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void DataTextBox_Leave(object sender, EventArgs e)
        {
            if (dataTextBox.ReadOnly || !DataChanged) return;
            UpdateData(true);
            DataChanged = false;
        }

        /// <summary>
        /// Catches the data textbox text changed event and updates the parameter data.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void DataTextBox_TextChanged(object sender, EventArgs e)
        {
            if (dataTextBox.ReadOnly) return;
            DataChanged = true;
            UpdateData(false);
        }

        private void DataTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            bool checkEntry = e.KeyData == (Keys.Control | Keys.Space);
            // Ctrl+Space checks even unchanged data. Enter and Ctrl+Enter commit only after an
            // edit.
            if (dataTextBox.ReadOnly || (!DataChanged && !checkEntry)) return;
            if (e.KeyData == Keys.Enter || e.KeyData == (Keys.Control | Keys.Enter) || checkEntry)
            {
                e.SuppressKeyPress = true; //don't give the beep sound
                UpdateData(true, checkEntry);
                DataChanged = false;
            }
        }

        /// <summary>
        /// Updates the data.
        /// </summary>
        /// <param name="update">If true the data is changed back to the previous value.</param>
        /// <param name="checked">If true the data is changed back to the previous value.</param>
        public void UpdateData(bool update, bool @checked = false)
        {
            // The data field follows the same rules as the keyword: commit only when changed, and
            // recolor from IsValid. The value box also shows the converted value the handler
            // returns.
            var e = new DataUpdatedEventArgs(dataTextBox.Text, update && DataChanged, @checked);
            OnDataUpdated(e);
            dataTextBox.ForeColor = GetNumeralSystemForeColor(e.IsValid);
            valueTextBox.Text = e.Value;
        }

        #endregion

        #region FindButton & FullscreenButton

        /// <summary>
        /// Catches the find button click event and raises up the find event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void FindButton_Click(object sender, EventArgs e)
        {
            OnFind(new FindEventArgs(findButton, Components.Find.Enumerations.FindActions.Activate));

            // Turning the tooltip off and on again hides a tooltip still shown over the button,
            // while keeping it active for later hovers.
            toolTip.Active = false;
            toolTip.Active = true;
        }

        #endregion

        #region NumericModeButton

        /// <summary>
        /// Updates the icons of the find, numeral system and fullscreen buttons on document load.
        /// </summary>
        /// <param name="e">A <see cref="System.EventArgs"/> that contains the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            // The icons are scaled from the current DPI before base.OnLoad raises Load, so Load
            // handlers already see the final images.
            findButton.Image = MultiIconConverter.ToImage(SystemMultiIcons.Find, SystemMultiIcons.GetSmallIconSize(GetDpiScale()), MultiIconConverterScalingModes.KeepAspectRatio, ContentAlignment.MiddleCenter, false);
            numericModeButton.Image = MultiIconConverter.ToImage(Resource.HexDec, SystemMultiIcons.GetSmallIconSize(GetDpiScale()), MultiIconConverterScalingModes.KeepAspectRatio, ContentAlignment.MiddleCenter, false);
            fullscreenButton.Image = MultiIconConverter.ToImage(Resource.Fullscreen, SystemMultiIcons.GetSmallIconSize(GetDpiScale()), MultiIconConverterScalingModes.KeepAspectRatio, ContentAlignment.MiddleCenter, false);

            base.OnLoad(e);
        }

        /// <summary>
        /// Gets the dpi scale for the program its window.
        /// </summary>
        private SizeF GetDpiScale()
        {
            //default scale
            SizeF dpiScale = new SizeF(1f, 1f);

            using (Graphics display = CreateGraphics())
            {
                // 96 DPI counts as scale 1. For example, 144 DPI gives 1.5 and 120 DPI gives 1.25.
                dpiScale.Width = display.DpiX / 96;
                dpiScale.Height = display.DpiY / 96;
            }
            return dpiScale;
        }

        /// <summary>
        /// Catches the context menu popup event of the numeral system button.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ElveBex.Components.Custom.ContextMenuPopupEventArgs"/> instance containing the event data.</param>
        private void NumericModeButton_ContextMenuPopup(object sender, ContextMenuPopupEventArgs e)
        {
            // The tooltip is off while the menu is built. Items are added on every popup, and the
            // check mark follows the current numeral system.
            toolTip.Active = false;

            e.ContextMenu.AddCheckedContextMenuItem(MenuItemNumericModeHexadecimal, "Hexadecimal", NumeralSystem == NumeralSystems.Hexadecimal);
            e.ContextMenu.AddCheckedContextMenuItem(MenuItemNumericModeDecimal, "Decimal", NumeralSystem == NumeralSystems.Decimal);
            e.ContextMenu.AddCheckedContextMenuItem(MenuItemNumericModeBinary, "Binary", NumeralSystem == NumeralSystems.Binary);

            toolTip.Active = true;
        }

        /// <summary>
        /// Catches the context menu click event of the numeral system button and changes the numeral system accordingly.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ElveBex.Components.Custom.ContextMenuItemClickEventArgs"/> instance containing the event data.</param>
        private void NumericModeButton_ContextMenuItemClick(object sender, ContextMenuItemClickEventArgs e)
        {
            // The item names must match the ones added in the popup handler. An unknown name
            // leaves the mode unchanged, but the change event is still raised.
            if (e.ContextMenuItemName == MenuItemNumericModeHexadecimal)
            {
                NumeralSystem = NumeralSystems.Hexadecimal;
            }
            else if (e.ContextMenuItemName == MenuItemNumericModeDecimal)
            {
                NumeralSystem = NumeralSystems.Decimal;
            }
            else if (e.ContextMenuItemName == MenuItemNumericModeBinary)
            {
                NumeralSystem = NumeralSystems.Binary;
            }
            OnNumeralSystemChanged(e);
        }

        /// <summary>
        /// Catches the numeral system button click event and switches the numeral system.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void NumericModeButton_Click(object sender, EventArgs e)
        {
            toolTip.Active = false;

            // Exactly one of Shift, Alt or Ctrl toggles between binary and hexadecimal; from
            // decimal it goes to binary. Combined modifiers count as a plain click.
            if (ModifierKeys == Keys.Shift || ModifierKeys == Keys.Alt || ModifierKeys == Keys.Control)
            {
                switch (NumeralSystem)
                {
                    case NumeralSystems.Binary:
                        NumeralSystem = NumeralSystems.Hexadecimal;
                        break;
                    default:
                        NumeralSystem = NumeralSystems.Binary;
                        break;
                }
            }
            else
            {
                // A plain click toggles between hexadecimal and decimal. From binary it goes back
                // to hexadecimal.
                switch (NumeralSystem)
                {
                    case NumeralSystems.Hexadecimal:
                        NumeralSystem = NumeralSystems.Decimal;
                        break;
                    default:
                        NumeralSystem = NumeralSystems.Hexadecimal;
                        break;
                }
            }
            // The panel does not redraw its boxes here. NumeralSystem is read when a node is next
            // set and in the color lookups.
            OnNumeralSystemChanged(e);

            toolTip.Active = true;
        }

        #endregion

        #region FullscreenButton

        private void FullscreenButton_Click(object sender, EventArgs e)
        {
            OnFullscreen(new FullscreenEventArgs(fullscreenButton, FullscreenActions.Toggle));

            toolTip.Active = false;
            toolTip.Active = true;
        }

        #endregion

        #region Focus handling

        public void FocusAddTextBox()
        {
            // The first editable box is focused: the keyword, then the data. If neither is
            // editable, the panel itself takes focus.
            if (parameterTextBox.Enabled && !parameterTextBox.ReadOnly)
            {
                parameterTextBox.Focus();
            }
            else if (dataTextBox.Enabled && !dataTextBox.ReadOnly)
            {
                dataTextBox.Focus();
            }
            else
            {
                Focus();
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip and the numeral system button, so disposing it releases
            // both.
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialize the back-end component designer components.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            functionTextBox = new TraceDetailsTextBox();
            optionsTextBox = new TraceDetailsTextBox();
            parameterTextBox = new TraceDetailsTextBox();
            maskTextBox = new TraceDetailsTextBox();
            lengthTextBox = new TraceDetailsTextBox();
            dataTextBox = new TraceDetailsTextBox();
            addressTextBox = new TraceDetailsTextBox();
            findButton = new Button();
            toolTip = new ToolTip(components);
            numericModeButton = new MenuButton(components);
            fullscreenButton = new Button();
            valueTextBox = new TraceDetailsTextBox();
            arrayTextBox = new TraceDetailsTextBox();
            SuspendLayout();
            // 
            // functionTextBox
            // 
            functionTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            functionTextBox.Caption = "Function :";
            functionTextBox.Enabled = false;
            functionTextBox.Location = new Point(8, 8);
            functionTextBox.MaxLength = 32767;
            functionTextBox.MinimumSize = new Size(96, 16);
            functionTextBox.Name = "functionTextBox";
            functionTextBox.ReadOnly = true;
            functionTextBox.SelectionLength = 0;
            functionTextBox.SelectionStart = 0;
            functionTextBox.Size = new Size(520, 16);
            functionTextBox.TabIndex = 0;
            functionTextBox.TabStop = false;
            // 
            // optionsTextBox
            // 
            optionsTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            optionsTextBox.Caption = "Options :";
            optionsTextBox.Enabled = false;
            optionsTextBox.Location = new Point(8, 72);
            optionsTextBox.MaxLength = 32767;
            optionsTextBox.MinimumSize = new Size(96, 16);
            optionsTextBox.Name = "optionsTextBox";
            optionsTextBox.ReadOnly = true;
            optionsTextBox.SelectionLength = 0;
            optionsTextBox.SelectionStart = 0;
            optionsTextBox.Size = new Size(520, 16);
            optionsTextBox.TabIndex = 8;
            optionsTextBox.TabStop = false;
            // 
            // parameterTextBox
            // 
            parameterTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            parameterTextBox.Caption = "Parameter :";
            parameterTextBox.Enabled = false;
            parameterTextBox.Location = new Point(8, 40);
            parameterTextBox.MaxLength = 32767;
            parameterTextBox.MinimumSize = new Size(96, 16);
            parameterTextBox.Name = "parameterTextBox";
            parameterTextBox.ReadOnly = true;
            parameterTextBox.SelectionLength = 0;
            parameterTextBox.SelectionStart = 0;
            parameterTextBox.Size = new Size(520, 16);
            parameterTextBox.TabIndex = 5;
            parameterTextBox.TabStop = false;
            parameterTextBox.TextChanged += ParameterTextBox_TextChanged;
            parameterTextBox.TextPaste += ParameterTextBox_TextPaste;
            parameterTextBox.KeyDown += ParameterTextBox_KeyDown;
            parameterTextBox.KeyPress += ParameterTextBox_KeyPress;
            parameterTextBox.Leave += ParameterTextBox_Leave;
            // 
            // maskTextBox
            // 
            maskTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            maskTextBox.Caption = "Mask :";
            maskTextBox.Enabled = false;
            maskTextBox.Location = new Point(304, 24);
            maskTextBox.MaxLength = 32767;
            maskTextBox.MinimumSize = new Size(96, 16);
            maskTextBox.Name = "maskTextBox";
            maskTextBox.ReadOnly = true;
            maskTextBox.SelectionLength = 0;
            maskTextBox.SelectionStart = 0;
            maskTextBox.Size = new Size(224, 16);
            maskTextBox.TabIndex = 3;
            maskTextBox.TabStop = false;
            // 
            // lengthTextBox
            // 
            lengthTextBox.Caption = "Length :";
            lengthTextBox.Enabled = false;
            lengthTextBox.Location = new Point(176, 24);
            lengthTextBox.MaxLength = 32767;
            lengthTextBox.MinimumSize = new Size(96, 16);
            lengthTextBox.Name = "lengthTextBox";
            lengthTextBox.ReadOnly = true;
            lengthTextBox.SelectionLength = 0;
            lengthTextBox.SelectionStart = 0;
            lengthTextBox.Size = new Size(128, 16);
            lengthTextBox.TabIndex = 2;
            lengthTextBox.TabStop = false;
            // 
            // dataTextBox
            // 
            dataTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dataTextBox.Caption = "Data :";
            dataTextBox.CharacterCasing = CharacterCasing.Upper;
            dataTextBox.Enabled = false;
            dataTextBox.Location = new Point(8, 56);
            dataTextBox.MaxLength = 32767;
            dataTextBox.MinimumSize = new Size(96, 16);
            dataTextBox.Name = "dataTextBox";
            dataTextBox.ReadOnly = true;
            dataTextBox.SelectionLength = 0;
            dataTextBox.SelectionStart = 0;
            dataTextBox.Size = new Size(520, 16);
            dataTextBox.TabIndex = 6;
            dataTextBox.TabStop = false;
            dataTextBox.TextChanged += DataTextBox_TextChanged;
            dataTextBox.KeyDown += DataTextBox_KeyDown;
            dataTextBox.Leave += DataTextBox_Leave;
            // 
            // addressTextBox
            // 
            addressTextBox.Caption = "Address :";
            addressTextBox.Enabled = false;
            addressTextBox.Location = new Point(8, 24);
            addressTextBox.MaxLength = 32767;
            addressTextBox.MinimumSize = new Size(96, 16);
            addressTextBox.Name = "addressTextBox";
            addressTextBox.ReadOnly = true;
            addressTextBox.SelectionLength = 0;
            addressTextBox.SelectionStart = 0;
            addressTextBox.Size = new Size(168, 16);
            addressTextBox.TabIndex = 1;
            addressTextBox.TabStop = false;
            // 
            // findButton
            // 
            findButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            findButton.BackColor = SystemColors.Control;
            findButton.Location = new Point(536, 8);
            findButton.Name = "findButton";
            findButton.Size = new Size(24, 24);
            findButton.TabIndex = 9;
            toolTip.SetToolTip(findButton, "Find (Ctrl+F)");
            findButton.UseVisualStyleBackColor = true;
            findButton.Click += FindButton_Click;
            // 
            // toolTip
            // 
            toolTip.ShowAlways = true;
            // 
            // numericModeButton
            // 
            numericModeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            numericModeButton.BackColor = SystemColors.Control;
            numericModeButton.Enabled = false;
            numericModeButton.Location = new Point(536, 36);
            numericModeButton.Name = "numericModeButton";
            numericModeButton.Size = new Size(24, 24);
            numericModeButton.Style = ElveBex.Components.Custom.ContextMenuButtonStyle.HiddenContextMenu;
            numericModeButton.TabIndex = 10;
            toolTip.SetToolTip(numericModeButton, "Change numeral system (Ctrl+B)");
            numericModeButton.UseVisualStyleBackColor = true;
            numericModeButton.ContextMenuPopup += NumericModeButton_ContextMenuPopup;
            numericModeButton.ContextMenuItemClick += NumericModeButton_ContextMenuItemClick;
            numericModeButton.Click += NumericModeButton_Click;
            // 
            // fullscreenButton
            // 
            fullscreenButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            fullscreenButton.BackColor = SystemColors.Control;
            fullscreenButton.Location = new Point(536, 64);
            fullscreenButton.Name = "fullscreenButton";
            fullscreenButton.Size = new Size(24, 24);
            fullscreenButton.TabIndex = 11;
            toolTip.SetToolTip(fullscreenButton, "Toggle fullscreen (F11)");
            fullscreenButton.UseVisualStyleBackColor = true;
            fullscreenButton.Click += FullscreenButton_Click;
            // 
            // valueTextBox
            // 
            valueTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            valueTextBox.Caption = "Value :";
            valueTextBox.Location = new Point(304, 56);
            valueTextBox.MaxLength = 32767;
            valueTextBox.MinimumSize = new Size(96, 16);
            valueTextBox.Name = "valueTextBox";
            valueTextBox.ReadOnly = true;
            valueTextBox.SelectionLength = 0;
            valueTextBox.SelectionStart = 0;
            valueTextBox.Size = new Size(224, 16);
            valueTextBox.TabIndex = 7;
            valueTextBox.TabStop = false;
            // 
            // arrayTextBox
            // 
            arrayTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            arrayTextBox.Caption = "Array :";
            arrayTextBox.Location = new Point(304, 56);
            arrayTextBox.MaxLength = 32767;
            arrayTextBox.MinimumSize = new Size(96, 16);
            arrayTextBox.Name = "arrayTextBox";
            arrayTextBox.ReadOnly = true;
            arrayTextBox.SelectionLength = 0;
            arrayTextBox.SelectionStart = 0;
            arrayTextBox.Size = new Size(224, 16);
            arrayTextBox.TabIndex = 4;
            arrayTextBox.TabStop = false;
            // 
            // TraceDetailsPanel
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(arrayTextBox);
            Controls.Add(numericModeButton);
            Controls.Add(dataTextBox);
            Controls.Add(parameterTextBox);
            Controls.Add(valueTextBox);
            Controls.Add(fullscreenButton);
            Controls.Add(findButton);
            Controls.Add(addressTextBox);
            Controls.Add(functionTextBox);
            Controls.Add(optionsTextBox);
            Controls.Add(maskTextBox);
            Controls.Add(lengthTextBox);
            Name = "TraceDetailsPanel";
            Size = new Size(568, 96);
            ResumeLayout(false);
        }
    }
}
