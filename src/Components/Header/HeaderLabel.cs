namespace ElveBex.Components.Header
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public partial class HeaderLabel : LinkLabel
    {
        /// <summary>
        /// Standard Win32 identifier of the system hand cursor.
        /// </summary>
        private const int IdcHand = 32649;
        private const string User32Dll = "user32.dll";

        /// <summary>
        /// The system hand cursor is loaded once and shared by every instance for the life of the
        /// process. user32.dll is there on Windows alone; elsewhere the cursor is left to the label.
        /// </summary>
        private static readonly bool IsWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;
        private static readonly Cursor SystemHandCursor = IsWindows ? new Cursor(LoadCursor(IntPtr.Zero, IdcHand)) : Cursors.Hand;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>Gets or sets the back color of the header.</summary>
        /// <value>The back color of the header.</value>
        [Browsable(false)]
        public override Color BackColor { get { return base.BackColor; } set { base.BackColor = value; } }

        /// <summary>Gets or sets the gradient color1.</summary>
        /// <value>The gradient color1.</value>
        [Browsable(false)]
        private Color GradientColor1 { get; set; } = Color.FromArgb(19, 26, 39);

        /// <summary>Gets or sets the gradient color2.</summary>
        /// <value>The gradient color2.</value>
        [Browsable(false)]
        private Color GradientColor2 { get; set; } = Color.FromArgb(74, 86, 128);

        /// <summary>Gets or sets the height of the gradient.</summary>
        /// <value>The height of the gradient.</value>
        [Browsable(false)]
        private int GradientHeight { get; set; } = 24;

        /// <summary>
        /// Same colour as set in InitializeComponent, 118, 137, 204.
        /// </summary>
        [DefaultValue(typeof(Color), "0x7689cc"),
        Category("Appearance"),
        Browsable(true),
        Description("The foreground color of this component, which is used to display text.")]
        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set
            {
                // All link colours follow the fore colour so the text never changes colour on
                // hover, click or visit.
                base.ForeColor = value;
                base.LinkColor = value;
                base.ActiveLinkColor = value;
                base.DisabledLinkColor = value;
                base.VisitedLinkColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Re-declared read-only and hidden so the designer cannot set link styling that ForeColor
        /// and Init control.
        /// </summary>
        [Browsable(false)]
        public new LinkBehavior LinkBehavior { get { return base.LinkBehavior; } }

        [Browsable(false)]
        public new Color LinkColor { get { return base.LinkColor; } }

        [Browsable(false)]
        public new Color ActiveLinkColor { get { return base.ActiveLinkColor; } }

        [Browsable(false)]
        public new Color DisabledLinkColor { get { return base.DisabledLinkColor; } }

        [Browsable(false)]
        public new Color VisitedLinkColor { get { return base.VisitedLinkColor; } }

        /// <summary>Sets the gradient color1.</summary>
        public void SetGradientColor1(Color value)
        {
            GradientColor1 = value;
            CreateGradient();
        }

        /// <summary>Sets the gradient color2.</summary>
        public void SetGradientColor2(Color value)
        {
            GradientColor2 = value;
            CreateGradient();
        }

        /// <summary>Sets the height of the gradient.</summary>
        public void SetGradientHeight(int value)
        {
            GradientHeight = value;
            CreateGradient();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HeaderLabel"/> class.
        /// </summary>
        public HeaderLabel()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HeaderLabel"/> class.
        /// </summary>
        /// <param name="container">The container.</param>
        public HeaderLabel(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            base.LinkBehavior = LinkBehavior.NeverUnderline;
            // Copies the fore colour set by InitializeComponent, so this must run after it.
            base.LinkColor = ForeColor;
            base.ActiveLinkColor = ForeColor;
            base.DisabledLinkColor = ForeColor;
            base.VisitedLinkColor = ForeColor;
            TabStop = false;
        }

        private void CreateGradient()
        {
            // CreateGradient only repaints when the settings can form a gradient; otherwise the
            // change waits for the next paint.
            if (GradientHeight <= 0) return;
            if (GradientColor1.IsEmpty) return;
            if (GradientColor2.IsEmpty) return;
            Invalidate();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Invalid settings fall back to the ordinary background.
            if (GradientHeight <= 0 || GradientColor1.IsEmpty || GradientColor2.IsEmpty)
            {
                base.OnPaintBackground(e);
                return;
            }

            Graphics g = e.Graphics;
            // The colours are taken at the control's Top and Bottom within the parent, so stacked
            // headers continue one gradient across GradientHeight pixels. For example, a label
            // from 12 to 24 is shaded from the midpoint colour to GradientColor2.
            var c1 = StagedGradient.GetColorAtPosition(GradientColor1, GradientColor2, 0, GradientHeight, Top);
            var c2 = StagedGradient.GetColorAtPosition(GradientColor1, GradientColor2, 0, GradientHeight, Bottom);
            var r = new Rectangle(0, 0, Width, Height);
            using (var b = new System.Drawing.Drawing2D.LinearGradientBrush(r, c1, c2, System.Drawing.Drawing2D.LinearGradientMode.Vertical))
                g.FillRectangle(b, r);
        }

        protected override void WndProc(ref Message msg)
        {
            switch (msg.Msg)
            {
                // 0x020 is WM_SETCURSOR.
                case 0x020 when IsWindows:
                    WmSetCursor(ref msg);
                    break;

                default:
                    base.WndProc(ref msg);
                    break;
            }
        }

        private void WmSetCursor(ref Message m)
        {
            // Only handles the message when it is for this control's own window and the hit test
            // is the client area; anything else gets default handling.
            if ((m.WParam != (IsHandleCreated ? Handle : IntPtr.Zero)) || (((int)(long)m.LParam & 65535) != 1))
            {
                DefWndProc(ref m);
                return;
            }

            if (OverrideCursor != null)
            {
                // Cursors.Hand is swapped for the system hand cursor so the shell's own pointer is
                // shown.
                SetCursor((OverrideCursor == Cursors.Hand)
                    ? new HandleRef(SystemHandCursor, SystemHandCursor.Handle)
                    : new HandleRef(OverrideCursor, OverrideCursor.Handle));
                return;
            }

            SetCursor(new HandleRef(Cursor, Cursor.Handle));
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// lpCursorName is passed as an integer resource id, not a string.
        /// </summary>
        [DllImport(User32Dll, CharSet = CharSet.Auto)]
        private static extern IntPtr LoadCursor(IntPtr hInstance, int lpCursorName);

        [DllImport(User32Dll, CharSet = CharSet.Auto)]
        private static extern IntPtr SetCursor(HandleRef hcursor);

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ForeColor = Color.FromArgb(118, 137, 204);

            this.ResumeLayout(false);
        }
    }
}
