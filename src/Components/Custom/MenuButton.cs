using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ElveBex.Components.Custom
{
    /// <summary>
    /// Depending on Style, a click runs the normal Click, opens the menu, or in split mode opens
    /// the menu only when pressed on the arrow part at the right.
    /// </summary>
    public class MenuButton : Button
    {
        /// <summary>
        /// Occurs before the containing menu is displayed.
        /// </summary>
        [Category("Action")]
        [Browsable(true)]
        [Description("Occurs before the containing menu is displayed.")]
        public event EventHandler<ContextMenuPopupEventArgs> ContextMenuPopup
        {
            add { Events.AddHandler(ContextMenuPopupEvent, value); }
            remove { Events.RemoveHandler(ContextMenuPopupEvent, value); }
        }

        private static readonly object ContextMenuPopupEvent = new object();

        /// <summary>
        /// Raises the <see cref="E:ContextMenuPopup"/> event.
        /// </summary>
        /// <param name="e">A <see cref="ContextMenuPopupEventArgs"/> object that contains the event data.</param>
        public virtual void OnContextMenuPopup(ContextMenuPopupEventArgs e)
        {
            var eventHandler = Events[ContextMenuPopupEvent] as EventHandler<ContextMenuPopupEventArgs>;
            if (eventHandler != null)
            {
                eventHandler(this, e);
            }
        }

        /// <summary>
        /// Occurs when a context menu item is clicked.
        /// </summary>
        [Category("Action")]
        [Browsable(true)]
        [Description("Occurs when a context menu item is clicked.")]
        public event EventHandler<ContextMenuItemClickEventArgs> ContextMenuItemClick
        {
            add { Events.AddHandler(ContextMenuItemClickEvent, value); }
            remove { Events.RemoveHandler(ContextMenuItemClickEvent, value); }
        }

        private static readonly object ContextMenuItemClickEvent = new object();

        /// <summary>
        /// Raises the <see cref="E:ContextMenuItemClick"/> event.
        /// </summary>
        /// <param name="e">A <see cref="System.EventArgs"/> object that contains the event data.</param>
        public virtual void OnContextMenuItemClick(ContextMenuItemClickEventArgs e)
        {
            var eventHandler = Events[ContextMenuItemClickEvent] as EventHandler<ContextMenuItemClickEventArgs>;
            if (eventHandler != null)
            {
                eventHandler(this, e);
            }
        }

        /// <summary>
        /// Gets or sets the style of this menu button.
        /// </summary>
        /// <value>
        /// A <see cref="ContextMenuButtonStyle"/> that specifies the style of this menu button.<br/>
        /// <b>Default value is <see cref="ContextMenuButtonStyle.Button"/>.</b>
        /// </value>
        [Category("Behavior")]
        [Browsable(true)]
        [DefaultValue(typeof(ContextMenuButtonStyle), "Button")]
        [Description("The style of this menu button.")]
        public ContextMenuButtonStyle Style { get; set; }

        [Browsable(false)]
        public new ContextMenu ContextMenu
        {
            // This cast holds because Init always assigns a custom ContextMenu to the base
            // property.
            get { return (ContextMenu)base.ContextMenu; }
        }

        [Browsable(false)]
        public override System.Windows.Forms.ContextMenuStrip ContextMenuStrip
        {
            get { return base.ContextMenuStrip; }
            set { base.ContextMenuStrip = value; }
        }

        private const string UxthemeDll = "uxtheme.dll";

        [DllImport(UxthemeDll, CharSet = CharSet.Auto)]
        private static extern bool IsThemeActive();

        /// <summary>
        /// Any failure of the native call counts as no theme, so the plain menu offset is used.
        /// </summary>
        private static bool IsThemeActiveWrapper()
        {
            try
            {
                return IsThemeActive();
            }
            catch
            {
                return false;
            }
        }

        private System.ComponentModel.IContainer components = null;

        public MenuButton()
        {
            InitializeComponent();
            Init();
        }

        public MenuButton(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();
            Init();
        }

        private void Init()
        {
            // A new menu is made for each button and is disposed together with it in Dispose.
            var contextMenu = new ContextMenu();
            contextMenu.Popup += ContextMenu_Popup;
            contextMenu.ContextMenuItemClick += ContextMenu_Click;
            base.ContextMenu = contextMenu;
        }

        public void ShowContextMenu()
        {
            // Themed buttons drop the menu at (3, Height - 1) to line up with the themed border;
            // classic ones drop it at (0, Height).
            var contextMenuPoint = IsThemeActiveWrapper() ? new Point(3, Height - 1) : new Point(0, Height);
            ContextMenu.Show(this, contextMenuPoint);
        }

        protected override void OnClick(EventArgs e)
        {
            // The flags must be read before they are cleared below, because a Space press or a
            // press over the arrow area turns a normal click into opening the menu.
            bool showCM = (Style == ContextMenuButtonStyle.ContextMenu ||
                IsSpaceKeyDown ||
                IsMouseDownOverContextMenuRectangle);

            // All press and hover flags are cleared before the menu opens, so the button is
            // painted released while the menu is shown.
            IsSpaceKeyDown = false;
            IsMouseDown = false;
            IsMouseDownOverContextMenuRectangle = false;
            IsMouseOverContextMenuRectangle = false;
            //No needs to calls Button.PerformClick

            Invalidate();
            var contextMenuPoint = IsThemeActiveWrapper() ? new Point(3, Height - 1) : new Point(0, Height);

            if (showCM)
            {
                ContextMenu.Show(this, contextMenuPoint);
                return;
            }

            // Click handlers run only when the menu is not opened.
            base.OnClick(e);
        }
        
        private Rectangle ContextMenuRectangle { get; set; }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.Paint"/> event.
        /// </summary>
        /// <param name="e">A <see cref="System.Windows.Forms.PaintEventArgs"/> that contains the event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Button and HiddenContextMenu draw no arrow, so ContextMenuRectangle keeps its
            // previous value and clicks cannot land on it.
            if (Style == ContextMenuButtonStyle.Button || Style == ContextMenuButtonStyle.HiddenContextMenu) return;

            var g = e.Graphics;
            // Scale relative to 96 DPI; at 144 DPI the factor is 1.5.
            var dpiFactor = new SizeF(1, 1) { Width = g.DpiX / 96, Height = g.DpiY / 96 };

            //Pressed (ContextMenu rectangle)
            var pr = (IsMouseDown && IsMouseOver || IsSpaceKeyDown) && !IsThemeActiveWrapper() ? 1 : 0;
            // At a factor of 1.5: crx = 9, crw = Round(10.5) = 11, crh = 6, giving crWidth = 11 +
            // 18 - 1 = 28 pixels at the right edge.
            var crx = (int)(6 * dpiFactor.Width); //fragment horizontal margin
            var crw = (int)Math.Round(7 * dpiFactor.Width, MidpointRounding.AwayFromZero);
            var crh = (int)Math.Round(4 * dpiFactor.Width, MidpointRounding.AwayFromZero);
            var crWidth = crw + 2 * crx - 1; //fragment width
            // The rectangle is recomputed on every paint, so hit-testing for mouse presses uses
            // the size from the last paint.
            ContextMenuRectangle = new Rectangle(Width - crWidth, 0, crWidth, Height);

            if (Style == ContextMenuButtonStyle.SplitButton)
            {
                //Mouse Over ContextMenu rectangle || Mouse Down ContextMenu rectangle || Space key down
                if (IsMouseOverContextMenuRectangle || IsMouseDownOverContextMenuRectangle || IsSpaceKeyDown)
                {
                    using (Brush sFill = new SolidBrush(Color.FromArgb(64, SystemColors.ButtonShadow)))
                    {
                        g.FillRectangle(sFill, new Rectangle(ContextMenuRectangle.Left + pr, ContextMenuRectangle.Top + 2 + pr, ContextMenuRectangle.Width - 2, ContextMenuRectangle.Bottom - 4));
                    }
                }

                //Separator line
                using (Brush sFill = new SolidBrush(SystemColors.ButtonShadow))
                {
                    // The one-pixel separator is inset 4 pixels from the top and bottom edges.
                    g.FillRectangle(sFill, new Rectangle(ContextMenuRectangle.Left + pr, 4 + pr, 1, Height - 8));
                }
            }

            //Menu fragment
            using (Brush tFill = Enabled ? new SolidBrush(SystemColors.ControlText) : new SolidBrush(SystemColors.GrayText))
            {
                var crcx = ContextMenuRectangle.Left + crx + pr - 1;
                // The triangle is centred on the height; pr shifts it one pixel while pressed, but
                // only when no theme is active.
                var crcy = (int)Math.Round(Height / 2f, MidpointRounding.AwayFromZero) - crh / 2 + pr;
                g.FillPolygon(tFill, new[]
                {
                    new Point(crcx, crcy),
                    new Point(crcx + crw, crcy),
                    new Point(crcx + crw / 2, crcy + crh),
                });
            }
        }

        /// <summary>
        /// <see langword="true"/> if mouse down; otherwise, <see langword="false"/>.
        /// </summary>
        private bool IsMouseDown { get; set; }
        /// <summary>
        /// <see langword="true"/> if mouse down over <see cref="ContextMenuRectangle"/>; otherwise, <see langword="false"/>.
        /// </summary>
        private bool IsMouseDownOverContextMenuRectangle { get; set; }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.MouseDown"/> event.
        /// </summary>
        /// <param name="e">A <see cref="System.Windows.Forms.MouseEventArgs"/> that contains the event data.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // A left press records whether it started on the arrow area, and OnClick later
                // uses that flag to decide whether to open the menu.
                IsMouseDownOverContextMenuRectangle = ContextMenuRectangle.Contains(e.Location);
                IsMouseDown = true;
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.MouseUp"/> event.
        /// </summary>
        /// <param name="e">A <see cref="System.Windows.Forms.MouseEventArgs"/> that contains the event data.</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left)
            {
                IsMouseDown = false;
                IsMouseDownOverContextMenuRectangle = false;
            }
        }

        /// <summary>
        /// <see langword="true"/> if mouse over; otherwise, <see langword="false"/>.
        /// </summary>
        private bool IsMouseOver { get; set; }
        private bool _isMouseOverContextMenuRectangle;
        /// <summary>
        /// <see langword="true"/> if mouse over <see cref="ContextMenuRectangle"/>; otherwise, <see langword="false"/>.
        /// <br/><see cref="E:System.Windows.Forms.Control.OnPaint"/> event raised if IsMouseOverContextMenuRectangle changed.
        /// </summary>
        private bool IsMouseOverContextMenuRectangle
        {
            get { return _isMouseOverContextMenuRectangle; }
            set { if (_isMouseOverContextMenuRectangle != value) { _isMouseOverContextMenuRectangle = value; Invalidate(); } }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.MouseMove"/> event.
        /// </summary>
        /// <param name="e">A <see cref="System.Windows.Forms.MouseEventArgs"/> that contains the event data.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            IsMouseOver = ClientRectangle.Contains(e.Location);
            // While the button is held the arrow-area hover state is frozen, so dragging out does
            // not change the highlight.
            if (!IsMouseDown)
                IsMouseOverContextMenuRectangle = ContextMenuRectangle.Contains(e.Location);
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.MouseLeave"/> event.
        /// </summary>
        /// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            IsMouseOverContextMenuRectangle = false;
        }

        /// <summary>
        /// <see langword="true"/> if dpace key down; otherwise, <see langword="false"/>.
        /// </summary>
        private bool IsSpaceKeyDown { get; set; }

        /// <summary>
        /// Raises the KeyDown event.
        /// </summary>
        /// <param name="e">A <see cref="KeyEventArgs"/> that contains the event data.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Any key other than a plain Space, including Space with a modifier, clears the flag.
            IsSpaceKeyDown = (e.KeyData == Keys.Space);
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Raises the KeyUp event.
        /// </summary>
        /// <param name="e">A <see cref="KeyEventArgs"/> that contains the event data.</param>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (e.KeyData == Keys.Space)
                IsSpaceKeyDown = false;
        }

        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            // The Down arrow is claimed as an input key and opens the menu through the Space path
            // in OnClick.
            if (e.KeyData == Keys.Down && ContextMenu != null)
            {
                e.IsInputKey = true;
                IsSpaceKeyDown = true;
                PerformClick();
            }
            base.OnPreviewKeyDown(e);
        }

        ///<summary>
        ///This event handler is called when the associated <see cref="ContextMenu"/> is popup.
        ///</summary>
        ///<param name="sender"><see cref="System.Object"/> that owner the event by calling the event handler.</param>
        ///<param name="e"><see cref="System.EventArgs"/> that identifies the arguments of method has a value the event-data.</param>
        private void ContextMenu_Popup(object sender, EventArgs e)
        {
            if (sender is ContextMenu)
                OnContextMenuPopup(new ContextMenuPopupEventArgs((ContextMenu)sender));
        }

        ///<summary>
        ///This event handler is called when the associated <see cref="ContextMenu"/> has item clicked.
        ///</summary>
        ///<param name="sender"><see cref="System.Object"/> that owner the event by calling the event handler.</param>
        ///<param name="e"><see cref="System.EventArgs"/> that identifies the arguments of method has a value the event-data.</param>
        private void ContextMenu_Click(object sender, ContextMenuItemClickEventArgs e)
        {
            OnContextMenuItemClick(e);
        }

        protected override void Dispose(bool disposing)
        {
            // The menu is disposed even on finalizer calls, because it is created by this button
            // and not held in components.
            if (ContextMenu != null)
                ContextMenu.Dispose();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            //
            //MenuButton
            //
            Size = new Size(88, 40);
            ResumeLayout(false);
        }
    }
}
