/*
 * Windows derived from this form get a DPI scale measured when their handle is created. A sizable
 * window whose minimum and maximum sizes are equal and non-empty has its resize edges disabled in
 * hit testing. FindLocation separately adds up control offsets up to the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElveBex.Forms
{
    public class FormBase : Form
    {
        private const int WM_CREATE = 0x0001;
        private const int WM_NCHITTEST = 0x0084;

        private const int HTCAPTION = 2;
        private const int HTLEFT = 10;
        private const int HTRIGHT = 11;
        private const int HTTOP = 12;
        private const int HTTOPLEFT = 13;
        private const int HTTOPRIGHT = 14;
        private const int HTBOTTOM = 15;
        private const int HTBOTTOMLEFT = 16;
        private const int HTBOTTOMRIGHT = 17;
        private const int HTBORDER = 18;

        public static bool NoFontScaling
        {
            get;
            set;
        }

        /// <summary>
        /// Find the top-left coordinates of a control. Basically, if its parent isn't the form, then it should have a non-zero location that is relative to its parents location... and so on recursively, which this does.
        /// </summary>
        public Point FindLocation(Control control)
        {
            if (control == null) return Point.Empty;
            // Recursion stops at a direct child of a form; for example, a button at (5,5) in a
            // panel at (10,20) on a form yields (15,25).
            if (control.Parent is Form) return control.Location;

            Point point = FindLocation(control.Parent);
            point.X += control.Location.X;
            point.Y += control.Location.Y;

            return point;
        }

        /// <summary>
        /// Stays empty until WM_CREATE; 96 DPI counts as 1.0, so 144 DPI gives 1.5.
        /// </summary>
        public SizeF DpiScale { get; set; } = SizeF.Empty;

        protected override void WndProc(ref Message message)
        {
            if (message.Msg == WM_CREATE)
            {
                using (var graphics = Graphics.FromHwnd(message.HWnd))
                    DpiScale = new SizeF(graphics.DpiX / 96f, graphics.DpiY / 96f);
            }

            // The default handler must run first so message.Result holds the hit-test code that is
            // rewritten below.
            base.WndProc(ref message);

            if (message.Msg != WM_NCHITTEST) return;

            if (FormBorderStyle != FormBorderStyle.Sizable && FormBorderStyle != FormBorderStyle.SizableToolWindow) return;
            if (MinimumSize.IsEmpty || (MinimumSize.Width != MaximumSize.Width || MinimumSize.Height != MaximumSize.Height)) return;

            // Side and bottom edges report a plain border, so no resize cursor or resize drag
            // appears there.
            if (message.Result == new IntPtr(HTLEFT) || message.Result == new IntPtr(HTRIGHT) ||
                message.Result == new IntPtr(HTBOTTOM) || message.Result == new IntPtr(HTBOTTOMRIGHT) ||
                message.Result == new IntPtr(HTBOTTOMLEFT))
            {
                message.Result = new IntPtr(HTBORDER);

                return;
            }

            // Top edges report the caption instead, so dragging them moves the window rather than
            // resizing it.
            if (message.Result == new IntPtr(HTTOP) || message.Result == new IntPtr(HTTOPLEFT) ||
                message.Result == new IntPtr(HTTOPRIGHT))
            {
                message.Result = new IntPtr(HTCAPTION);
            }
        }
    }
}
