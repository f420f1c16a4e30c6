/*
 * A captioned single-line field: a label on the left and a borderless inner text box, whose
 * properties and events this user control passes through as its own. Because the inner box has no
 * border, OnPaint draws one around it, and FlashBorder can overlay a second coloured border that
 * fades out on a timer. Setting Text or calling Clear cancels a running flash. Key, text-change
 * and paste events from the inner box are raised again with this control as sender.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms.VisualStyles;
using ElveBex.Components.CustomTextBox;
using ElveBex.Classes;

namespace ElveBex.Components.TraceEditor
{
    public class TraceDetailsTextBox : UserControl, IAllowShortcutKey
    {
        /// <summary>
        /// Identity-only keys for the component's Events list, so TextChanged and TextPaste
        /// handlers are stored separately.
        /// </summary>
        private static readonly object TextChangedEvent = new object();
        private static readonly object TextPasteEvent = new object();
        private const string UxthemeDll = "uxtheme.dll";
        /// <summary>
        /// Created on the first flash and disposed when the flash ends, so null means no flash is
        /// running.
        /// </summary>
        private System.Windows.Forms.Timer _flashBorderTimer;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label;
        private CustomBorderlessTextBox textBox;

        [DllImport(UxthemeDll, CharSet = CharSet.Auto)]
        static extern bool IsThemeActive();

        /// <summary>
        /// The P/Invoke call can throw if uxtheme.dll or its entry point cannot be loaded. The
        /// wrapper treats any such failure as "no theme active".
        /// </summary>
        static bool IsThemeActiveWrapper()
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

        [Category("Text")]
        [Browsable(true), DefaultValue("")]
        [Description("The caption associated with the control.")]
        public string Caption
        {
            get
            {
                return label.Text;
            }
            set
            {
                label.Text = value;
            }
        }

        [Category("Text")]
        [Browsable(true), DefaultValue("")]
        [Description("The text associated with the control.")]
        public override string Text
        {
            get
            {
                return textBox.Text;
            }
            set
            {
                // Any running flash ends before the new text is assigned. The inner box's
                // TextChanged then reaches this control's TextChanged subscribers.
                StopFlashBorder();
                textBox.Text = value;
            }
        }

        [Category("Behavior")]
        [Browsable(true), DefaultValue(CharacterCasing.Normal)]
        [Description("Indicates if all characters should be left alone or converted to uppercase or lowercase.")]
        public CharacterCasing CharacterCasing
        {
            get
            {
                return textBox.CharacterCasing;
            }
            set
            {
                textBox.CharacterCasing = value;
            }
        }

        [Category("Behavior")]
        [Browsable(true), DefaultValue(false)]
        [Description("Gets or sets a value indicating whether the text in the text box is read-only.")]
        public bool ReadOnly
        {
            get
            {
                return textBox.ReadOnly;
            }
            set
            {
                textBox.ReadOnly = value;
            }
        }

        [Category("Behavior")]
        [Browsable(true), DefaultValue(short.MaxValue)]
        [Description("Gets or sets the maximum number of characters the user can type or paste in the text box.")]
        public int MaxLength
        {
            get
            {
                return textBox.MaxLength;
            }
            set
            {
                textBox.MaxLength = value;
            }
        }

        [Browsable(false)]
        [Description("Gets or sets the starting point of text selected in the text box.")]
        public int SelectionStart
        {
            get
            {
                return textBox.SelectionStart;
            }
            set
            {
                textBox.SelectionStart = value;
            }
        }

        [Browsable(false)]
        [Description("Gets or sets the number of characters selected in the text box.")]
        public int SelectionLength
        {
            get
            {
                return textBox.SelectionLength;
            }
            set
            {
                textBox.SelectionLength = value;
            }
        }

        [Category("Appearance")]
        [Browsable(true), DefaultValue(typeof(Color), "ControlText")]
        [Description("The text associated with the control.")]
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                // The colour is set on the inner text box explicitly as well as on the control
                // itself.
                base.ForeColor = value;
                textBox.ForeColor = value;
            }
        }

        [Category("Property Changed")]
        [Browsable(true)]
        [Description("Event raised when the value of the Text property is changed on Control.")]
        public event EventHandler<System.EventArgs> TextChanged
        {
            // Handlers are kept in Events under TextChangedEvent and are invoked only by
            // OnTextChanged, which runs when the inner text box reports a change.
            add { Events.AddHandler(TextChangedEvent, value); }
            remove { Events.RemoveHandler(TextChangedEvent, value); }
        }

        [Category("Action")]
        [Browsable(true)]
        [Description("Occurs when text is pasted to the text box.")]
        public event EventHandler<TextPasteEventArgs> TextPaste
        {
            add { Events.AddHandler(TextPasteEvent, value); }
            remove { Events.RemoveHandler(TextPasteEvent, value); }
        }

        public TraceDetailsTextBox()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // Fits the inner box so its right edge sits 3 pixels inside this control. With the
            // designer's width 552 and left 72, it gets 552 - 72 - 3 = 477. The height is then
            // kept at least 2 pixels taller than the text box: 13 + 2 = 15 for the default box, so
            // a 16-pixel control is left unchanged.
            if (textBox.Width != (Width - textBox.Left - 3))
            {
                textBox.Width = (Width - textBox.Left - 3);
            }
            if (Height < (textBox.Height + 2))
            {
                Height = textBox.Height + 2;
            }
        }

        protected override void OnGotFocus(System.EventArgs e)
        {
            // Focus is handed to the inner text box with all its text selected, as a label click
            // also does.
            textBox.Focus();
            textBox.SelectAll();
        }

        void Label_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            textBox.Focus();
            textBox.SelectAll();
        }

        public void Clear()
        {
            StopFlashBorder();
            textBox.Clear();
        }

        void TextBox_ReadOnlyChanged(object sender, System.EventArgs e)
        {
            // A read-only field drops out of the tab order. It repaints at once because OnPaint
            // draws the normal border only when the field is editable.
            TabStop = !ReadOnly;
            Refresh();
        }

        void TextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            OnKeyPress(e);
        }

        void TextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            OnKeyDown(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // An editable field gets the theme's text border colour, or SystemColors.Control when
            // theming is off or unavailable. The flash border is drawn afterwards so it lies over
            // this one.
            if (Enabled && !ReadOnly)
            {
                DrawBorder(e.Graphics, IsThemeActiveWrapper() ? VisualStyleInformation.TextControlBorder : SystemColors.Control);
            }
            if (FlashBorderColor != Color.Empty)
            {
                DrawBorder(e.Graphics, FlashBorderColor);
            }
        }

        void DrawBorder(Graphics graphics, Color color)
        {
            using (var pen = new Pen(color))
            {
                // The rectangle spans from 3 pixels left of the text box to 2 pixels past its
                // right edge, and from 1 pixel above it to its bottom. With the defaults (72, 1,
                // 477, 13) that gives (69, 0, 482, 14), whose right edge is x = 551, the last
                // column of a 552-wide control.
                graphics.DrawRectangle(pen, textBox.Left - 3, textBox.Top - 1, textBox.Width + 5, textBox.Height + 1);
            }
        }

        /// <summary>
        /// Color.Empty means no flash; any other value is the overlay colour, whose alpha falls on
        /// each tick.
        /// </summary>
        private Color FlashBorderColor { get; set; }

        public void FlashBorder()
        {
            StartFlashBorder();
        }

        void StartFlashBorder()
        {
            // Each call restarts at the full Constants colour, and Stop then Start restarts the
            // interval, so repeated calls prolong the flash rather than stacking timers.
            FlashBorderColor = Constants.FunctionParameterInvalid;
            Invalidate();

            if (_flashBorderTimer == null)
            {
                // A 10 ms interval, though Windows Forms timers may tick less often.
                _flashBorderTimer = new System.Windows.Forms.Timer
                {
                    Interval = 10,
                };

                _flashBorderTimer.Tick += FlashBorderTimer_Tick;
            }

            _flashBorderTimer.Stop();
            _flashBorderTimer.Start();
        }

        void StopFlashBorder()
        {
            if (_flashBorderTimer == null)
            {
                return;
            }

            _flashBorderTimer.Stop();
            _flashBorderTimer.Dispose();
            _flashBorderTimer = null;

            FlashBorderColor = Color.Empty;
            Invalidate();
        }

        void FlashBorderTimer_Tick(object sender, System.EventArgs e)
        {
            // Alpha drops by 10 per tick while RGB is kept. For an opaque colour it goes 255, 245
            // … 5, and the 26th tick gives -5, which ends the flash and clears the colour.
            int alpha = FlashBorderColor.A;
            alpha -= 10;
            if (alpha > 0)
            {
                FlashBorderColor = Color.FromArgb(alpha, FlashBorderColor);
                Invalidate();
            }
            else
            {
                StopFlashBorder();
            }
        }

        public void OnTextChanged(System.EventArgs e)
        {
            // Events returns the combined delegate for the key, or null when nothing is
            // subscribed, hence the null-conditional invoke.
            var handler = (EventHandler<System.EventArgs>)Events[TextChangedEvent];
            handler?.Invoke(this, e);
        }

        void TextBox_TextChanged(object sender, System.EventArgs e)
        {
            OnTextChanged(e);
        }

        public virtual void OnTextPaste(TextPasteEventArgs e)
        {
            // Virtual, so a derived control can handle pastes before or instead of notifying
            // subscribers.
            var handler = (EventHandler<TextPasteEventArgs>)Events[TextPasteEvent];
            handler?.Invoke(this, e);
        }

        void TextBox_TextPaste(object sender, TextPasteEventArgs e)
        {
            OnTextPaste(e);
        }

        public bool AllowShortcutKey()
        {
            // When editable, a synthetic Return key-down is raised through OnKeyDown so KeyDown
            // subscribers act as if Enter was pressed. The method reports true either way.
            if (!ReadOnly)
            {
                OnKeyDown(new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Return));
            }
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // components is only disposed when non-null; InitializeComponent never assigns it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a 64-pixel right-aligned label at x 0 and the text box at x 72,
        /// anchored left and right so it stretches with the control. All inner-box events are wired
        /// here to the forwarding handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.label = new System.Windows.Forms.Label();
            this.textBox = new ElveBex.Components.CustomTextBox.CustomBorderlessTextBox();
            this.SuspendLayout();
            // 
            // label
            // 
            this.label.AutoEllipsis = true;
            this.label.Location = new System.Drawing.Point(0, 1);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(64, 15);
            this.label.TabIndex = 0;
            this.label.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.label.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Label_MouseDown);
            // 
            // textBox
            // 
            this.textBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox.Location = new System.Drawing.Point(72, 1);
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(477, 13);
            this.textBox.TabIndex = 1;
            this.textBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.textBox.ReadOnlyChanged += new System.EventHandler(this.TextBox_ReadOnlyChanged);
            this.textBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBox_KeyDown);
            this.textBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            this.textBox.TextPaste += new System.EventHandler<ElveBex.Components.CustomTextBox.TextPasteEventArgs>(this.TextBox_TextPaste);
            // 
            // TraceDetailsTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBox);
            this.Controls.Add(this.label);
            this.MinimumSize = new System.Drawing.Size(96, 16);
            this.Name = "TraceDetailsTextBox";
            this.Size = new System.Drawing.Size(552, 16);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
