/*
 * Draws an animated header strip and supplies a static busy signal. Busy.Start and Busy.Stop raise
 * one static event with a true or false flag. HeaderBusyBar builds a cached bitmap: each row is
 * coloured by its position inside the parent, and rows near the top get a horizontal blend into
 * BusyColor on the right half. A timer moves an offset, and painting draws the bitmap shifted by
 * that offset, with the part that runs off the right edge wrapped to the left. Any change to size,
 * position or colour rebuilds the bitmap.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ElveBex.Components.Header
{
    public static class Busy
    {
        public class BusyEventArgs : EventArgs
        {
            public bool Busy { get; set; }

            public BusyEventArgs(bool busy) => Busy = busy;
        }

        public delegate void BusyHandler(object obj, BusyEventArgs e);
        /// <summary>
        /// A static event, so its handlers stay attached until they unsubscribe.
        /// </summary>
        public static event BusyHandler BusyEvent;

        /// <summary>
        /// Raises the event with a new object as sender; does nothing when there are no
        /// subscribers.
        /// </summary>
        public static void Start() => BusyEvent?.Invoke(new object(), new BusyEventArgs(true));
        public static void Stop() => BusyEvent?.Invoke(new object(), new BusyEventArgs(false));
    }

    public class HeaderBusyBar : Control
    {
        // Private Variables
        private int _location;
        /// <summary>
        /// Cached gradient, sized to the client area; rebuilt by CreateGradient and disposed in
        /// Dispose.
        /// </summary>
        private Bitmap _bitmap;
        private IContainer components;
        private Timer timer;
        private Color _busyColor = Color.FromArgb(255, 199, 60);
        private float _busyHeight = 0.8f;

        // Public Variables
        [Category("Behavior")]
        [DefaultValue(10)]
        [Browsable(true)]
        [Description("Gets or sets the timer interval.")]
        public int Interval { get => timer.Interval; set => timer.Interval = value; }
        [Browsable(false)] public override Color BackColor { get => base.BackColor; set => base.BackColor = value; }
        [Browsable(false)] public override Color ForeColor { get => base.ForeColor; set => base.ForeColor = value; }
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "0xFFC73C")]
        [Browsable(true)]
        [Description("Gets or sets the busy color.")]
        public Color BusyColor { get => _busyColor; set { _busyColor = value; CreateGradient(); } }
        [Category("Appearance")]
        [DefaultValue(0.8f)]
        [Browsable(true)]
        [Description("Gets or sets the gradient animation speed.")]
        public float BusyHeight { get => _busyHeight; set { _busyHeight = value; CreateGradient(); } }
        /// <summary>
        /// Pixels the offset advances on each timer tick.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(5)]
        [Browsable(true)]
        [Description("Gets or sets the gradient animation speed.")]
        public int GradientSpeed { get; set; } = 5;
        /// <summary>
        /// The private gradient settings can only be changed through the Set methods below, which
        /// rebuild the bitmap.
        /// </summary>
        [Browsable(false)] private Color GradientColor1 { get; set; } = Color.FromArgb(19, 26, 39);
        [Browsable(false)] private Color GradientColor2 { get; set; } = Color.FromArgb(74, 86, 128);
        [Browsable(false)] private int GradientHeight { get; set; } = 24;

        public void SetGradientColor1(Color value) { GradientColor1 = value; CreateGradient(); }
        public void SetGradientColor2(Color value) { GradientColor2 = value; CreateGradient(); }
        public void SetGradientHeight(int value) { GradientHeight = value; CreateGradient(); }

        public HeaderBusyBar() { InitializeComponent(); Init(); }
        /// <summary>
        /// The control is added to the container before the timer and styles are set up.
        /// </summary>
        public HeaderBusyBar(System.ComponentModel.IContainer container) { container.Add(this); InitializeComponent(); Init(); }

        private void Init()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);

            TabStop = false;
            // The size is usually zero when this runs, so the CreateGradient call after it returns
            // early until the first resize.
            BackColor = GradientColor2;

            CreateGradient();
        }

        public bool IsBusy => timer.Enabled;

        public void Start()
        {
            // Calling Start while the timer runs does not reset the offset.
            if (IsBusy) return;
            _location = 0;
            timer.Start();
            Visible = true;
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            _location += GradientSpeed;
            // With width 200 and speed 5, the offset reaches 200 after 40 ticks and becomes 0 on
            // the 41st tick, since 205 > 200.
            if (_location > ClientSize.Width) _location = 0;
            Invalidate();
        }

        public void Stop()
        {
            // Resetting the offset and invalidating repaints the bitmap unshifted.
            timer.Stop();
            _location = 0;
            Invalidate();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            CreateGradient();
            base.OnSizeChanged(e);
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            // Row colours depend on Top, so moving the control changes them.
            CreateGradient();
            base.OnLocationChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (_bitmap != null)
            {
                var g = e.Graphics;
                var destRect = ClientRectangle;
                // With width 200 and offset 50, destRect selects source columns 150–199.
                destRect.X = destRect.Width - _location;
                destRect.Width = _location;

                // Draw gradient
                g.DrawImage(_bitmap, _location, 0, ClientRectangle, GraphicsUnit.Pixel);
                // Those last columns are drawn at x 0–49, filling the gap the shifted first copy
                // left open.
                g.DrawImage(_bitmap, 0, 0, destRect, GraphicsUnit.Pixel);
            }
           
            base.OnPaint(e);
        }

        private void CreateGradient()
        {
            // Don't do anything if we don't have valid data
            if (GradientHeight <= 0 || GradientColor1.IsEmpty || GradientColor2.IsEmpty) return;
            // Reading Handle below creates the window handle if needed, and a zero-sized bitmap
            // cannot be made.
            if (ClientRectangle.Width == 0 || ClientRectangle.Height == 0) return;

            // Release a previous bitmap (if set)
            _bitmap?.Dispose();

            // Create a new bitmap that's the same format as the screen
            using (var control = System.Drawing.Graphics.FromHwnd(Handle))
                _bitmap = new Bitmap(ClientRectangle.Width, ClientRectangle.Height, control);

            // With width 201, halfWidth is 100 and remainder is 102, so barRect2 covers x 99–200
            // and overlaps the left half by one column.
            var halfWidth = ClientRectangle.Width / 2;
            var remainder = ClientRectangle.Width - halfWidth + 1;

            using (var g = System.Drawing.Graphics.FromImage(_bitmap))
            {
                // Height 30 with BusyHeight 0.8 gives 24 rows that get the busy blend.
                var barHeight = (int)Math.Round(Height * BusyHeight);

                // Loop through all the pixels along Y
                for (var i = 0; i < Height; i++)
                {
                    // Rows are looked up by their position within the parent, from 0 to
                    // GradientHeight.
                    var position = Top + i;
                    var color = StagedGradient.GetColorAtPosition(GradientColor1, GradientColor2, 0, GradientHeight, position);

                    var barRect1 = new Rectangle(0, i, halfWidth, 1);
                    var barRect2 = new Rectangle(halfWidth - 1, i, remainder, 1);
                    
                    using (var busy = (i < barHeight) ? (Brush) new LinearGradientBrush(barRect2, color, BusyColor, LinearGradientMode.Horizontal) : new SolidBrush(color))
                        g.FillRectangle(busy, barRect2);  
                    
                    // The left half is painted last, so it covers the overlapping column with the
                    // plain row colour.
                    using (var brush = new SolidBrush(color))
                        g.FillRectangle(brush, barRect1);
                }
            }
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            // The bitmap and the timer owned by components are released only when disposing and
            // components exists.
            if (disposing && components != null)
            {
                _bitmap?.Dispose();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            timer = new Timer(components);
            SuspendLayout();
            // 
            // timer
            // 
            timer.Interval = 10;
            timer.Tick += new EventHandler(Timer_Tick);
            ResumeLayout(false);
        }
    }
}
