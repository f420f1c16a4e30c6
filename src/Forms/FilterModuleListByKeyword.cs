/*
 * Presents a two-tab dialog where the user builds a search over a module list: a keyword tab with
 * a match mode and up to four places to look in, and an order option tab with its own match mode.
 * Each text, tab or checkbox change revalidates the active tab, and the result enables or disables
 * the Filter button. Clicking Filter locks the controls and passes every criterion, plus the lists
 * given to the constructor, to one background reader component. When the reader finishes, its
 * pre-completed callback raises Filtered with the produced list. Its post-completed callback then
 * either closes the dialog when that list has modules, or unlocks the controls and reports that
 * nothing was found.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.FilterModules;
using ElveBex.Classes.Keywords;
using ElveBex.Classes.Modules;
using ElveBex.Classes.Options;
using ElveBex.Classes.Translations;
using ElveBex.Components.Find;
using ElveBex.Components.Find.Enumerations;

namespace ElveBex.Forms
{
  /// <summary>
  /// A dialog for filtering module lists.
  /// </summary>
  public class FilterModuleListByKeyword : DialogFormBase
  {
    /// <summary>
    /// The lists are only stored here and forwarded unchanged to the reader on each Filter click.
    /// The dialog neither reads them nor checks them for null.
    /// </summary>
    public FilterModuleListByKeyword(
      string chassisFolderPath,
      ModuleList moduleList,
      KeywordList functionKeywordList,
      KeywordList parameterKeywordList,
      KeywordList optionKeywordList,
      OptionFunctionList optionList,
      TranslationList translationList)
    {
      InitializeComponent();
      InitializeDialog(false);
      
      // Starts as Cancel. Nothing in this class assigns any other result, so callers learn about a
      // successful filter through the Filtered event, not through DialogResult.
      DialogResult = DialogResult.Cancel;
      
      ChassisFolderPath = chassisFolderPath;
      ModuleList = moduleList;
      FunctionKeywordList = functionKeywordList;
      ParameterKeywordList = parameterKeywordList;
      OptionKeywordList = optionKeywordList;
      OptionList = optionList;
      TranslationList = translationList;
    }
    
    
    #region File properties
    
    /// <summary>
    /// Chassis folder path.
    /// </summary>
    private string ChassisFolderPath { get; }
    
    /// <summary>
    /// Module list to filter.
    /// </summary>
    private ModuleList ModuleList { get; }
    
    /// <summary>
    /// Function keyword list (can be null, but function keyword lookup will be ignored).
    /// </summary>
    private KeywordList FunctionKeywordList { get; }
    
    /// <summary>
    /// Parameter keyword list (can be null, but parameter keyword lookup will be ignored).
    /// </summary>
    private KeywordList ParameterKeywordList { get; }
    
    /// <summary>
    /// Option keyword list (can be null, but option keyword lookup will be ignored).
    /// </summary>
    private KeywordList OptionKeywordList { get; }
    
    /// <summary>
    /// Option list (can be null, but option keyword lookup will be ignored).
    /// </summary>
    private OptionFunctionList OptionList { get; }
    
    /// <summary>
    /// Option Translation list (can be null, but option translation lookup will be ignored).
    /// </summary>
    private TranslationList TranslationList { get; }
    
    #endregion File properties
    
    #region Controls accessors
    
    /// <summary>
    /// Find target, given by the selected tab page.
    /// </summary>
    public FindTargets FindTarget
    {
      get
      {
        // Any selection other than the order option page, including no selection, maps to Keyword,
        // so the getter only ever returns these two targets.
        if (tabControl.SelectedTab == orderOptionTabPage)
        {
          return FindTargets.OrderOption;
        }
        
        return FindTargets.Keyword;
      }
      set
      {
        // Values other than the two handled targets leave the selected tab as it is.
        switch (value)
        {
          
        case FindTargets.Keyword:
          
          tabControl.SelectedTab = keywordTabPage;
          break;
          
        case FindTargets.OrderOption:
          
          tabControl.SelectedTab = orderOptionTabPage;
          break;
        }
      }
    }
    
    /// <summary>
    /// Raw keyword text in keyword dropdown.
    /// </summary>
    public string FindKeywordText
    {
      get
      {
        return keywordDropDown.Text;
      }
      set
      {
        keywordDropDown.Text = value;
      }
    }
    
    /// <summary>
    /// Keyword selected in keyword dropdown.
    /// </summary>
    public string FindKeyword
    {
      get
      {
        // The selected keyword is upper-cased with the invariant culture, so the reader always
        // receives case-normalized text whatever the user typed.
        return keywordDropDown.Keyword.ToUpperInvariant();
      }
    }
    
    /// <summary>
    /// Saved selections in keyword dropdown.
    /// </summary>
    public string FindKeywordLast
    {
      get
      {
        // Exposes the dropdown's history as one string, so a caller can read it after the dialog
        // and assign it back to a new instance. The designer starts it as an empty string.
        return keywordDropDown.SerializedStack;
      }
      set
      {
        keywordDropDown.SerializedStack = value;
      }
    }
    
    /// <summary>
    /// Option of how keyword find lookup should be performed.
    /// </summary>
    public FindKeywordMatches FindKeywordMatch
    {
      get
      {
        // The buttons are tested in a fixed order: StartsWith, EndsWith, Exact. Partial is
        // returned both when its own button is checked and when none of the others is.
        if (keywordMatchStartsWithRadioButton.Checked)
        {
          return FindKeywordMatches.StartsWith;
        }
        
        if (keywordMatchEndsWithRadioButton.Checked)
        {
          return FindKeywordMatches.EndsWith;
        }
        
        if (keywordMatchExactRadioButton.Checked)
        {
          return FindKeywordMatches.Exact;
        }
        
        return FindKeywordMatches.Partial;
      }
      set
      {
        // Checking one radio button clears its siblings on the same tab page. An unhandled value
        // leaves the current choice in place.
        switch (value)
        {
          
        case FindKeywordMatches.Partial:
          
          keywordMatchPartialRadioButton.Checked = true;
          break;
          
        case FindKeywordMatches.StartsWith:
          
          keywordMatchStartsWithRadioButton.Checked = true;
          break;
          
        case FindKeywordMatches.EndsWith:
          
          keywordMatchEndsWithRadioButton.Checked = true;
          break;
          
        case FindKeywordMatches.Exact:
          
          keywordMatchExactRadioButton.Checked = true;
          break;
        }
      }
    }
    
    /// <summary>
    /// Whether to look for keyword data inside module group titles.
    /// </summary>
    public bool FindKeywordLookInGroups
    {
      get
      {
        // The four look-in checkboxes are wired to KeywordLookInCheckBox_CheckedChanged, so
        // toggling any of them through these setters also revalidates the dialog.
        return keywordLookInGroupTitlesCheckBox.Checked;
      }
      set
      {
        keywordLookInGroupTitlesCheckBox.Checked = value;
      }
    }
    
    /// <summary>
    /// Whether to look for keyword data inside module function reference keywords.
    /// </summary>
    public bool FindKeywordLookInFunctions
    {
      get
      {
        return keywordLookInFunctionKeywordsCheckBox.Checked;
      }
      set
      {
        keywordLookInFunctionKeywordsCheckBox.Checked = value;
      }
    }
    
    /// <summary>
    /// Whether to look for keyword data inside module function parameter keywords.
    /// </summary>
    public bool FindKeywordLookInParameters
    {
      get
      {
        return keywordLookInParameterKeywordsCheckBox.Checked;
      }
      set
      {
        keywordLookInParameterKeywordsCheckBox.Checked = value;
      }
    }
    
    /// <summary>
    /// Whether to look for keyword data inside module function parameter translations.
    /// </summary>
    public bool FindKeywordLookInTranslations
    {
      get
      {
        return keywordLookInTranslationsCheckBox.Checked;
      }
      set
      {
        keywordLookInTranslationsCheckBox.Checked = value;
      }
    }
    
    /// <summary>
    /// Raw keyword text in order option dropdown.
    /// </summary>
    public string FindOrderOptionText
    {
      get
      {
        return orderOptionDropDown.Text;
      }
      set
      {
        orderOptionDropDown.Text = value;
      }
    }
    
    /// <summary>
    /// Keyword selected in order option dropdown.
    /// </summary>
    public string FindOrderOption
    {
      get
      {
        // Upper-cased with the invariant culture, like FindKeyword, before it reaches the reader.
        return orderOptionDropDown.OrderOption.ToUpperInvariant();
      }
    }
    
    /// <summary>
    /// Saved selections in order option dropdown.
    /// </summary>
    public string FindOrderOptionLast
    {
      get
      {
        return orderOptionDropDown.SerializedStack;
      }
      set
      {
        orderOptionDropDown.SerializedStack = value;
      }
    }
    
    /// <summary>
    /// Option of how keyword find lookup should be performed.
    /// </summary>
    public FindOrderOptionMatches FindOrderOptionMatch
    {
      get
      {
        // Same fallback order as the keyword match, with ExactWord tested last. Partial covers
        // both its own button and the case where nothing else is checked.
        if (orderOptionMatchStartsWithRadioButton.Checked)
        {
          return FindOrderOptionMatches.StartsWith;
        }
        
        if (orderOptionMatchEndsWithRadioButton.Checked)
        {
          return FindOrderOptionMatches.EndsWith;
        }
        
        if (orderOptionMatchExactRadioButton.Checked)
        {
          return FindOrderOptionMatches.Exact;
        }
        
        if (orderOptionMatchExactWordRadioButton.Checked)
        {
          return FindOrderOptionMatches.ExactWord;
        }
        
        return FindOrderOptionMatches.Partial;
      }
      set
      {
        // Only this tab has an ExactWord button, which is why this enum has five cases against the
        // keyword match's four.
        switch (value)
        {
          
        case FindOrderOptionMatches.Partial:
          
          orderOptionMatchPartialRadioButton.Checked = true;
          break;
        
        case FindOrderOptionMatches.StartsWith:
          
          orderOptionMatchStartsWithRadioButton.Checked = true;
          break;
          
        case FindOrderOptionMatches.EndsWith:
          
          orderOptionMatchEndsWithRadioButton.Checked = true;
          break;
          
        case FindOrderOptionMatches.Exact:
          
          orderOptionMatchExactRadioButton.Checked = true;
          break;
          
        case FindOrderOptionMatches.ExactWord:
          
          orderOptionMatchExactWordRadioButton.Checked = true;
          break;
        }
      }
    }
    
    #endregion Controls accessors
    
    #region Control behavior
    
    /// <summary>
    /// Event raised when the filter action is completed.
    /// If listening, subscribe to receive the filtered module list.
    /// </summary>
    [
    Category("Filter"),
    Browsable(true),
    Description("Event raised when a filter action completed.")
    ]
    public event EventHandler<ModuleListFilteredEventArgs> Filtered
    {
      // Handlers go into the component's EventHandlerList under the static FilteredEvent key
      // rather than into a delegate field, so subscribing and unsubscribing work through Events.
      add    { Events.AddHandler(FilteredEvent, value); }
      remove { Events.RemoveHandler(FilteredEvent, value); }
    }
    
    /// <summary>
    /// Raises the event for a completed filter action.
    /// </summary>
    /// <param name="e">Arguments.</param>
    public void OnFiltered(ModuleListFilteredEventArgs e)
    {
      // Looks up the combined delegate for the key. The result is null when nobody has subscribed,
      // and the null check then skips the call.
      EventHandler <ModuleListFilteredEventArgs> handler = (EventHandler<ModuleListFilteredEventArgs>)Events[FilteredEvent];
      
      if (handler != null)
      {
        // Handlers run on whichever thread calls this method. When it is called from the reader's
        // pre-completed callback, that is the worker's thread, not the GUI thread.
        handler(this, e);
      }
    }
    
    /// <summary>
    /// Initializes the Parent BackgroundWorker.
    /// </summary>
    /// <param name="parentBackgroundWorker">Parent BackgroundWorker.</param>
    public void InitParentBackgroundWorker(BackgroundWorkerBase parentBackgroundWorker)
    {
      // Hands the dialog's reader component to the given worker through AddChild. What that link
      // does is defined by BackgroundWorkerBase.
      parentBackgroundWorker.AddChild(moduleListFilterReaderComponent);
    }
    
    #endregion Control behavior
    
    #region Dialog behavior
    
    /// <summary>
    /// Size changed event.
    /// </summary>
    /// <param name="e">Resizing arguments.</param>
    protected override void OnSizeChanged(EventArgs e)
    {
      base.OnSizeChanged(e);
      
      // The tab control is placed 4 pixels left of the client area and made 8 wider and 4 taller,
      // so its outer border falls outside the visible area. For the designer's 264x190 client size
      // this gives a 272x194 control at x = -4, matching the designer values.
      tabControl.Left   = -4;
      tabControl.Width  = ClientSize.Width  + 8;
      tabControl.Height = ClientSize.Height + 4;
      // Passing false repaints only the tab control's own area, not its child controls.
      tabControl.Invalidate(false);
    }

    public void EnableFindOrderOption(bool enabled)
    {
      // Disabling the page disables its controls and clears the order option dropdown. Enabling it
      // again does not restore the cleared text.
      orderOptionTabPage.Enabled = enabled;
      
      if (enabled == false)
      {
        orderOptionDropDown.Clear();
      }
    }
    
    /// <summary>
    /// Filter button click.
    /// </summary>
    /// <param name="sender">Object raising this event.</param>
    /// <param name="e">Arguments.</param>
    private void FilterButton_Click(object sender, EventArgs e)
    {
      // Runs first and only stores the text when the last validation passed, so invalid entries
      // never reach the dropdown history.
      PushCurrentToStack();
      
      switch (FindTarget)
      {
        
      case FindTargets.Keyword:
        
        // Clears the highlighted text selection in the active dropdown before the controls are
        // locked.
        keywordDropDown.SelectionLength = 0;
        break;
        
      case FindTargets.OrderOption:
        
        orderOptionDropDown.SelectionLength = 0;
        break;
      }

      // Locks the criteria while the reader runs. The only place that unlocks them is the
      // post-completed callback, and only when the result is empty or absent.
      tabControl.Enabled = false;
      filterButton.Enabled = false;
      
      // Both tabs' criteria are always sent, and FindTarget tells the reader which set applies.
      // The argument order here (TranslationList before OptionKeywordList) differs from the
      // constructor's order, so keep it aligned with Read's signature when editing.
      moduleListFilterReaderComponent.Read(
        ChassisFolderPath,
        ModuleList,
        FunctionKeywordList,
        ParameterKeywordList,
        TranslationList,
        OptionKeywordList,
        OptionList,
        FindTarget,
        FindKeyword,
        FindKeywordMatch,
        FindKeywordLookInGroups,
        FindKeywordLookInFunctions,
        FindKeywordLookInParameters,
        FindKeywordLookInTranslations,
        FindOrderOption,
        FindOrderOptionMatch);
    }
    
    /// <summary>
    /// Cancel button click.
    /// </summary>
    /// <param name="sender">Object raising this event.</param>
    /// <param name="e">Arguments.</param>
    private void CancelButton_Click(object sender, EventArgs e)
    {
      // Goes through OnFormClosing, so while a filter is running this click cancels the reader
      // instead of closing the dialog.
      Close();
    }
    
    /// <summary>
    /// Form closing event.
    /// </summary>
    /// <param name="e">Closing arguments.</param>
    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      // While the reader is running, closing is refused and cancellation is requested instead. The
      // form stays open, and a later close succeeds once IsRunning is false.
      if (moduleListFilterReaderComponent.IsRunning)
      {
        e.Cancel = true;
        moduleListFilterReaderComponent.Cancel();
      }
      
      base.OnFormClosing(e);
    }
    
    /// <summary>
    /// Form is activated.
    /// </summary>
    /// <param name="e">Arguments.</param>
    protected override void OnActivated(EventArgs e)
    {
      // Each time the dialog is activated, focus moves to the dropdown of the active tab so typing
      // can start at once.
      HandleFocus();
      
      base.OnActivated(e);
    }
    
    /// <summary>
    /// Handles control focus.
    /// </summary>
    private void HandleFocus()
    {
      switch (FindTarget)
      {

        case FindTargets.Keyword:

          keywordDropDown.Focus();
          break;

        case FindTargets.OrderOption:

          orderOptionDropDown.Focus();
          break;
      }
    }

    /// <summary>
    /// TabControl selection changed event.
    /// </summary>
    /// <param name="sender">Object raising this event.</param>
    /// <param name="e">Arguments.</param>
    private void TabControl_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Switching tabs revalidates, so the Filter button reflects the fields of the newly shown
      // page and not the previous one.
      ValidateFind();
    }
    
    /// <summary>
    /// TabControl mouse click event.
    /// </summary>
    /// <param name="sender">Object raising this event.</param>
    /// <param name="e">Arguments.</param>
    private void TabControl_MouseClick(object sender, MouseEventArgs e)
    {
      // Only a left click moves focus into the active dropdown. Other buttons leave focus where it
      // is.
      if (e.Button == MouseButtons.Left)
      {
        HandleFocus();
      }
    }
    
    /// <summary>
    /// Keyword "look in" checkbox checked changed event.
    /// </summary>
    /// <param name="sender">Object raising this event.</param>
    /// <param name="e">Arguments.</param>
    private void KeywordLookInCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      ValidateFind();
    }

    /// <summary>
    /// Dropdown combobox's text changed event.
    /// </summary>
    /// <param name="sender">Object raising this event.</param>
    /// <param name="e">Arguments.</param>
    private void DropDown_TextChanged(object sender, EventArgs e)
    {
      ValidateFind();
    }

    /// <summary>
    /// Validates the fields in the selected Find tab page.
    /// </summary>
    private void ValidateFind()
    {
      switch (FindTarget)
      {
        
        case FindTargets.Keyword:

          // The keyword tab needs valid dropdown text and at least one look-in box checked. For
          // example, valid text with all four boxes cleared disables Filter.
          SetValid(keywordDropDown.IsValid &&
            (keywordLookInGroupTitlesCheckBox.Checked ||
             keywordLookInFunctionKeywordsCheckBox.Checked ||
             keywordLookInParameterKeywordsCheckBox.Checked ||
             keywordLookInTranslationsCheckBox.Checked));
          break;
          
        case FindTargets.OrderOption:
          
          // The order option tab has no look-in boxes, so its validity rests on the dropdown
          // alone.
          SetValid(orderOptionDropDown.IsValid);
          break;
      }
    }

    /// <summary>
    /// Enables and disables the find button.
    /// </summary>
    /// <param name="isValid">Whether the dialog is valid.</param>
    protected void SetValid(bool isValid)
    {
      // Keeps the flag and the button state in step. Assigning the public IsValid directly updates
      // only the flag and leaves the button unchanged.
      IsValid             = isValid;
      filterButton.Enabled = isValid;
    }

    /// <summary>
    /// Whether the Find dialog is valid for searching.
    /// </summary>
    [Browsable(false)]
    public bool IsValid
    {
      get;
      set;
    }
    
    /// <summary>
    /// Pushes the current text in the active dropdown on to the front of the
    /// dropdown item stack (if there were not already an equivalent).
    /// </summary>
    private void PushCurrentToStack()
    {
      // Relies on the flag cached by the last ValidateFind or SetValid call rather than
      // revalidating here.
      if (IsValid == false)
      {
        return;
      }

      switch (FindTarget)
      {
        case FindTargets.Keyword:

          keywordDropDown.PushCurrentToStack();
          break;

        case FindTargets.OrderOption:

          orderOptionDropDown.PushCurrentToStack();
          break;
      }
    }

    #endregion Dialog behavior
    
    #region Worker events
    
    /// <summary>
    /// Worker event that event raises before the thread is destroyed.
    /// This is a pre-termination callback run in a non-GUI thread, so be sure
    /// that any overloading code here does not modify the GUI thread.
    /// </summary>
    /// <param name="sender">Object raising this event.</param>
    /// <param name="e">Arguments.</param>
    private void ModuleListFilterReaderComponent_BackgroundWorkerPreCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
    {
      // This runs on the worker's thread before it ends, so Filtered subscribers are invoked off
      // the GUI thread. The event fires whenever the reader set a list, including an empty one.
      if (moduleListFilterReaderComponent.IsSetModuleList)
      {
        OnFiltered(new ModuleListFilteredEventArgs(moduleListFilterReaderComponent.ModuleList));
      }
    }
    
    /// <summary>
    /// Worker event raised after the filter work has completed.
    /// Closes the dialog when modules were found, otherwise re-enables it.
    /// </summary>
    /// <param name="sender">Object raising this event.</param>
    /// <param name="e">Arguments.</param>
    private void ModuleListFilterReaderComponent_BackgroundWorkerPostCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
    {
      // The dialog closes only for a set list that contains at least one module. An empty list or
      // an unset list falls through to the else branch and keeps the dialog open.
      if (moduleListFilterReaderComponent.IsSetModuleList && moduleListFilterReaderComponent.ModuleList.Count > 0)
      {
        Close();
      }
      else
      {
        filterButton.Enabled = true;
        tabControl.Enabled   = true;

        switch (FindTarget)
        {
          case FindTargets.Keyword:

            keywordDropDown.Focus();
            break;

          case FindTargets.OrderOption:

            orderOptionDropDown.Focus();
            break;
        }

        // A message dialog is shown only when the reader produced an empty list. When no list was
        // set, the controls are unlocked silently.
        if (moduleListFilterReaderComponent.IsSetModuleList)
        {
          NoModulesFoundByKeyword form = new NoModulesFoundByKeyword();
          form.ShowDialog(this);
        }
      }
    }
    
    #endregion Worker events
    
    #region Windows Form Designer generated code

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if(disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    
    
    
    /// <summary>
    /// Necessary method for the designer. Do not modify.
    /// </summary>
    private void InitializeComponent()
    {
      this.filterButton = new System.Windows.Forms.Button();
      this.cancelButton = new System.Windows.Forms.Button();
      this.tabControl = new System.Windows.Forms.TabControl();
      this.keywordTabPage = new System.Windows.Forms.TabPage();
      this.keywordMatchExactRadioButton = new System.Windows.Forms.RadioButton();
      this.keywordMatchEndsWithRadioButton = new System.Windows.Forms.RadioButton();
      this.keywordMatchStartsWithRadioButton = new System.Windows.Forms.RadioButton();
      this.keywordMatchPartialRadioButton = new System.Windows.Forms.RadioButton();
      this.keywordLookInTranslationsCheckBox = new System.Windows.Forms.CheckBox();
      this.keywordLookInParameterKeywordsCheckBox = new System.Windows.Forms.CheckBox();
      this.keywordLookInFunctionKeywordsCheckBox = new System.Windows.Forms.CheckBox();
      this.keywordDropDown = new ElveBex.Components.Find.KeywordFindDropDown();
      this.keywordLookInLabel = new System.Windows.Forms.Label();
      this.keywordMatchLabel = new System.Windows.Forms.Label();
      this.keywordFindWhatLabel = new System.Windows.Forms.Label();
      this.keywordLookInGroupTitlesCheckBox = new System.Windows.Forms.CheckBox();
      this.orderOptionTabPage = new System.Windows.Forms.TabPage();
      this.orderOptionMatchExactWordRadioButton = new System.Windows.Forms.RadioButton();
      this.orderOptionMatchExactRadioButton = new System.Windows.Forms.RadioButton();
      this.orderOptionMatchEndsWithRadioButton = new System.Windows.Forms.RadioButton();
      this.orderOptionMatchStartsWithRadioButton = new System.Windows.Forms.RadioButton();
      this.orderOptionMatchPartialRadioButton = new System.Windows.Forms.RadioButton();
      this.orderOptionDropDown = new ElveBex.Components.Find.OrderOptionFindDropDown();
      this.orderOptionMatchLabel = new System.Windows.Forms.Label();
      this.orderOptionFindWhatLabel = new System.Windows.Forms.Label();
      this.moduleListFilterReaderComponent = new ElveBex.Classes.FilterModules.ModuleListFilterByKeywordReaderComponent();
      this.tabControl.SuspendLayout();
      this.keywordTabPage.SuspendLayout();
      this.orderOptionTabPage.SuspendLayout();
      this.SuspendLayout();
      // 
      // filterButton
      // 
      this.filterButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.filterButton.Enabled = false;
      this.filterButton.Location = new System.Drawing.Point(56, 156);
      this.filterButton.Name = "filterButton";
      this.filterButton.Size = new System.Drawing.Size(75, 23);
      this.filterButton.TabIndex = 1;
      this.filterButton.Text = "Filter";
      this.filterButton.UseVisualStyleBackColor = true;
      this.filterButton.Click += new System.EventHandler(this.FilterButton_Click);
      // 
      // cancelButton
      // 
      this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelButton.Location = new System.Drawing.Point(136, 156);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Size = new System.Drawing.Size(75, 23);
      this.cancelButton.TabIndex = 2;
      this.cancelButton.Text = "Cancel";
      this.cancelButton.UseVisualStyleBackColor = true;
      this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
      // 
      // tabControl
      // 
      this.tabControl.Controls.Add(this.keywordTabPage);
      this.tabControl.Controls.Add(this.orderOptionTabPage);
      this.tabControl.Location = new System.Drawing.Point(-4, 0);
      this.tabControl.Name = "tabControl";
      this.tabControl.Padding = new System.Drawing.Point(10, 3);
      this.tabControl.SelectedIndex = 0;
      this.tabControl.Size = new System.Drawing.Size(272, 194);
      this.tabControl.TabIndex = 0;
      this.tabControl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TabControl_MouseClick);
      this.tabControl.SelectedIndexChanged += new System.EventHandler(this.TabControl_SelectedIndexChanged);
      // 
      // keywordTabPage
      // 
      this.keywordTabPage.Controls.Add(this.keywordMatchExactRadioButton);
      this.keywordTabPage.Controls.Add(this.keywordMatchEndsWithRadioButton);
      this.keywordTabPage.Controls.Add(this.keywordMatchStartsWithRadioButton);
      this.keywordTabPage.Controls.Add(this.keywordMatchPartialRadioButton);
      this.keywordTabPage.Controls.Add(this.keywordLookInTranslationsCheckBox);
      this.keywordTabPage.Controls.Add(this.keywordLookInParameterKeywordsCheckBox);
      this.keywordTabPage.Controls.Add(this.keywordLookInFunctionKeywordsCheckBox);
      this.keywordTabPage.Controls.Add(this.keywordDropDown);
      this.keywordTabPage.Controls.Add(this.keywordLookInLabel);
      this.keywordTabPage.Controls.Add(this.keywordMatchLabel);
      this.keywordTabPage.Controls.Add(this.keywordFindWhatLabel);
      this.keywordTabPage.Controls.Add(this.keywordLookInGroupTitlesCheckBox);
      this.keywordTabPage.Location = new System.Drawing.Point(4, 22);
      this.keywordTabPage.Name = "keywordTabPage";
      this.keywordTabPage.Padding = new System.Windows.Forms.Padding(3);
      this.keywordTabPage.Size = new System.Drawing.Size(264, 168);
      this.keywordTabPage.TabIndex = 0;
      this.keywordTabPage.Text = "Keyword";
      this.keywordTabPage.UseVisualStyleBackColor = true;
      // 
      // keywordMatchExactRadioButton
      // 
      this.keywordMatchExactRadioButton.AutoSize = true;
      this.keywordMatchExactRadioButton.Location = new System.Drawing.Point(8, 112);
      this.keywordMatchExactRadioButton.Name = "keywordMatchExactRadioButton";
      this.keywordMatchExactRadioButton.Size = new System.Drawing.Size(52, 17);
      this.keywordMatchExactRadioButton.TabIndex = 6;
      this.keywordMatchExactRadioButton.Text = "Exact";
      this.keywordMatchExactRadioButton.UseVisualStyleBackColor = true;
      // 
      // keywordMatchEndsWithRadioButton
      // 
      this.keywordMatchEndsWithRadioButton.AutoSize = true;
      this.keywordMatchEndsWithRadioButton.Location = new System.Drawing.Point(8, 96);
      this.keywordMatchEndsWithRadioButton.Name = "keywordMatchEndsWithRadioButton";
      this.keywordMatchEndsWithRadioButton.Size = new System.Drawing.Size(71, 17);
      this.keywordMatchEndsWithRadioButton.TabIndex = 5;
      this.keywordMatchEndsWithRadioButton.Text = "Ends with";
      this.keywordMatchEndsWithRadioButton.UseVisualStyleBackColor = true;
      // 
      // keywordMatchStartsWithRadioButton
      // 
      this.keywordMatchStartsWithRadioButton.AutoSize = true;
      this.keywordMatchStartsWithRadioButton.Location = new System.Drawing.Point(8, 80);
      this.keywordMatchStartsWithRadioButton.Name = "keywordMatchStartsWithRadioButton";
      this.keywordMatchStartsWithRadioButton.Size = new System.Drawing.Size(74, 17);
      this.keywordMatchStartsWithRadioButton.TabIndex = 4;
      this.keywordMatchStartsWithRadioButton.Text = "Starts with";
      this.keywordMatchStartsWithRadioButton.UseVisualStyleBackColor = true;
      // 
      // keywordMatchPartialRadioButton
      // 
      this.keywordMatchPartialRadioButton.AutoSize = true;
      this.keywordMatchPartialRadioButton.Location = new System.Drawing.Point(8, 64);
      this.keywordMatchPartialRadioButton.Name = "keywordMatchPartialRadioButton";
      this.keywordMatchPartialRadioButton.Size = new System.Drawing.Size(54, 17);
      this.keywordMatchPartialRadioButton.TabIndex = 3;
      this.keywordMatchPartialRadioButton.Text = "Partial";
      this.keywordMatchPartialRadioButton.UseVisualStyleBackColor = true;
      // 
      // keywordLookInTranslationsCheckBox
      // 
      this.keywordLookInTranslationsCheckBox.AutoSize = true;
      this.keywordLookInTranslationsCheckBox.Location = new System.Drawing.Point(136, 112);
      this.keywordLookInTranslationsCheckBox.Name = "keywordLookInTranslationsCheckBox";
      this.keywordLookInTranslationsCheckBox.Size = new System.Drawing.Size(83, 17);
      this.keywordLookInTranslationsCheckBox.TabIndex = 11;
      this.keywordLookInTranslationsCheckBox.Text = "Translations";
      this.keywordLookInTranslationsCheckBox.UseVisualStyleBackColor = true;
      this.keywordLookInTranslationsCheckBox.CheckedChanged += new System.EventHandler(this.KeywordLookInCheckBox_CheckedChanged);
      // 
      // keywordLookInParameterKeywordsCheckBox
      // 
      this.keywordLookInParameterKeywordsCheckBox.AutoSize = true;
      this.keywordLookInParameterKeywordsCheckBox.Location = new System.Drawing.Point(136, 96);
      this.keywordLookInParameterKeywordsCheckBox.Name = "keywordLookInParameterKeywordsCheckBox";
      this.keywordLookInParameterKeywordsCheckBox.Size = new System.Drawing.Size(122, 17);
      this.keywordLookInParameterKeywordsCheckBox.TabIndex = 10;
      this.keywordLookInParameterKeywordsCheckBox.Text = "Parameter keywords";
      this.keywordLookInParameterKeywordsCheckBox.UseVisualStyleBackColor = true;
      this.keywordLookInParameterKeywordsCheckBox.CheckedChanged += new System.EventHandler(this.KeywordLookInCheckBox_CheckedChanged);
      // 
      // keywordLookInFunctionKeywordsCheckBox
      // 
      this.keywordLookInFunctionKeywordsCheckBox.AutoSize = true;
      this.keywordLookInFunctionKeywordsCheckBox.Location = new System.Drawing.Point(136, 80);
      this.keywordLookInFunctionKeywordsCheckBox.Name = "keywordLookInFunctionKeywordsCheckBox";
      this.keywordLookInFunctionKeywordsCheckBox.Size = new System.Drawing.Size(115, 17);
      this.keywordLookInFunctionKeywordsCheckBox.TabIndex = 9;
      this.keywordLookInFunctionKeywordsCheckBox.Text = "Function keywords";
      this.keywordLookInFunctionKeywordsCheckBox.UseVisualStyleBackColor = true;
      this.keywordLookInFunctionKeywordsCheckBox.CheckedChanged += new System.EventHandler(this.KeywordLookInCheckBox_CheckedChanged);
      // 
      // keywordDropDown
      // 
      this.keywordDropDown.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
      this.keywordDropDown.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
      this.keywordDropDown.FormattingEnabled = true;
      this.keywordDropDown.Location = new System.Drawing.Point(8, 24);
      this.keywordDropDown.MaxLength = 512;
      this.keywordDropDown.Name = "keywordDropDown";
      this.keywordDropDown.SerializedStack = "";
      this.keywordDropDown.Size = new System.Drawing.Size(248, 21);
      this.keywordDropDown.TabIndex = 1;
      this.keywordDropDown.TextChanged += new System.EventHandler(this.DropDown_TextChanged);
      // 
      // keywordLookInLabel
      // 
      this.keywordLookInLabel.AutoSize = true;
      this.keywordLookInLabel.Location = new System.Drawing.Point(136, 48);
      this.keywordLookInLabel.Name = "keywordLookInLabel";
      this.keywordLookInLabel.Size = new System.Drawing.Size(45, 13);
      this.keywordLookInLabel.TabIndex = 7;
      this.keywordLookInLabel.Text = "Look in:";
      // 
      // keywordMatchLabel
      // 
      this.keywordMatchLabel.AutoSize = true;
      this.keywordMatchLabel.Location = new System.Drawing.Point(8, 48);
      this.keywordMatchLabel.Name = "keywordMatchLabel";
      this.keywordMatchLabel.Size = new System.Drawing.Size(40, 13);
      this.keywordMatchLabel.TabIndex = 2;
      this.keywordMatchLabel.Text = "Match:";
      // 
      // keywordFindWhatLabel
      // 
      this.keywordFindWhatLabel.AutoSize = true;
      this.keywordFindWhatLabel.Location = new System.Drawing.Point(8, 8);
      this.keywordFindWhatLabel.Name = "keywordFindWhatLabel";
      this.keywordFindWhatLabel.Size = new System.Drawing.Size(56, 13);
      this.keywordFindWhatLabel.TabIndex = 0;
      this.keywordFindWhatLabel.Text = "Find what:";
      // 
      // keywordLookInGroupTitlesCheckBox
      // 
      this.keywordLookInGroupTitlesCheckBox.AutoSize = true;
      this.keywordLookInGroupTitlesCheckBox.Location = new System.Drawing.Point(136, 64);
      this.keywordLookInGroupTitlesCheckBox.Name = "keywordLookInGroupTitlesCheckBox";
      this.keywordLookInGroupTitlesCheckBox.Size = new System.Drawing.Size(79, 17);
      this.keywordLookInGroupTitlesCheckBox.TabIndex = 8;
      this.keywordLookInGroupTitlesCheckBox.Text = "Group titles";
      this.keywordLookInGroupTitlesCheckBox.UseVisualStyleBackColor = true;
      this.keywordLookInGroupTitlesCheckBox.CheckedChanged += new System.EventHandler(this.KeywordLookInCheckBox_CheckedChanged);
      // 
      // orderOptionTabPage
      // 
      this.orderOptionTabPage.Controls.Add(this.orderOptionMatchExactWordRadioButton);
      this.orderOptionTabPage.Controls.Add(this.orderOptionMatchExactRadioButton);
      this.orderOptionTabPage.Controls.Add(this.orderOptionMatchEndsWithRadioButton);
      this.orderOptionTabPage.Controls.Add(this.orderOptionMatchStartsWithRadioButton);
      this.orderOptionTabPage.Controls.Add(this.orderOptionMatchPartialRadioButton);
      this.orderOptionTabPage.Controls.Add(this.orderOptionDropDown);
      this.orderOptionTabPage.Controls.Add(this.orderOptionMatchLabel);
      this.orderOptionTabPage.Controls.Add(this.orderOptionFindWhatLabel);
      this.orderOptionTabPage.Location = new System.Drawing.Point(4, 22);
      this.orderOptionTabPage.Name = "orderOptionTabPage";
      this.orderOptionTabPage.Size = new System.Drawing.Size(264, 168);
      this.orderOptionTabPage.TabIndex = 3;
      this.orderOptionTabPage.Text = "Order option";
      this.orderOptionTabPage.UseVisualStyleBackColor = true;
      // 
      // orderOptionMatchExactWordRadioButton
      // 
      this.orderOptionMatchExactWordRadioButton.AutoSize = true;
      this.orderOptionMatchExactWordRadioButton.Location = new System.Drawing.Point(136, 64);
      this.orderOptionMatchExactWordRadioButton.Name = "orderOptionMatchExactWordRadioButton";
      this.orderOptionMatchExactWordRadioButton.Size = new System.Drawing.Size(78, 17);
      this.orderOptionMatchExactWordRadioButton.TabIndex = 7;
      this.orderOptionMatchExactWordRadioButton.Text = "Exact word";
      this.orderOptionMatchExactWordRadioButton.UseVisualStyleBackColor = true;
      // 
      // orderOptionMatchExactRadioButton
      // 
      this.orderOptionMatchExactRadioButton.AutoSize = true;
      this.orderOptionMatchExactRadioButton.Location = new System.Drawing.Point(8, 112);
      this.orderOptionMatchExactRadioButton.Name = "orderOptionMatchExactRadioButton";
      this.orderOptionMatchExactRadioButton.Size = new System.Drawing.Size(52, 17);
      this.orderOptionMatchExactRadioButton.TabIndex = 6;
      this.orderOptionMatchExactRadioButton.Text = "Exact";
      this.orderOptionMatchExactRadioButton.UseVisualStyleBackColor = true;
      // 
      // orderOptionMatchEndsWithRadioButton
      // 
      this.orderOptionMatchEndsWithRadioButton.AutoSize = true;
      this.orderOptionMatchEndsWithRadioButton.Location = new System.Drawing.Point(8, 96);
      this.orderOptionMatchEndsWithRadioButton.Name = "orderOptionMatchEndsWithRadioButton";
      this.orderOptionMatchEndsWithRadioButton.Size = new System.Drawing.Size(71, 17);
      this.orderOptionMatchEndsWithRadioButton.TabIndex = 5;
      this.orderOptionMatchEndsWithRadioButton.Text = "Ends with";
      this.orderOptionMatchEndsWithRadioButton.UseVisualStyleBackColor = true;
      // 
      // orderOptionMatchStartsWithRadioButton
      // 
      this.orderOptionMatchStartsWithRadioButton.AutoSize = true;
      this.orderOptionMatchStartsWithRadioButton.Location = new System.Drawing.Point(8, 80);
      this.orderOptionMatchStartsWithRadioButton.Name = "orderOptionMatchStartsWithRadioButton";
      this.orderOptionMatchStartsWithRadioButton.Size = new System.Drawing.Size(74, 17);
      this.orderOptionMatchStartsWithRadioButton.TabIndex = 4;
      this.orderOptionMatchStartsWithRadioButton.Text = "Starts with";
      this.orderOptionMatchStartsWithRadioButton.UseVisualStyleBackColor = true;
      // 
      // orderOptionMatchPartialRadioButton
      // 
      this.orderOptionMatchPartialRadioButton.AutoSize = true;
      this.orderOptionMatchPartialRadioButton.Location = new System.Drawing.Point(8, 64);
      this.orderOptionMatchPartialRadioButton.Name = "orderOptionMatchPartialRadioButton";
      this.orderOptionMatchPartialRadioButton.Size = new System.Drawing.Size(54, 17);
      this.orderOptionMatchPartialRadioButton.TabIndex = 3;
      this.orderOptionMatchPartialRadioButton.Text = "Partial";
      this.orderOptionMatchPartialRadioButton.UseVisualStyleBackColor = true;
      // 
      // orderOptionDropDown
      // 
      this.orderOptionDropDown.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
      this.orderOptionDropDown.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
      this.orderOptionDropDown.ForeColor = System.Drawing.Color.Red;
      this.orderOptionDropDown.FormattingEnabled = true;
      this.orderOptionDropDown.Location = new System.Drawing.Point(8, 24);
      this.orderOptionDropDown.MaxLength = 1024;
      this.orderOptionDropDown.Name = "orderOptionDropDown";
      this.orderOptionDropDown.SerializedStack = "";
      this.orderOptionDropDown.Size = new System.Drawing.Size(248, 21);
      this.orderOptionDropDown.TabIndex = 1;
      this.orderOptionDropDown.TextChanged += new System.EventHandler(this.DropDown_TextChanged);
      // 
      // orderOptionMatchLabel
      // 
      this.orderOptionMatchLabel.AutoSize = true;
      this.orderOptionMatchLabel.Location = new System.Drawing.Point(8, 48);
      this.orderOptionMatchLabel.Name = "orderOptionMatchLabel";
      this.orderOptionMatchLabel.Size = new System.Drawing.Size(40, 13);
      this.orderOptionMatchLabel.TabIndex = 2;
      this.orderOptionMatchLabel.Text = "Match:";
      // 
      // orderOptionFindWhatLabel
      // 
      this.orderOptionFindWhatLabel.AutoSize = true;
      this.orderOptionFindWhatLabel.Location = new System.Drawing.Point(8, 8);
      this.orderOptionFindWhatLabel.Name = "orderOptionFindWhatLabel";
      this.orderOptionFindWhatLabel.Size = new System.Drawing.Size(56, 13);
      this.orderOptionFindWhatLabel.TabIndex = 0;
      this.orderOptionFindWhatLabel.Text = "Find what:";
      // 
      // moduleListFilterReaderComponent
      // 
      this.moduleListFilterReaderComponent.ModuleList = null;
      this.moduleListFilterReaderComponent.BackgroundWorkerPreCompleted += new System.EventHandler<ElveBex.Classes.BackgroundWorkers.BackgroundWorkerCompletedEventArgs>(this.ModuleListFilterReaderComponent_BackgroundWorkerPreCompleted);
      this.moduleListFilterReaderComponent.BackgroundWorkerPostCompleted += new System.EventHandler<ElveBex.Classes.BackgroundWorkers.BackgroundWorkerCompletedEventArgs>(this.ModuleListFilterReaderComponent_BackgroundWorkerPostCompleted);
      // 
      // FilterModuleListByKeyword
      // 
      this.AcceptButton = this.filterButton;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.cancelButton;
      this.ClientSize = new System.Drawing.Size(264, 190);
      this.Controls.Add(this.cancelButton);
      this.Controls.Add(this.filterButton);
      this.Controls.Add(this.tabControl);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FilterModuleListByKeyword";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Filter modules by keyword";
      this.tabControl.ResumeLayout(false);
      this.keywordTabPage.ResumeLayout(false);
      this.keywordTabPage.PerformLayout();
      this.orderOptionTabPage.ResumeLayout(false);
      this.orderOptionTabPage.PerformLayout();
      this.ResumeLayout(false);
    }
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button filterButton;
    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.TabControl tabControl;
    private System.Windows.Forms.TabPage keywordTabPage;
    private System.Windows.Forms.TabPage orderOptionTabPage;
    private System.Windows.Forms.RadioButton keywordMatchEndsWithRadioButton;
    private System.Windows.Forms.RadioButton keywordMatchStartsWithRadioButton;
    private System.Windows.Forms.RadioButton keywordMatchPartialRadioButton;
    private System.Windows.Forms.RadioButton keywordMatchExactRadioButton;
    private System.Windows.Forms.CheckBox keywordLookInParameterKeywordsCheckBox;
    private System.Windows.Forms.CheckBox keywordLookInFunctionKeywordsCheckBox;
    private System.Windows.Forms.Label keywordLookInLabel;
    private System.Windows.Forms.Label keywordMatchLabel;
    private System.Windows.Forms.Label keywordFindWhatLabel;
    private KeywordFindDropDown keywordDropDown;
    private System.Windows.Forms.Label orderOptionFindWhatLabel;
    private OrderOptionFindDropDown orderOptionDropDown;
    private System.Windows.Forms.Label orderOptionMatchLabel;
    private System.Windows.Forms.RadioButton orderOptionMatchExactRadioButton;
    private System.Windows.Forms.RadioButton orderOptionMatchEndsWithRadioButton;
    private System.Windows.Forms.RadioButton orderOptionMatchStartsWithRadioButton;
    private System.Windows.Forms.RadioButton orderOptionMatchPartialRadioButton;
    private System.Windows.Forms.CheckBox keywordLookInTranslationsCheckBox;
    /// <summary>
    /// One reader instance is reused for every Filter click. Its IsRunning flag blocks closing, and
    /// its ModuleList carries the result to both completion callbacks.
    /// </summary>
    private ModuleListFilterByKeywordReaderComponent moduleListFilterReaderComponent;
    private System.Windows.Forms.CheckBox keywordLookInGroupTitlesCheckBox;
    
    #endregion Windows Form Designer generated code
    /// <summary>
    /// Only the identity of this object matters: it is the key under which Filtered handlers are
    /// stored in Events.
    /// </summary>
    private static readonly object FilteredEvent = new object();
    private System.Windows.Forms.RadioButton orderOptionMatchExactWordRadioButton;
  }
}
