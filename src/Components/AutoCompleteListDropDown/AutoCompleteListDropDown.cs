/*
 * Drop-down list that picks items by typing, clipboard and keys instead of free text entry. Key
 * presses are swallowed and fed to an AutoComplete buffer, whose text and series character drive a
 * wrap-around search starting at the current selection. Ctrl+C copies the selected item's Name,
 * and Ctrl+V selects the first item whose Name starts with the clipboard text. The context menu
 * built in Init has its Popup and item-click events re-raised as this control's own events, kept
 * in the component's Events list.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ElveBex.Components.Custom;

namespace ElveBex.Components.AutoCompleteListDropDown
{
    public class AutoCompleteListDropDown : ComboBox, IScrollable
    {
        private IContainer components;
        private AutoComplete autoComplete;

        #region Public Properties

        [Description("Gets or sets the currently selected item.")]
        public new DropDownListItem SelectedItem
        {
            // Items that are not DropDownListItem instances read as null.
            get { return base.SelectedItem as DropDownListItem; }
            set { base.SelectedItem = value; }
        }

        [Browsable(false)]
        public override ContextMenuStrip ContextMenuStrip
        {
            get { return base.ContextMenuStrip; }
            set { base.ContextMenuStrip = value; }
        }

        [Browsable(false)]
        public new ElveBex.Components.Custom.ContextMenu ContextMenu
        {
            get { return (ElveBex.Components.Custom.ContextMenu)base.ContextMenu; }
        }

        #endregion Public Properties

        #region ContextMenu

        /// <summary>
        /// Key object for the Events list; each event's handlers are stored and combined under its
        /// own key.
        /// </summary>
        private static readonly object ContextMenuPopupEvent = new object();

        [Category("Action")]
        [Browsable(true)]
        [Description("Occurs before the containing menu is displayed.")]
        public event EventHandler<ContextMenuPopupEventArgs> ContextMenuPopup
        {
            add { Events.AddHandler(ContextMenuPopupEvent, value); }
            remove { Events.RemoveHandler(ContextMenuPopupEvent, value); }
        }

        public virtual void OnContextMenuPopup(ContextMenuPopupEventArgs e)
        {
            // Handlers are fetched from the Events list at raise time, so if none are registered
            // nothing is invoked.
            var eventHandler = (EventHandler<ContextMenuPopupEventArgs>) Events[ContextMenuPopupEvent];
            eventHandler?.Invoke(this, e);
        }

        private static readonly object ContextMenuItemClickEvent = new object();

        [Category("Action")]
        [Browsable(true)]
        [Description("Occurs when a context menu item is clicked.")]
        public event EventHandler<ContextMenuItemClickEventArgs> ContextMenuItemClick
        {
            add { Events.AddHandler(ContextMenuItemClickEvent, value); }
            remove { Events.RemoveHandler(ContextMenuItemClickEvent, value); }
        }

        public virtual void OnContextMenuItemClick(ContextMenuItemClickEventArgs e)
        {
            var eventHandler = (EventHandler<ContextMenuItemClickEventArgs>) Events[ContextMenuItemClickEvent];
            eventHandler?.Invoke(this, e);
        }

        #endregion ContextMenu

        public AutoCompleteListDropDown()
        {
            InitializeComponent();
            Init();
        }

        public AutoCompleteListDropDown(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
            Init();
        }

        private void Init()
        {
            var contextMenu = new ElveBex.Components.Custom.ContextMenu();
            contextMenu.Popup += ContextMenu_Popup;
            contextMenu.ContextMenuItemClick += ContextMenu_Click;
            base.ContextMenu = contextMenu;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // KeyData includes modifiers, so each case fires only for the exact combination, and
            // base.OnKeyDown still runs afterwards for every key.
            switch (e.KeyData)
            {
                case Keys.F3:
                    DroppedDown = false;
                    break;
                case Keys.Control | Keys.Insert:
                case Keys.Control | Keys.C:
                    CopyToClipboard();
                    break;
                case Keys.Shift | Keys.Insert:
                case Keys.Control | Keys.V:
                    PasteFromClipboard();
                    break;
                // F5 and Ctrl+Enter close the list and raise SelectedIndexChanged again for the
                // current item, even though the selection has not changed.
                case Keys.F5:
                    DroppedDown = false;

                    if (SelectedIndex != -1) OnSelectedIndexChanged(new EventArgs());
                    break;
                case Keys.Control | Keys.Enter:
                    DroppedDown = false;

                    if (SelectedIndex != -1) OnSelectedIndexChanged(new EventArgs());
                    break;
            }

            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            AutoComplete(e.KeyChar);
            // Marking the key handled keeps the combo box from doing its own character-based
            // selection, so only the search below moves the selection.
            e.Handled = true;

            base.OnKeyPress(e);
        }

        private void AutoComplete(char character)
        {
            DroppedDown = false;

            autoComplete.AddCharacter(character);

            if (!autoComplete.IsAutoCompleting) return;

            var selectedIndex = SelectedIndex;

            for (var itemIndex = 0; itemIndex < Items.Count; itemIndex++)
            {
                // Offsets the loop by the selection so the search starts at the selected item and
                // wraps: with 5 items and index 3 selected, itemIndex 0 to 4 visits 3, 4, 0, 1, 2,
                // and with nothing selected it visits 0 to 4.
                var currentIndex = itemIndex + (selectedIndex > -1 ? (itemIndex + selectedIndex < Items.Count ? selectedIndex : selectedIndex - Items.Count) : 0);
                var currentItem = Items[currentIndex].ToString();

                // A buffer of two or more characters takes the first item whose text starts with
                // it, the selected item included, so typing "ab" while on "abc" keeps it.
                if (autoComplete.Text.Length > 1 && currentItem.StartsWith(autoComplete.Text, StringComparison.CurrentCultureIgnoreCase))
                {
                    SelectedIndex = currentIndex;
                    break;
                }

                // While every typed key is the same, the first item other than the selected one
                // that starts with that character is taken, so repeated presses of "b" can step
                // through the items beginning with "b".
                if (autoComplete.SeriesCharacter != '\0' && SelectedIndex != currentIndex && currentItem.StartsWith(autoComplete.SeriesCharacter.ToString(), StringComparison.CurrentCultureIgnoreCase))
                {
                    SelectedIndex = currentIndex;
                    break;
                }
            }
        }

        public int ContainsClipboard()
        {
            // Returns -1 when the control is disabled, the clipboard holds no text, or the trimmed
            // text is empty.
            if (!Enabled || !Clipboard.ContainsText()) return -1;

            var text = Clipboard.GetText().Trim();

            if (string.IsNullOrEmpty(text)) return -1;

            var result = -1;
            // Items are sorted, so the first match in index order is the first Name in sorted
            // order that begins with the clipboard text, compared without case; entries that are
            // not DropDownListItem are skipped.
            for (var itemIndex = 0; itemIndex < Items.Count; itemIndex++)
            {
                var currentItem = Items[itemIndex] as DropDownListItem;
                if (currentItem == null || !currentItem.Name.StartsWith(text, StringComparison.CurrentCultureIgnoreCase)) continue;

                result = itemIndex;
                break;
            }

            return result;
        }

        public void PasteFromClipboard()
        {
            DroppedDown = false;

            var itemIndex = ContainsClipboard();

            // The selection changes only when a match exists and differs from the current item.
            if (itemIndex > -1 && SelectedIndex != itemIndex)
            {
                SelectedIndex = itemIndex;
            }
        }

        public void CopyToClipboard()
        {
            DroppedDown = false;

            if (SelectedItem != null)
            {
                // Copies the item's Name, which ContainsClipboard matches against on paste.
                Clipboard.SetText(SelectedItem.Name);
            }
        }

        private void ContextMenu_Popup(object sender, EventArgs e)
        {
            if (sender is ElveBex.Components.Custom.ContextMenu)
            {
                OnContextMenuPopup(new ContextMenuPopupEventArgs((ElveBex.Components.Custom.ContextMenu) sender));
            }
        }

        private void ContextMenu_Click(object sender, ContextMenuItemClickEventArgs e)
        {
            OnContextMenuItemClick(e);
        }

        protected override void Dispose(bool disposing)
        {
            // components owns autoComplete, so disposing it also disposes autoComplete and its
            // timer.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            components = new Container();
            autoComplete = new AutoComplete(components);

            SuspendLayout();

            DropDownStyle = ComboBoxStyle.DropDownList;
            FormattingEnabled = true;
            MaxDropDownItems = 20;
            Sorted = true;

            ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
