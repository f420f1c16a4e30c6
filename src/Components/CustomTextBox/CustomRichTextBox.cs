/*
 * Rich text box that, when its border is Fixed3D and a visual style is active, replaces the
 * classic sunken edge with the themed edit-control border. CreateParams drops WS_EX_CLIENTEDGE,
 * WM_NCCALCSIZE measures the themed border, stores its widths in _borderRect and shrinks the
 * client area, and WM_NCPAINT paints only that ring using the stored widths. It also drops
 * Ctrl+mouse-wheel messages, keeps an existing selection when a click lands inside it, and
 * supplies an edit context menu whose items are rebuilt on each opening.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using ElveBex.Components.Custom;

namespace ElveBex.Components.CustomTextBox
{
    public class CustomRichTextBox : RichTextBox
    {
        #region DLL Imports

        private const string VSCLASS_TREEVIEW = "TREEVIEW";
        private const string VSCLASS_EDIT = "EDIT";

        private const int S_OK = 0x00000000;
        private const int EP_EDITTEXT = 1;
        private const int ETS_DISABLED = 4;
        private const int ETS_NORMAL = 1;
        private const int ETS_READONLY = 6;
        private const int WM_THEMECHANGED = 0x031A;
        private const int WM_NCPAINT = 0x0085;
        private const int WM_NCCALCSIZE = 0x0083;
        private const int WM_MOUSEWHEEL = 0x020A;
        private const int WS_EX_CLIENTEDGE = 0x00000200;
        private const int WVR_HREDRAW = 0x0100;
        private const int WVR_VREDRAW = 0x0200;
        private const int WVR_REDRAW = (WVR_HREDRAW | WVR_VREDRAW);

        /// <summary>
        /// Mirrors the Win32 RECT layout of four edges in that order, so it can be marshalled to
        /// and from the native calls.
        /// </summary>
        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;

            public RECT(int left, int top, int right, int bottom)
            {
                this.Left = left;
                this.Top = top;
                this.Right = right;
                this.Bottom = bottom;
            }

            /// <summary>
            /// Positive values grow the rectangle on every side and negative ones shrink it, so
            /// Inflate(-1, -1) turns (2, 2, 98, 48) into (3, 3, 97, 47).
            /// </summary>
            public void Inflate(int width, int height)
            {
                this.Left -= width;
                this.Top -= height;
                this.Right += width;
                this.Bottom += height;
            }
        }

        private const string User32Dll = "user32.dll";
        private const string Gdi32Dll = "gdi32.dll";
        private const string UxthemeDll = "uxtheme.dll";

        [DllImport(User32Dll, CharSet = CharSet.Auto)]
        private static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport(User32Dll, CharSet = CharSet.Auto)]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport(User32Dll, CharSet = CharSet.Auto)]
        private static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);

        [DllImport(Gdi32Dll, CharSet = CharSet.Auto)]
        private static extern int ExcludeClipRect(IntPtr hdc, int nLeftRect, int nTopRect, int nRightRect, int nBottomRect);

        [DllImport(UxthemeDll, CharSet = CharSet.Auto)]
        private static extern IntPtr OpenThemeData(IntPtr hWnd, [MarshalAs(UnmanagedType.LPWStr)] String classList);

        [DllImport(UxthemeDll, CharSet = CharSet.Auto)]
        private static extern int CloseThemeData(IntPtr hTheme);

        [DllImport(UxthemeDll, CharSet = CharSet.Auto)]
        private static extern int DrawThemeBackground(IntPtr hTheme, IntPtr hdc, int iPartId, int iStateId, ref RECT pRect, IntPtr pClipRect);

        [DllImport(UxthemeDll, CharSet = CharSet.Auto)]
        private static extern int IsThemeBackgroundPartiallyTransparent(IntPtr hTheme, int iPartId, int iStateId);

        [DllImport(UxthemeDll, CharSet = CharSet.Auto)]
        private static extern int GetThemeBackgroundContentRect(IntPtr hTheme, IntPtr hdc, int iPartId, int iStateId, ref RECT pBoundingRect, out RECT pContentRect);

        [DllImport(UxthemeDll, CharSet = CharSet.Auto)]
        private static extern int DrawThemeParentBackground(IntPtr hWnd, IntPtr hdc, ref RECT pRect);

        [DllImport(UxthemeDll, CharSet = CharSet.Auto)]
        private static extern int DrawThemeBackground(IntPtr hTheme, IntPtr hdc, int iPartId, int iStateId, ref RECT pRect, ref RECT pClipRect);

        [DllImport(UxthemeDll, CharSet = CharSet.Auto)]
        private static extern bool IsThemeActive();

        /// <summary>
        /// Matches the native NCCALCSIZE_PARAMS layout, which is read when a WM_NCCALCSIZE message
        /// has a nonzero wParam.
        /// </summary>
        private struct NCCALCSIZE_PARAMS
        {
            public RECT rgrc0;
            public RECT rgrc1;
            public RECT rgrc2;
            public IntPtr lppos;
        }

        #endregion DLL Imports

        /// <summary>
        /// Border thickness per side, not coordinates, set by WmNccalcsize and read by WmNcpaint;
        /// it keeps its last value when a measurement fails, and is zero before the first success.
        /// </summary>
        private RECT _borderRect;

        public CustomRichTextBox()
        {
            Init();
        }

        private void Init()
        {
            var contextMenu = new ElveBex.Components.Custom.ContextMenu();

            contextMenu.Popup += ContextMenu_Popup;
            contextMenu.ContextMenuItemClick += ContextMenu_Click;

            base.ContextMenu = contextMenu;
        }

        private static bool IsThemeActiveWrapper()
        {
            // Any exception from the native call, such as uxtheme.dll failing to load, counts as
            // no active theme.
            try
            {
                return IsThemeActive();
            }
            catch
            {
                return false;
            }
        }

        private bool RenderWithVisualStyles()
        {
            // CreateParams and both non-client handlers share this test, so the edge removal and
            // the themed painting switch on and off together.
            return BorderStyle == BorderStyle.Fixed3D && IsThemeActiveWrapper();
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_NCPAINT:
                    WmNcpaint(ref m);
                    break;

                case WM_NCCALCSIZE:
                    WmNccalcsize(ref m);
                    break;

                case WM_THEMECHANGED:
                    // UpdateStyles reads CreateParams again, so a theme change adds or removes the
                    // client edge to match.
                    UpdateStyles();
                    break;

                default:
                    // Ctrl+wheel messages are dropped before they reach the base control, so the
                    // wheel does nothing while Ctrl is held.
                    if (m.Msg == WM_MOUSEWHEEL && ModifierKeys == Keys.Control) break;
                    base.WndProc(ref m);
                    break;
            }
        }

        private void WmNccalcsize(ref Message m)
        {
            // Default processing runs first, and the themed adjustment below then overwrites the
            // rectangle it leaves in lParam.
            base.WndProc(ref m);

            if (!RenderWithVisualStyles()) return;

            RECT rect, clientRect;
            var nccalcsizeParams = new NCCALCSIZE_PARAMS();

            // A nonzero wParam means lParam points to NCCALCSIZE_PARAMS, whose first rectangle
            // becomes the client area; zero means it points to a single RECT.
            if (m.WParam != IntPtr.Zero)
            {
                nccalcsizeParams = (NCCALCSIZE_PARAMS)Marshal.PtrToStructure(m.LParam, typeof(NCCALCSIZE_PARAMS));
                rect = nccalcsizeParams.rgrc0;
            }
            else
            {
                rect = (RECT)Marshal.PtrToStructure(m.LParam, typeof(RECT));
            }

            var hDC = GetWindowDC(Handle);
            var hTheme = OpenThemeData(Handle, VSCLASS_EDIT);

            if (GetThemeBackgroundContentRect(hTheme, hDC, EP_EDITTEXT, ETS_NORMAL, ref rect, out clientRect) == S_OK)
            {
                // Pulls the content edge in one pixel on each side, making each border one pixel
                // thicker than the theme reports.
                clientRect.Inflate(-1, -1);

                // Converts the two rectangles into edge widths, so window (0, 0, 100, 50) with
                // content (3, 3, 97, 47) gives (3, 3, 3, 3).
                _borderRect = new RECT(clientRect.Left - rect.Left, clientRect.Top - rect.Top, rect.Right - clientRect.Right, rect.Bottom - clientRect.Bottom);

                if (m.WParam != IntPtr.Zero)
                {
                    nccalcsizeParams.rgrc0 = clientRect;
                    Marshal.StructureToPtr(nccalcsizeParams, m.LParam, false);
                }
                else
                {
                    Marshal.StructureToPtr(clientRect, m.LParam, false);
                }

                // WVR_REDRAW combines the horizontal and vertical redraw flags, asking for the
                // whole window to be redrawn after the resize.
                m.Result = new IntPtr(WVR_REDRAW);
            }

            // The theme handle and window DC are released whether or not the measurement
            // succeeded.
            CloseThemeData(hTheme);

            ReleaseDC(Handle, hDC);
        }

        private void WmNcpaint(ref Message m)
        {
            base.WndProc(ref m);

            if (!RenderWithVisualStyles()) return;

            const int stateId = ETS_NORMAL;
            int backColorStateId;

            // The border state follows the control: disabled wins, then read-only, then normal,
            // while the transparency check below always uses the normal state.
            if (Enabled)
            {
                backColorStateId = ReadOnly ? ETS_READONLY : ETS_NORMAL;
            }
            else
            {
                backColorStateId = ETS_DISABLED;
            }

            RECT rect;
            // GetWindowRect gives screen coordinates, and these steps move the rectangle to the
            // window's own origin, so (200, 100, 300, 150) becomes (0, 0, 100, 50).
            GetWindowRect(Handle, out rect);
            rect.Right -= rect.Left;
            rect.Bottom -= rect.Top;
            rect.Top = rect.Left = 0;

            var hDC = GetWindowDC(Handle);

            var innerRect = rect;
            innerRect.Left += _borderRect.Left;
            innerRect.Top += _borderRect.Top;
            innerRect.Right -= _borderRect.Right;
            innerRect.Bottom -= _borderRect.Bottom;

            // Clipping out the inner area leaves only the border ring drawable, so drawing the
            // theme background over the whole rectangle paints just the border.
            ExcludeClipRect(hDC, innerRect.Left, innerRect.Top, innerRect.Right, innerRect.Bottom);

            var hTheme = OpenThemeData(Handle, VSCLASS_EDIT);

            // A partly transparent theme border lets the parent show through, so the parent's
            // background is drawn underneath first.
            if (IsThemeBackgroundPartiallyTransparent(hTheme, EP_EDITTEXT, stateId) != 0)
            {
                DrawThemeParentBackground(Handle, hDC, ref rect);
            }

            DrawThemeBackground(hTheme, hDC, EP_EDITTEXT, backColorStateId, ref rect, IntPtr.Zero);

            CloseThemeData(hTheme);

            ReleaseDC(Handle, hDC);

            m.Result = IntPtr.Zero;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                var createParams = base.CreateParams;

                // The check makes the XOR clear the bit instead of setting it when it is absent.
                if (RenderWithVisualStyles() && (createParams.ExStyle & WS_EX_CLIENTEDGE) == WS_EX_CLIENTEDGE)
                {
                    createParams.ExStyle ^= WS_EX_CLIENTEDGE;
                }

                return createParams;
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // Reassigning the property to its own value pushes it to the newly created native
            // control, and BeginInvoke defers this until the current message has been handled.
            BeginInvoke(new EventHandler((_, _2) => { AutoWordSelection = AutoWordSelection; }));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!Focused) Focus();

            var clickedChar = GetCharIndexFromPosition(e.Location);

            // A click outside the selection, or with none, collapses it to a caret at the clicked
            // character, while a click inside, end included, keeps it: with start 10 and length 5,
            // clicks on 10 to 15 leave it alone.
            if (SelectionLength == 0 || clickedChar < SelectionStart || clickedChar > SelectionStart + SelectionLength)
            {
                SelectionLength = 0;
                SelectionStart = clickedChar;
            }

            base.OnMouseDown(e);
        }

        #region ContextMenu

        [Browsable(false)]
        public override ContextMenuStrip ContextMenuStrip
        {
            get { return base.ContextMenuStrip; }
            set { base.ContextMenuStrip = value; }
        }

        [Browsable(false)]
        public new ElveBex.Components.Custom.ContextMenu ContextMenu
        {
            get { return (ElveBex.Components.Custom.ContextMenu) base.ContextMenu; }
        }

        private const string MenuItemUndo = "MenuItemUndo";
        private const string MenuItemCut = "MenuItemCut";
        private const string MenuItemCopy = "MenuItemCopy";
        private const string MenuItemPaste = "MenuItemPaste";
        private const string MenuItemDelete = "MenuItemDelete";
        private const string MenuItemSelectAll = "MenuItemSelectAll";

        /// <summary>
        /// The menu is rebuilt on every opening, and the last argument of each item is true only
        /// when its command applies, so Cut and Delete need an editable box and a selection.
        /// </summary>
        private void ContextMenu_Popup(object sender, EventArgs e)
        {
            var selected = SelectedText.Length > 0;

            ContextMenu.MenuItems.Clear();
            ContextMenu.AddContextMenuItem(MenuItemUndo, "Undo", false, !ReadOnly && CanUndo);
            ContextMenu.AddContextMenuSeparator();
            ContextMenu.AddContextMenuItem(MenuItemCut, "Cut", false, !ReadOnly & selected);
            ContextMenu.AddContextMenuItem(MenuItemCopy, "Copy", false, selected);
            ContextMenu.AddContextMenuItem(MenuItemPaste, "Paste", false, !ReadOnly && Clipboard.ContainsText());
            ContextMenu.AddContextMenuItem(MenuItemDelete, "Delete", false, !ReadOnly & selected);
            ContextMenu.AddContextMenuSeparator();
            // Select All applies only when there is text that is not already fully selected.
            ContextMenu.AddContextMenuItem(MenuItemSelectAll, "Select All", false, Text.Length > 0 && SelectionLength != Text.Length);
        }

        private void ContextMenu_Click(object sender, ContextMenuItemClickEventArgs e)
        {
            Cursor = Cursors.IBeam;

            switch (e.ContextMenuItemName)
            {
                case MenuItemUndo: Undo(); break;
                case MenuItemCut: Cut(); break;
                case MenuItemCopy: Copy(); break;
                // Pasting with the Text format inserts plain text only, without rich formatting.
                case MenuItemPaste: Paste(DataFormats.GetFormat(DataFormats.Text)); break;
                case MenuItemDelete: SelectedText = string.Empty; break;
                case MenuItemSelectAll: SelectAll(); break;
            }
        }

        #endregion ContextMenu
    }
}
