namespace ElveBex.Components.ListDropDown
{
    using Classes;
    using Classes.Modules;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Drop-down of the modules read from a chassis folder, with an optional match filter that
    /// replaces the shown items and appends a count to the caption.
    /// </summary>
    public class ModuleListDropDown : ListDropDownBase
    {
        /// <summary>
        /// The caption for the drop down.  A copy is maintained
        /// to allow appending the match filter text.
        /// </summary>
        private string _caption;

        /// <summary>Gets the module list associated with the control.</summary>
        /// <value>The module list associated with the control.</value>
        [Browsable(true),
        Category("ModuleList"),
        Description("The module list associated with the control.")]
        public ModuleList ModuleList { get; private set; }

        /// <summary>Gets the module list item of the selected item.</summary>
        /// <value>The module list item of the selected item.</value>
        [Browsable(false)]
        public new ModuleListItem ListItem
        {
            // Cast holds only because FillList adds nothing but ModuleListItem entries.
            get { return (ModuleListItem)base.ListItem; }
            set { base.ListItem = value; }
        }

        /// <summary>Gets or sets the text associated with the control.</summary>
        /// <returns>The text associated with this control.</returns>
        [DefaultValue(""),
        Browsable(true),
        Category("ListDropDown"),
        Description("The caption associated with the control.")]
        public override string Caption
        {
            get
            {
                return _caption;
            }
            set
            {
                // The unfiltered caption is kept here so SetFilterState can rebuild the filtered
                // caption from it without stacking suffixes.
                _caption = value;
                base.Caption = value;
            }
        }

        /// <value><code>true</code> if the list is filtered; else, <code>false</code>.</value>
        [Browsable(false)]
        public bool IsSetFilter { get; private set; }

        /// <summary>
        /// Fill the list with the contents of the module list.
        /// </summary>
        /// <param name="list">The list of modules.</param>
        private void FillList(ModuleList list)
        {
            // BeginUpdate and EndUpdate bracket the reload so the items are not redrawn once per
            // add.
            BeginUpdate();
            List.Clear();
            foreach (ModuleListItem module in list)
            {
                List.Add(module);
            }
            EndUpdate();
        }

        /// <summary>
        /// Creates the worker thread to process the list.
        /// </summary>
        /// <returns>The worker thread.</returns>
        protected override Classes.BackgroundWorkers.BackgroundWorkerBase GetListReader()
        {
            return new ModuleListReader();
        }

        /// <summary>
        /// Initialize the module list for the given archive.
        /// </summary>
        /// <param name="chassisFolderPath">The path to the chassis folder.</param>
        public void Read(string chassisFolderPath)
        {
            // Resetting the filter changes the list state; the flag keeps that from raising a
            // selection change before the new read starts.
            PreventSelectedIndexChanged = true;
            SetFilterState(false);
            PreventSelectedIndexChanged = false;
            BeginRead();
            ((ModuleListReader)ListReader).RunWorker(chassisFolderPath);
        }

        /// <summary>
        /// PreCompletedProcess allows for derived types to process the result
        /// of the background worker thread.
        /// </summary>
        /// <param name="e">The returning result of the reader.</param>
        protected override void BackgroundWorkerPreCompleted(Classes.BackgroundWorkers.BackgroundWorkerCompletedEventArgs e)
        {
            if (!e.Success)
                return;

            // Reached only on success, so the result is known to be a module reader result here.
            var result = (ModuleListReaderResult)e.Result;
            // The full list is stored so the filter can be cleared later by refilling from it.
            ModuleList = result.ModuleList;
            FillList(ModuleList);
        }

        public override void Clear()
        {
            base.Clear(); // Clear the controls.
            // Clearing the filter state is wrapped in the flag so it does not fire a selection
            // change of its own.
            PreventSelectedIndexChanged = true;
            SetFilterState(false);
            PreventSelectedIndexChanged = false;
        }

        /// <summary>
        /// Clears the match percent of all modules.
        /// This is called by the package dropdown to
        /// clear any previous match when a new package
        /// is being processed.
        /// </summary>
        public void ClearMatches()
        {
            // Match percentages are only set while filtered, so an unfiltered list has nothing to
            // clear.
            if (!IsSetFilter)
                return;

            if (List == null)
                return;

            BeginUpdate();
            foreach (ModuleListItem module in List)
            {
                module.ClearMatch();
            }
            // RefreshItems redraws the entries, whose displayed text may show the cleared match.
            RefreshItems();
            EndUpdate();
        }

        /// <summary>
        /// Clear the sorting match filter and recreates the
        /// module list without the filter.
        /// </summary>
        public void ClearFilter()
        {
            if (!IsSetFilter)
                return;

            PreventSelectedIndexChanged = true;
            // The selected name is captured before the refill, because refilling replaces the
            // items and the old selection object.
            var name = IsSetListItem ? ListItem.Name : null;
            FillList(ModuleList); // Reload the module list to remove match percentages.
            SetFilterState(false);
            // Selection is restored by name; if the module is gone the lookup gives null and
            // nothing is selected.
            if (name != null)
                ListItem = GetListItem(name) as ModuleListItem;

            PreventSelectedIndexChanged = false;
        }

        /// <summary>
        /// Sets the filter from the given module list.
        /// This will trigger a list updated event.
        /// </summary>
        /// <param name="moduleList">The module list containging the match filter.</param>
        public void SetFilter(ModuleList moduleList)
        {
            SetFilter(moduleList, null, true);
        }

        /// <summary>
        /// This overrides setting the filter using a previously selected item.  This takes the name
        /// of the module as the selected string.
        /// </summary>
        /// <param name="moduleList">The module list containging the match filter.</param>
        /// <param name="selectedItem">The name of the selected item.</param>
        /// <param name="customSorted">If sorting should be performed using the native comparer (<code>true</code>) or a custom comparer (<code>false</code>).</param>
        public void SetFilter(ModuleList moduleList, string selectedItem, bool customSorted)
        {

            // An empty match list is treated as no filter rather than showing an empty drop-down.
            if (moduleList.Count > 0)
            {
                PreventSelectedIndexChanged = true;
                var name = IsSetListItem ? ListItem.Name : null;
                // customSorted true leaves the order of moduleList as given; false lets the
                // control sort natively.
                Sorted = !customSorted;
                FillList(moduleList);
                // Must follow FillList, since the caption uses List.Count as the filtered count.
                SetFilterState(true);
                if (selectedItem != null)
                {
                    // Raising selection change only when the requested item differs from the
                    // current one avoids a redundant event.
                    if (name != selectedItem)
                        PreventSelectedIndexChanged = false;
                    ListItem = GetListItem(selectedItem) as ModuleListItem;
                }
                else if (name != null)
                {
                    var module = GetListItem(name) as ModuleListItem;
                    // A module with Match 0 keeps the previous selection; any other outcome drops
                    // it and raises the selection-changed event once.
                    if ((module != null) && (module.Match == 0))
                        ListItem = module;
                    else
                    {
                        PreventSelectedIndexChanged = false;
                        OnListDropDownSelectedChanged(new EventArgs());
                    }
                }
                // Always released, whichever branch ran above.
                PreventSelectedIndexChanged = false;
            }
            else
                ClearFilter();
        }

        /// <summary>
        /// Sets the filter state which indicates the modules were filtered.
        /// </summary>
        /// <param name="filtered">
        /// <para><code>true</code> to indicate the filter is being set, causing filtering to take place.</para>
        /// <para><code>false</code> to indicate the filter is being cleared, and no filtering will take place.</para>
        /// </param>
        private void SetFilterState(bool filtered)
        {
            IsSetFilter = filtered;
            ForeColor = filtered ? Constants.DropDownFiltered : SystemColors.ControlText;
            // For example a caption of "Modules" with 3 of 40 shown becomes "Modules (filtered 3
            // of 40)".
            base.Caption = filtered ? string.Format("{0} (filtered {1} of {2})", Caption, List.Count, ModuleList.Count) : Caption;
            if (!filtered)
                Sorted = false; // Clear any previous sorting.
        }
    }
}
