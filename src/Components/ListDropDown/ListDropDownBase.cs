/*
 * Abstract control that pairs a caption label with an auto-complete drop-down whose items are
 * loaded by a background worker that a subclass supplies through GetListReader. The worker is
 * created lazily by ListReader, which hooks its started, pre-completed and stopped events. While
 * the worker runs, the drop-down can be made read-only. The subclass fills the items in
 * BackgroundWorkerPreCompleted, and a successful run marks the list as set. Selection changes and
 * context menu events from the drop-down are raised again as this control's own events.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using ElveBex.Components.Custom;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Components.AutoCompleteListDropDown;

namespace ElveBex.Components.ListDropDown
{
    public abstract partial class ListDropDownBase : Custom.UserControl, IAllowShortcutKey
    {
        /// <summary>
        /// True only after a worker run reported success; Clear and BeginRead reset it, and
        /// IsSetList also requires at least one item.
        /// </summary>
        private bool _isSetList;
        /// <summary>
        /// Backing field for ListReader; go through that property so the worker's event handlers
        /// are attached exactly once.
        /// </summary>
        private BackgroundWorkerBase _listReader;

        protected ListDropDownBase()
        {
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// Gets or sets the item that is seleced in the dropdown list.
        /// </summary>
        [Browsable(false)]
        public DropDownListItem ListItem
        {
            get { return dropDown.SelectedItem; }
            set { dropDown.SelectedItem = value; }
        }

		/// <summary>
		/// Gets or sets the backgroundworker logging threshold.
		/// </summary>
		[Category("Behavior")]
		[DefaultValue(typeof(BackgroundWorkerBase.LogLevels), "Messages")]
		[Browsable(true)]
		[Description("Gets or sets the backgroundworker logging threshold.")]
		public BackgroundWorkerBase.LogLevels LogLevel
		{
			// Reading or setting LogLevel goes through ListReader, so it creates the worker via
			// GetListReader; a subclass must be able to return a worker as soon as this property
			// is touched.
			get { return ListReader.LogLevel; }
			set { ListReader.LogLevel = value; }
		}

        /// <summary>
        /// The caption associated with the control.
        /// </summary>
        [Category("ListDropDown")]
        [DefaultValue("")]
        [Browsable(true)]
        [Description("The caption associated with the control.")]
        public virtual string Caption
        {
            get { return label.Text; }
            set { label.Text = value; }
        }

        /// <summary>
        /// Gets the height of an item in the combo box.
        /// </summary>
        [Category("ListDropDown")]
        [DefaultValue(13)]
        [Browsable(true)]
        [Description("Gets the height of an item in the combo box.")]
        public int DropDownItemHeight
        {
            get { return dropDown.ItemHeight; }
        }

        /// <summary>
        /// Gets or sets the maximum number of items to be shown.
        /// </summary>
        [Category("ListDropDown")]
        [DefaultValue(24)]
        [Browsable(true)]
        [Description("Gets or sets the maximum number of items to be shown.")]
        public int MaxDropDownItems
        {
            get { return dropDown.MaxDropDownItems; }
            set { dropDown.MaxDropDownItems = value; }
        }

        /// <summary>
        /// Controls whether the text in the edit control can be changed or not.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(false)]
        [Browsable(true)]
        [Description("Controls whether the text in the edit control can be changed or not.")]
        public bool ReadOnly
        {
            // Read-only is implemented by disabling the whole drop-down, so a read-only control
            // also cannot take focus or open its list.
            get { return !dropDown.Enabled; }
            set { dropDown.Enabled = !value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the text in the text box is read-only when busy.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(true)]
        [Browsable(true)]
        [Description("Gets or sets a value indicating whether the text in the text box is read-only when busy.")]
        public bool ReadOnlyWhenBusy { get; set; } = true;

        /// <summary>
        /// Specifies whether items in the list portion of the combo box are sorted.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(true)]
        [Browsable(true)]
        [Description("Specifies whether items in the list portion of the combo box are sorted.")]
        protected bool Sorted
        {
            get { return dropDown.Sorted; }
            set { 
                // The drop-down is only assigned when the value actually changes.
                if (dropDown.Sorted != value) {
                    dropDown.Sorted = value;
                }
            }
        }

        /// <summary>
        /// Indicates whether the control is enabled.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(true)]
        [Browsable(true)]
        [Description("Indicates whether the control is enabled.")]
        public bool Enabled
        {
            // Declared without override, so this hides the control's own Enabled; it toggles only
            // the drop-down, and code holding a plain Control reference still reaches the base
            // property.
            get { return !this.ReadOnly; }
            set { this.ReadOnly = !value; }
        }

        /// <summary>
        /// Gets a ComboBox.ObjectCollection that represents the items in the combo box.
        /// </summary>
        [Browsable(false)]
        public ComboBox.ObjectCollection List
        {
            get { return dropDown.Items; }
        }

        /// <summary>
        /// Gets a value indicating whether the list is filled.
        /// </summary>
        [Browsable(false)]
        public bool IsSetList
        {
            // A successful read that produced no items still counts as not set.
            get { return _isSetList && dropDown.Items.Count > 0; }
        }

        /// <summary>
        /// Gets a value indicating whether the list is filled and at least one item is selected.
        /// </summary>
        [Browsable(false)]
        public bool IsSetListItem
        {
            get { return this.IsSetList && this.dropDown.SelectedItem != null; }
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs before the containing menu is displayed.
        /// </summary>
        [Category("Action")]
        [Browsable(true)]
        [Description("Occurs before the containing menu is displayed.")]
        public event EventHandler<ContextMenuPopupEventArgs> DropDownContextMenuPopup
        {
            // Handlers are kept in the control's Events list under the static key objects declared
            // below, not in delegate fields.
            add { this.Events.AddHandler(DropDownContextMenuPopupEvent, value); }
            remove { this.Events.RemoveHandler(DropDownContextMenuPopupEvent, value); }
        }

        /// <summary>
        /// Public and virtual, so subclasses and callers can raise the popup event directly;
        /// nothing happens when no handler is attached.
        /// </summary>
        public virtual void OnDropDownContextMenuPopup(ContextMenuPopupEventArgs e)
        {
            var handler = (EventHandler<ContextMenuPopupEventArgs>)this.Events[DropDownContextMenuPopupEvent];
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Occurs when a context menu item is clicked.
        /// </summary>
        [Category("Action")]
        [Browsable(true)]
        [Description("Occurs when a context menu item is clicked.")]
        public event EventHandler<ContextMenuItemClickEventArgs> DropDownContextMenuItemClick
        {
            add { this.Events.AddHandler(DropDownContextMenuItemClickEvent, value); }
            remove { this.Events.RemoveHandler(DropDownContextMenuItemClickEvent, value); }
        }

        public virtual void OnDropDownContextMenuItemClick(ContextMenuItemClickEventArgs e)
        {
            var handler = (EventHandler<ContextMenuItemClickEventArgs>)this.Events[DropDownContextMenuItemClickEvent];
            if (handler != null) {
                handler(this, e);
            }
        }

        /// <summary>
        /// Each key is a unique object instance; the event add, remove and raise code must use the
        /// same key.
        /// </summary>
        private static readonly object DropDownContextMenuPopupEvent = new object();
        private static readonly object DropDownContextMenuItemClickEvent = new object();

        /// <summary>
        /// Raised when the selection in the list changes).
        /// </summary>
        [Category("ListDropDown")]
        [Browsable(true)]
        [Description("Raised when the selection in the list changes).")]
        public event EventHandler<System.EventArgs> ListDropDownSelectedChanged
        {
            add { this.Events.AddHandler(ListDropDownSelectedChangedEvent, value); }
            remove { this.Events.RemoveHandler(ListDropDownSelectedChangedEvent, value); }
        }

        /// <summary>
        /// Raised only from DropDown_SelectedIndexChanged, and only while
        /// PreventSelectedIndexChanged is false.
        /// </summary>
        protected virtual void OnListDropDownSelectedChanged(System.EventArgs e)
        {
            var handler = (EventHandler<System.EventArgs>)this.Events[ListDropDownSelectedChangedEvent];
            if (handler != null) {
                handler(this, e);
            }
        }

        private static readonly object ListDropDownSelectedChangedEvent = new object();

        #endregion

        #region Overridden Methods

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            // Centers the drop-down vertically using integer division; for example, a height of 22
            // with a drop-down of 21 gives a Top of 0.
            if (this.Height > dropDown.Height) {
                dropDown.Top = (this.Height - dropDown.Height) / 2;
            }
            // Stretches the drop-down to the right edge; for example, a width of 400 with a Left
            // of 176 gives a width of 224.
            if (this.Width != dropDown.Width + dropDown.Left) {
                dropDown.Width = this.Width - dropDown.Left;
            }
            // Centers the label on the drop-down; with a Top of 0, a height of 21 and a label
            // height of 16, this gives (21 + 1 - 16) / 2 = 3.
            label.Top = dropDown.Top + (dropDown.Height + 1 - label.Height) / 2;
        }

        #endregion

        public void ClearListItem()
        {
            dropDown.SelectedItem = null;
        }

        /// <summary>
        /// Runs inside BeginUpdate and EndUpdate so that emptying the list and the selection
        /// repaints only once; the flag is cleared first so IsSetList is false right away.
        /// </summary>
        public virtual void Clear()
        {
            dropDown.BeginUpdate();
            _isSetList = false;
            dropDown.Items.Clear();
            this.ClearListItem();
            dropDown.EndUpdate();
        }

        /// <summary>
        /// Call this before starting a new read so IsSetList reports false while the worker is
        /// loading.
        /// </summary>
        protected void BeginRead()
        {
            _isSetList = false;
        }

        #region Background Workers

        [Browsable(false)]
        public BackgroundWorkerBase ListReader
        {
            // Lazy creation: the first access calls GetListReader, sets the default log level and
            // subscribes the three handlers; later calls return the same instance.
            get {
                if (_listReader != null) {
                    return _listReader;
                }
                _listReader = this.GetListReader();
				_listReader.LogLevel = BackgroundWorkerBase.LogLevels.Messages;
				_listReader.BackgroundWorkerPreCompleted += new EventHandler<BackgroundWorkerCompletedEventArgs>(ListReader_BackgroundWorkerPreCompleted);
				_listReader.BackgroundWorkerStarted += new EventHandler<BackgroundWorkerStartedEventArgs>(ListReader_BackgroundWorkerStarted);
				_listReader.BackgroundWorkerStopped += new EventHandler<BackgroundWorkerStoppedEventArgs>(ListReader_BackgroundWorkerStopped);
                return _listReader;
            }
        }

        protected abstract BackgroundWorkerBase GetListReader();

        /// <summary>
        /// The subclass callback runs before the flag is set, so inside it IsSetList still shows
        /// the earlier state, which is false if BeginRead was called.
        /// </summary>
        private void ListReader_BackgroundWorkerPreCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            this.BackgroundWorkerPreCompleted(e);

            if (e.Success) {
                _isSetList = true;
            }
        }

        protected abstract void BackgroundWorkerPreCompleted(BackgroundWorkerCompletedEventArgs e);

        private void ListReader_BackgroundWorkerStarted(object sender, BackgroundWorkerStartedEventArgs e)
        {
            // Locks the drop-down for the length of the run unless ReadOnlyWhenBusy was turned
            // off.
            if(this.ReadOnlyWhenBusy) {
                this.ReadOnly = true;
            }
        }

        private void ListReader_BackgroundWorkerStopped(object sender, BackgroundWorkerStoppedEventArgs e)
        {
            if(this.ReadOnlyWhenBusy) {
                // Stays read-only if the read did not produce a set list or if the worker is
                // running again; for example, a failed run leaves _isSetList false, so ReadOnly
                // stays true.
                this.ReadOnly = !this.IsSetList || ListReader.IsRunning;
            }
        }

        #endregion

        #region DropDown

        /// <summary>
        /// When true, selection changes in the drop-down are not passed on as
        /// ListDropDownSelectedChanged.
        /// </summary>
        protected bool PreventSelectedIndexChanged { get; set; }

        private void DropDown_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!this.PreventSelectedIndexChanged) {
                this.OnListDropDownSelectedChanged(new System.EventArgs());
            }
        }

        /// <summary>
        /// Forwards to the drop-down so callers can batch many item changes into a single repaint;
        /// pair each call with EndUpdate.
        /// </summary>
        public void BeginUpdate()
        {
            dropDown.BeginUpdate();
        }

        public void EndUpdate()
        {
            dropDown.EndUpdate();
        }

        /// <summary>
        /// Linear search by Name that returns the first match, or null when the list is not set or
        /// nothing matches; foreach casts every item to DropDownListItem, so the list must hold
        /// only that type.
        /// </summary>
        public DropDownListItem GetListItem(string name)
        {
            if (!IsSetList) {
                return null;
            }

            foreach (DropDownListItem item in List) {
                if (item.Name == name) {
                    return item;
                }
            }
            return null;
        }

        #endregion

        protected override void OnGotFocus(System.EventArgs e)
        {
            // Focus given to the composite control is moved straight to the drop-down.
            dropDown.Focus();
        }

        private void Label_MouseDown(object sender, MouseEventArgs e)
        {
            // Clicking the caption focuses the drop-down, as if the label were part of the input.
            dropDown.Focus();
        }

        private void Label_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The label's double-click is raised as this control's own MouseDoubleClick, with the
            // event arguments passed through unchanged.
            this.OnMouseDoubleClick(e);
        }

        protected void RefreshItems()
        {
            // An empty list needs no refresh, so it returns early.
            if (dropDown.Items.Count == 0) {
                return;
            }
            // The flag suppresses any selection-change notifications that the refresh raises, so
            // listeners do not see a change the user did not make.
            this.PreventSelectedIndexChanged = true;
            // ComboBox.RefreshItems is non-public, so it is called by reflection with no arguments
            // to redraw the item texts.
            typeof(System.Windows.Forms.ComboBox).InvokeMember("RefreshItems", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod, null, dropDown, new object[] {});
            this.PreventSelectedIndexChanged = false;
        }

        #region Context Menu: Paste, Copy

        public bool ContainsClipboard()
        {
            // The drop-down returns an integer, and any value above -1 counts as true.
            return this.dropDown.ContainsClipboard() > -1;
        }

        public void PasteFromClipboard()
        {
            dropDown.PasteFromClipboard();
        }

        public void CopyToClipboard()
        {
            dropDown.CopyToClipboard();
        }

        #endregion

        private void DropDown_ContextMenuPopup(object sender, ContextMenuPopupEventArgs e)
        {
            // Passes the drop-down's context menu popup on to DropDownContextMenuPopup subscribers
            // with the same arguments.
            this.OnDropDownContextMenuPopup(e);
        }

        private void DropDown_ContextMenuItemClick(object sender, ContextMenuItemClickEventArgs e)
        {
            // Passes the drop-down's context menu click on to DropDownContextMenuItemClick
            // subscribers with the same arguments.
            this.OnDropDownContextMenuItemClick(e);
        }

        /// <summary>
        /// Closes an open drop-down list before a shortcut is handled, and always allows the
        /// shortcut.
        /// </summary>
        public bool AllowShortcutKey()
        {
            if(this.dropDown.DroppedDown) {
                this.dropDown.DroppedDown = false;
            }
            return true;
        }
    }
}
