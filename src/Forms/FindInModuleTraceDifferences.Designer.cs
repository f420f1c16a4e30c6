using System.Windows.Forms;

using ElveBex.Components.Find;
using Enumerations = ElveBex.Components.Find.Enumerations;

namespace ElveBex.Forms
{
    public class FindInModuleTraceDifferences : DialogFormBase
    {
        #region - Fields -

        private bool _filterEnabled;
        private bool _findEnabled;
        private bool _isValid;

        #endregion


        #region - Constructors -

        public FindInModuleTraceDifferences()
        {
            this.InitializeComponent();
            this.InitializeDialog(docking: false);

            this.DialogResult = DialogResult.Cancel;
        }

        #endregion


        #region - Event Handling -

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);

            this.tabControl.Left = -4;
            this.tabControl.Width = this.ClientSize.Width + 8;
            this.tabControl.Height = this.ClientSize.Height + 4;
            this.tabControl.Invalidate(invalidateChildren: false);
        }

        #endregion


        #region - Settings -

        public void EnableFindOrderOption(bool enabled)
        {
            this.orderOptionTabPage.Enabled = enabled;

            if (!enabled) this.orderOptionDropDown.Clear();
        }

        public int FindLast
        {
            get { return this.keywordDropDown.MaximumStackLength; }
            set
            {
                this.keywordDropDown.MaximumStackLength = value;
                this.dataDropDown.MaximumStackLength = value;
                this.addressDropDown.MaximumStackLength = value;
                this.orderOptionDropDown.MaximumStackLength = value;
            }
        }

        public Enumerations.FindTargets FindTarget
        {
            get
            {
                if (this.tabControl.SelectedTab == this.dataTabPage) return Enumerations.FindTargets.Data;
                else if (this.tabControl.SelectedTab == this.addressTabPage) return Enumerations.FindTargets.Address;
                else if (this.tabControl.SelectedTab == this.orderOptionTabPage) return Enumerations.FindTargets.OrderOption;
                else return Enumerations.FindTargets.Keyword;
            }
            set
            {
                switch (value)
                {
                    case Enumerations.FindTargets.Keyword:
                        this.tabControl.SelectedTab = this.keywordTabPage;
                        break;

                    case Enumerations.FindTargets.Data:
                        this.tabControl.SelectedTab = this.dataTabPage;
                        break;

                    case Enumerations.FindTargets.Address:
                        this.tabControl.SelectedTab = this.addressTabPage;
                        break;

                    case Enumerations.FindTargets.OrderOption:
                        this.tabControl.SelectedTab = this.orderOptionTabPage;
                        break;
                }
            }
        }

        public string FindKeywordText
        {
            get { return this.keywordDropDown.Text; }
            set { this.keywordDropDown.Text = value; }
        }

        public string FindKeyword { get { return this.keywordDropDown.Keyword.ToUpperInvariant(); } }

        public string FindKeywordLast
        {
            get { return this.keywordDropDown.SerializedStack; }
            set { this.keywordDropDown.SerializedStack = value; }
        }

        public Enumerations.FindKeywordMatches FindKeywordMatch
        {
            get
            {
                if (this.keywordMatchStartsWithRadioButton.Checked) return Enumerations.FindKeywordMatches.StartsWith;
                else if (this.keywordMatchEndsWithRadioButton.Checked) return Enumerations.FindKeywordMatches.EndsWith;
                else if (this.keywordMatchExactRadioButton.Checked) return Enumerations.FindKeywordMatches.Exact;
                else return Enumerations.FindKeywordMatches.Partial;
            }
            set
            {
                switch (value)
                {
                    case Enumerations.FindKeywordMatches.Partial:
                        this.keywordMatchPartialRadioButton.Checked = true;
                        break;

                    case Enumerations.FindKeywordMatches.StartsWith:
                        this.keywordMatchStartsWithRadioButton.Checked = true;
                        break;

                    case Enumerations.FindKeywordMatches.EndsWith:
                        this.keywordMatchEndsWithRadioButton.Checked = true;
                        break;

                    case Enumerations.FindKeywordMatches.Exact:
                        this.keywordMatchExactRadioButton.Checked = true;
                        break;
                }
            }
        }

        public bool FindKeywordLookInGroups
        {
            get { return this.keywordLookInGroupTitlesCheckBox.Checked; }
            set { this.keywordLookInGroupTitlesCheckBox.Checked = value; }
        }

        public bool FindKeywordLookInFunctions
        {
            get { return this.keywordLookInFunctionKeywordsCheckBox.Checked; }
            set { this.keywordLookInFunctionKeywordsCheckBox.Checked = value; }
        }

        public bool FindKeywordLookInParameters
        {
            get { return this.keywordLookInParameterKeywordsCheckBox.Checked; }
            set { this.keywordLookInParameterKeywordsCheckBox.Checked = value; }
        }

        public bool FindKeywordLookInTranslations
        {
            get { return this.keywordLookInTranslationsCheckBox.Checked; }
            set { this.keywordLookInTranslationsCheckBox.Checked = value; }
        }

        public bool FindKeywordLookInUntranslated
        {
            get { return this.keywordLookInUntranslatedCheckBox.Checked; }
            set { this.keywordLookInUntranslatedCheckBox.Checked = value; }
        }

        public string FindDataText
        {
            get { return this.dataDropDown.Text; }
            set { this.dataDropDown.Text = value; }
        }

        public byte[] FindData { get { return this.dataDropDown.Data; } }

        public string FindDataLast
        {
            get { return this.dataDropDown.SerializedStack; }
            set { this.dataDropDown.SerializedStack = value; }
        }

        public Enumerations.FindDataMatches FindDataMatch
        {
            get
            {
                if (this.dataMatchStartsWithRadioButton.Checked) return Enumerations.FindDataMatches.StartsWith;
                else if (this.dataMatchEndsWithRadioButton.Checked) return Enumerations.FindDataMatches.EndsWith;
                else if (this.dataMatchExactRadioButton.Checked) return Enumerations.FindDataMatches.Exact;
                else return Enumerations.FindDataMatches.Partial;
            }
            set
            {
                switch (value)
                {
                    case Enumerations.FindDataMatches.Partial:
                        this.dataMatchPartialRadioButton.Checked = true;
                        break;

                    case Enumerations.FindDataMatches.StartsWith:
                        this.dataMatchStartsWithRadioButton.Checked = true;
                        break;

                    case Enumerations.FindDataMatches.EndsWith:
                        this.dataMatchEndsWithRadioButton.Checked = true;
                        break;

                    case Enumerations.FindDataMatches.Exact:
                        this.dataMatchExactRadioButton.Checked = true;
                        break;
                }
            }
        }

        public string FindAddressText
        {
            get { return this.addressDropDown.Text; }
            set { this.addressDropDown.Text = value; }
        }

        public uint FindAddress { get { return this.addressDropDown.Address; } }

        public string FindAddressLast
        {
            get { return this.addressDropDown.SerializedStack; }
            set { this.addressDropDown.SerializedStack = value; }
        }

        public Enumerations.FindAddressMatches FindAddressMatch
        {
            get { return this.addressMatchInRangeRadioButton.Checked ? Enumerations.FindAddressMatches.InRange : Enumerations.FindAddressMatches.Exact; }
            set
            {
                switch (value)
                {
                    case Enumerations.FindAddressMatches.Exact:
                        this.addressMatchExactRadioButton.Checked = true;
                        break;

                    case Enumerations.FindAddressMatches.InRange:
                        this.addressMatchInRangeRadioButton.Checked = true;
                        break;
                }
            }
        }

        public string FindOrderOptionText
        {
            get { return this.orderOptionDropDown.Text; }
            set { this.orderOptionDropDown.Text = value; }
        }

        public string FindOrderOption { get { return this.orderOptionDropDown.OrderOption.ToUpperInvariant(); } }

        public string FindOrderOptionLast
        {
            get { return this.orderOptionDropDown.SerializedStack; }
            set { this.orderOptionDropDown.SerializedStack = value; }
        }

        public Enumerations.FindOrderOptionMatches FindOrderOptionMatch
        {
            get
            {
                if (this.orderOptionMatchStartsWithRadioButton.Checked) return Enumerations.FindOrderOptionMatches.StartsWith;
                else if (this.orderOptionMatchEndsWithRadioButton.Checked) return Enumerations.FindOrderOptionMatches.EndsWith;
                else if (this.orderOptionMatchExactRadioButton.Checked) return Enumerations.FindOrderOptionMatches.Exact;
                else if (this.orderOptionMatchExactWordRadioButton.Checked) return Enumerations.FindOrderOptionMatches.ExactWord;
                else return Enumerations.FindOrderOptionMatches.Partial;
            }
            set
            {
                switch (value)
                {
                    case Enumerations.FindOrderOptionMatches.Partial:
                        this.orderOptionMatchPartialRadioButton.Checked = true;
                        break;

                    case Enumerations.FindOrderOptionMatches.StartsWith:
                        this.orderOptionMatchStartsWithRadioButton.Checked = true;
                        break;

                    case Enumerations.FindOrderOptionMatches.EndsWith:
                        this.orderOptionMatchEndsWithRadioButton.Checked = true;
                        break;

                    case Enumerations.FindOrderOptionMatches.Exact:
                        this.orderOptionMatchExactRadioButton.Checked = true;
                        break;

                    case Enumerations.FindOrderOptionMatches.ExactWord:
                        this.orderOptionMatchExactWordRadioButton.Checked = true;
                        break;
                }
            }
        }

        public bool FilterEnabled
        {
            get { return this._filterEnabled; }
            set
            {
                this._filterEnabled = value;
                this.filterButton.Text = value ? "Clear Filter" : "Filter";
            }
        }

        #endregion


        #region - Controls -

        private void FindNextButton_Click(object sender, System.EventArgs e)
        {
            this.FindNext();
        }

        private void Control_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if ((e.KeyData == Keys.F3) || (e.KeyData == (Keys.F3 | Keys.Shift)))
            {
                if (sender is FindDropDownBase) ((FindDropDownBase)sender).DroppedDown = false;

                this.FindNext();
            }
            else if ((e.KeyData == (Keys.F3 | Keys.Control)) || (e.KeyData == (Keys.Enter | Keys.Control)))
            {
                if (sender is FindDropDownBase) ((FindDropDownBase)sender).DroppedDown = false;

                this.filterButton.PerformClick();
            }
        }

        private void FindNext()
        {
            this.PushCurrentToStack();

            this.OnFind(new FindEventArgs(this, Enumerations.FindActions.FindNext));
        }

        private void FilterButton_Click(object sender, System.EventArgs e)
        {
            if (this.FilterEnabled) this.ClearFilter();
            else this.Filter();

            this.HandleFocus();
        }

        private void Filter()
        {
            this.PushCurrentToStack();

            this.OnFind(new FindEventArgs(this, Enumerations.FindActions.Filter));
        }

        private void ClearFilter()
        {
            this.OnFind(new FindEventArgs(this, Enumerations.FindActions.ClearFilter));
        }

        private void CancelButton_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        protected override void OnActivated(System.EventArgs e)
        {
            this.HandleFocus();

            base.OnActivated(e);
        }

        private void HandleFocus()
        {
            switch (this.FindTarget)
            {
                case Enumerations.FindTargets.Keyword:
                    this.keywordDropDown.Focus();
                    break;

                case Enumerations.FindTargets.Data:
                    this.dataDropDown.Focus();
                    break;

                case Enumerations.FindTargets.Address:
                    this.addressDropDown.Focus();
                    break;

                case Enumerations.FindTargets.OrderOption:
                    this.orderOptionDropDown.Focus();
                    break;
            }
        }

        protected override void OnFormClosing(System.Windows.Forms.FormClosingEventArgs e)
        {
            e.Cancel = e.CloseReason == CloseReason.UserClosing;
            this.Visible = false;

            base.OnFormClosing(e);

            this.OnFind(new FindEventArgs(this, Enumerations.FindActions.Cancel));
        }

        protected override void OnVisibleChanged(System.EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (!this.Visible) this.Owner?.Focus();
        }

        private void TabControl_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.ValidateFind();
            this.ClearFilter();
        }

        private void TabControl_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) this.HandleFocus();
        }

        private void RadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            this.ClearFilter();
        }

        private void KeywordLookInCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            this.ValidateFind();
            this.ClearFilter();
        }

        private void KeywordLookInUntranslatedCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            this.keywordDropDown.Enabled = !this.keywordLookInUntranslatedCheckBox.Checked;

            if (this.keywordLookInUntranslatedCheckBox.Checked) this.keywordDropDown.Clear();

            this.keywordMatchEndsWithRadioButton.Enabled = !this.keywordLookInUntranslatedCheckBox.Checked;
            this.keywordMatchExactRadioButton.Enabled = !this.keywordLookInUntranslatedCheckBox.Checked;
            this.keywordMatchPartialRadioButton.Enabled = !this.keywordLookInUntranslatedCheckBox.Checked;
            this.keywordMatchStartsWithRadioButton.Enabled = !this.keywordLookInUntranslatedCheckBox.Checked;

            this.keywordLookInTranslationsCheckBox.Enabled = !this.keywordLookInUntranslatedCheckBox.Checked;

            if (this.keywordLookInUntranslatedCheckBox.Checked) this.keywordLookInTranslationsCheckBox.Checked = false;

            this.ValidateFind();
            this.ClearFilter();
        }

        private void DropDown_TextChanged(object sender, System.EventArgs e)
        {
            this.ValidateFind();
            this.ClearFilter();
        }

        private void ValidateFind()
        {
            switch (this.FindTarget)
            {
                case Enumerations.FindTargets.Keyword:
                    this.SetValid((this.keywordDropDown.IsValid &&
                        (this.keywordLookInGroupTitlesCheckBox.Checked ||
                        this.keywordLookInFunctionKeywordsCheckBox.Checked ||
                        this.keywordLookInParameterKeywordsCheckBox.Checked ||
                        this.keywordLookInTranslationsCheckBox.Checked)) ||
                        (this.keywordLookInUntranslatedCheckBox.Checked &&
                        (this.keywordLookInGroupTitlesCheckBox.Checked ||
                        this.keywordLookInFunctionKeywordsCheckBox.Checked ||
                        this.keywordLookInParameterKeywordsCheckBox.Checked)));
                    break;

                case Enumerations.FindTargets.Data:
                    this.SetValid(this.dataDropDown.IsValid);
                    break;

                case Enumerations.FindTargets.Address:
                    this.SetValid(this.addressDropDown.IsValid);
                    break;

                case Enumerations.FindTargets.OrderOption:
                    this.SetValid(this.orderOptionDropDown.IsValid);
                    break;
            }
        }

        protected void SetValid(bool isValid)
        {
            this._isValid = isValid;

            this.SetFindNext();
        }

        private void SetFindNext()
        {
            this.findNextButton.Enabled = this.IsValid;
            this.filterButton.Enabled = this.IsValid;
        }

        public bool FindEnabled
        {
            get { return this._findEnabled; }
            set
            {
                if (this._findEnabled == value) return;

                this._findEnabled = value;

                this.SetFindNext();
            }
        }

        #endregion


        #region - Properties -

        [System.ComponentModel.Browsable(false)]
        public bool IsValid { get { return this._isValid && this._findEnabled; } }

        #endregion


        #region - History -

        private void PushCurrentToStack()
        {
            if (!this.IsValid) return;

            switch (this.FindTarget)
            {
                case Enumerations.FindTargets.Keyword:
                    this.keywordDropDown.PushCurrentToStack();
                    break;

                case Enumerations.FindTargets.Data:
                    this.dataDropDown.PushCurrentToStack();
                    break;

                case Enumerations.FindTargets.Address:
                    this.addressDropDown.PushCurrentToStack();
                    break;

                case Enumerations.FindTargets.OrderOption:
                    this.orderOptionDropDown.PushCurrentToStack();
                    break;
            }
        }

        #endregion


        #region - Events -

        private static readonly object FindEvent = new object();

        [System.ComponentModel.Category("Find")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Event raised when a find action is requested.")]
        public event System.EventHandler<FindEventArgs> Find
        {
            add { this.Events.AddHandler(FindEvent, value); }
            remove { this.Events.RemoveHandler(FindEvent, value); }
        }

        private void OnFind(FindEventArgs e)
        {
            ((System.EventHandler<FindEventArgs>)this.Events[FindEvent])?.Invoke(this, e);
        }

        #endregion


        #region - Cleanup -

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null) this.components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.findNextButton = new System.Windows.Forms.Button();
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
            this.keywordMatchLabel = new System.Windows.Forms.Label();
            this.keywordFindWhatLabel = new System.Windows.Forms.Label();
            this.keywordLookInGroupTitlesCheckBox = new System.Windows.Forms.CheckBox();
            this.keywordLookInUntranslatedCheckBox = new System.Windows.Forms.CheckBox();
            this.keywordLookInLabel = new System.Windows.Forms.Label();
            this.dataTabPage = new System.Windows.Forms.TabPage();
            this.dataMatchExactRadioButton = new System.Windows.Forms.RadioButton();
            this.dataMatchEndsWithRadioButton = new System.Windows.Forms.RadioButton();
            this.dataMatchStartsWithRadioButton = new System.Windows.Forms.RadioButton();
            this.dataMatchPartialRadioButton = new System.Windows.Forms.RadioButton();
            this.dataDropDown = new ElveBex.Components.Find.DataFindDropDown();
            this.dataMatchLabel = new System.Windows.Forms.Label();
            this.dataFindWhatLabel = new System.Windows.Forms.Label();
            this.addressTabPage = new System.Windows.Forms.TabPage();
            this.addressMatchInRangeRadioButton = new System.Windows.Forms.RadioButton();
            this.addressMatchExactRadioButton = new System.Windows.Forms.RadioButton();
            this.addressDropDown = new ElveBex.Components.Find.AddressFindDropDown();
            this.addressMatchLabel = new System.Windows.Forms.Label();
            this.addressFindWhatLabel = new System.Windows.Forms.Label();
            this.orderOptionTabPage = new System.Windows.Forms.TabPage();
            this.orderOptionMatchExactWordRadioButton = new System.Windows.Forms.RadioButton();
            this.orderOptionMatchExactRadioButton = new System.Windows.Forms.RadioButton();
            this.orderOptionMatchEndsWithRadioButton = new System.Windows.Forms.RadioButton();
            this.orderOptionMatchStartsWithRadioButton = new System.Windows.Forms.RadioButton();
            this.orderOptionMatchPartialRadioButton = new System.Windows.Forms.RadioButton();
            this.orderOptionDropDown = new ElveBex.Components.Find.OrderOptionFindDropDown();
            this.orderOptionMatchLabel = new System.Windows.Forms.Label();
            this.orderOptionFindWhatLabel = new System.Windows.Forms.Label();
            this.tabControl.SuspendLayout();
            this.keywordTabPage.SuspendLayout();
            this.dataTabPage.SuspendLayout();
            this.addressTabPage.SuspendLayout();
            this.orderOptionTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // findNextButton
            // 
            this.findNextButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
            this.findNextButton.Enabled = false;
            this.findNextButton.Location = new System.Drawing.Point(16, 156);
            this.findNextButton.Name = "findNextButton";
            this.findNextButton.Size = new System.Drawing.Size(75, 23);
            this.findNextButton.TabIndex = 1;
            this.findNextButton.Text = "Find Next";
            this.findNextButton.UseVisualStyleBackColor = true;
            this.findNextButton.Click += new System.EventHandler(this.FindNextButton_Click);
            this.findNextButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
            // 
            // filterButton
            // 
            this.filterButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
            this.filterButton.Enabled = false;
            this.filterButton.Location = new System.Drawing.Point(96, 156);
            this.filterButton.Name = "filterButton";
            this.filterButton.Size = new System.Drawing.Size(75, 23);
            this.filterButton.TabIndex = 2;
            this.filterButton.Text = "Filter";
            this.filterButton.UseVisualStyleBackColor = true;
            this.filterButton.Click += new System.EventHandler(this.FilterButton_Click);
            this.filterButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(176, 156);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            this.cancelButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.keywordTabPage);
            this.tabControl.Controls.Add(this.dataTabPage);
            this.tabControl.Controls.Add(this.addressTabPage);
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
            this.keywordTabPage.Controls.Add(this.keywordMatchLabel);
            this.keywordTabPage.Controls.Add(this.keywordFindWhatLabel);
            this.keywordTabPage.Controls.Add(this.keywordLookInGroupTitlesCheckBox);
            this.keywordTabPage.Controls.Add(this.keywordLookInUntranslatedCheckBox);
            this.keywordTabPage.Controls.Add(this.keywordLookInLabel);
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
            this.keywordMatchExactRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.keywordMatchExactRadioButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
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
            this.keywordMatchEndsWithRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.keywordMatchEndsWithRadioButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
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
            this.keywordMatchStartsWithRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.keywordMatchStartsWithRadioButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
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
            this.keywordMatchPartialRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.keywordMatchPartialRadioButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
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
            this.keywordLookInTranslationsCheckBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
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
            this.keywordLookInParameterKeywordsCheckBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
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
            this.keywordLookInFunctionKeywordsCheckBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
            // 
            // keywordDropDown
            // 
            this.keywordDropDown.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.keywordDropDown.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.keywordDropDown.ForeColor = System.Drawing.Color.Red;
            this.keywordDropDown.FormattingEnabled = true;
            this.keywordDropDown.Location = new System.Drawing.Point(8, 24);
            this.keywordDropDown.MaxLength = 512;
            this.keywordDropDown.Name = "keywordDropDown";
            this.keywordDropDown.SerializedStack = "";
            this.keywordDropDown.Size = new System.Drawing.Size(248, 21);
            this.keywordDropDown.TabIndex = 1;
            this.keywordDropDown.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
            this.keywordDropDown.TextChanged += new System.EventHandler(this.DropDown_TextChanged);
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
            this.keywordLookInGroupTitlesCheckBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
            // 
            // keywordLookInUntranslatedCheckBox
            // 
            this.keywordLookInUntranslatedCheckBox.AutoSize = true;
            this.keywordLookInUntranslatedCheckBox.Location = new System.Drawing.Point(136, 48);
            this.keywordLookInUntranslatedCheckBox.Name = "keywordLookInUntranslatedCheckBox";
            this.keywordLookInUntranslatedCheckBox.Size = new System.Drawing.Size(86, 17);
            this.keywordLookInUntranslatedCheckBox.TabIndex = 12;
            this.keywordLookInUntranslatedCheckBox.Text = "Untranslated";
            this.keywordLookInUntranslatedCheckBox.UseVisualStyleBackColor = true;
            this.keywordLookInUntranslatedCheckBox.Visible = false;
            this.keywordLookInUntranslatedCheckBox.CheckedChanged += new System.EventHandler(this.KeywordLookInUntranslatedCheckBox_CheckedChanged);
            this.keywordLookInUntranslatedCheckBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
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
            // dataTabPage
            // 
            this.dataTabPage.Controls.Add(this.dataMatchExactRadioButton);
            this.dataTabPage.Controls.Add(this.dataMatchEndsWithRadioButton);
            this.dataTabPage.Controls.Add(this.dataMatchStartsWithRadioButton);
            this.dataTabPage.Controls.Add(this.dataMatchPartialRadioButton);
            this.dataTabPage.Controls.Add(this.dataDropDown);
            this.dataTabPage.Controls.Add(this.dataMatchLabel);
            this.dataTabPage.Controls.Add(this.dataFindWhatLabel);
            this.dataTabPage.Location = new System.Drawing.Point(4, 22);
            this.dataTabPage.Name = "dataTabPage";
            this.dataTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.dataTabPage.Size = new System.Drawing.Size(264, 168);
            this.dataTabPage.TabIndex = 1;
            this.dataTabPage.Text = "Data";
            this.dataTabPage.UseVisualStyleBackColor = true;
            // 
            // dataMatchExactRadioButton
            // 
            this.dataMatchExactRadioButton.AutoSize = true;
            this.dataMatchExactRadioButton.Location = new System.Drawing.Point(8, 112);
            this.dataMatchExactRadioButton.Name = "dataMatchExactRadioButton";
            this.dataMatchExactRadioButton.Size = new System.Drawing.Size(52, 17);
            this.dataMatchExactRadioButton.TabIndex = 6;
            this.dataMatchExactRadioButton.Text = "Exact";
            this.dataMatchExactRadioButton.UseVisualStyleBackColor = true;
            this.dataMatchExactRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.dataMatchExactRadioButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
            // 
            // dataMatchEndsWithRadioButton
            // 
            this.dataMatchEndsWithRadioButton.AutoSize = true;
            this.dataMatchEndsWithRadioButton.Location = new System.Drawing.Point(8, 96);
            this.dataMatchEndsWithRadioButton.Name = "dataMatchEndsWithRadioButton";
            this.dataMatchEndsWithRadioButton.Size = new System.Drawing.Size(71, 17);
            this.dataMatchEndsWithRadioButton.TabIndex = 5;
            this.dataMatchEndsWithRadioButton.Text = "Ends with";
            this.dataMatchEndsWithRadioButton.UseVisualStyleBackColor = true;
            this.dataMatchEndsWithRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.dataMatchEndsWithRadioButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
            // 
            // dataMatchStartsWithRadioButton
            // 
            this.dataMatchStartsWithRadioButton.AutoSize = true;
            this.dataMatchStartsWithRadioButton.Location = new System.Drawing.Point(8, 80);
            this.dataMatchStartsWithRadioButton.Name = "dataMatchStartsWithRadioButton";
            this.dataMatchStartsWithRadioButton.Size = new System.Drawing.Size(74, 17);
            this.dataMatchStartsWithRadioButton.TabIndex = 4;
            this.dataMatchStartsWithRadioButton.Text = "Starts with";
            this.dataMatchStartsWithRadioButton.UseVisualStyleBackColor = true;
            this.dataMatchStartsWithRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.dataMatchStartsWithRadioButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
            // 
            // dataMatchPartialRadioButton
            // 
            this.dataMatchPartialRadioButton.AutoSize = true;
            this.dataMatchPartialRadioButton.Location = new System.Drawing.Point(8, 64);
            this.dataMatchPartialRadioButton.Name = "dataMatchPartialRadioButton";
            this.dataMatchPartialRadioButton.Size = new System.Drawing.Size(54, 17);
            this.dataMatchPartialRadioButton.TabIndex = 3;
            this.dataMatchPartialRadioButton.Text = "Partial";
            this.dataMatchPartialRadioButton.UseVisualStyleBackColor = true;
            this.dataMatchPartialRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.dataMatchPartialRadioButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
            // 
            // dataDropDown
            // 
            this.dataDropDown.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.dataDropDown.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.dataDropDown.ForeColor = System.Drawing.Color.Red;
            this.dataDropDown.FormattingEnabled = true;
            this.dataDropDown.Location = new System.Drawing.Point(8, 24);
            this.dataDropDown.MaxLength = 768;
            this.dataDropDown.Name = "dataDropDown";
            this.dataDropDown.SerializedStack = "";
            this.dataDropDown.Size = new System.Drawing.Size(248, 21);
            this.dataDropDown.TabIndex = 1;
            this.dataDropDown.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
            this.dataDropDown.TextChanged += new System.EventHandler(this.DropDown_TextChanged);
            // 
            // dataMatchLabel
            // 
            this.dataMatchLabel.AutoSize = true;
            this.dataMatchLabel.Location = new System.Drawing.Point(8, 48);
            this.dataMatchLabel.Name = "dataMatchLabel";
            this.dataMatchLabel.Size = new System.Drawing.Size(40, 13);
            this.dataMatchLabel.TabIndex = 2;
            this.dataMatchLabel.Text = "Match:";
            // 
            // dataFindWhatLabel
            // 
            this.dataFindWhatLabel.AutoSize = true;
            this.dataFindWhatLabel.Location = new System.Drawing.Point(8, 8);
            this.dataFindWhatLabel.Name = "dataFindWhatLabel";
            this.dataFindWhatLabel.Size = new System.Drawing.Size(56, 13);
            this.dataFindWhatLabel.TabIndex = 0;
            this.dataFindWhatLabel.Text = "Find what:";
            // 
            // addressTabPage
            // 
            this.addressTabPage.Controls.Add(this.addressMatchInRangeRadioButton);
            this.addressTabPage.Controls.Add(this.addressMatchExactRadioButton);
            this.addressTabPage.Controls.Add(this.addressDropDown);
            this.addressTabPage.Controls.Add(this.addressMatchLabel);
            this.addressTabPage.Controls.Add(this.addressFindWhatLabel);
            this.addressTabPage.Location = new System.Drawing.Point(4, 22);
            this.addressTabPage.Name = "addressTabPage";
            this.addressTabPage.Size = new System.Drawing.Size(264, 168);
            this.addressTabPage.TabIndex = 2;
            this.addressTabPage.Text = "Address";
            this.addressTabPage.UseVisualStyleBackColor = true;
            // 
            // addressMatchInRangeRadioButton
            // 
            this.addressMatchInRangeRadioButton.AutoSize = true;
            this.addressMatchInRangeRadioButton.Location = new System.Drawing.Point(8, 80);
            this.addressMatchInRangeRadioButton.Name = "addressMatchInRangeRadioButton";
            this.addressMatchInRangeRadioButton.Size = new System.Drawing.Size(64, 17);
            this.addressMatchInRangeRadioButton.TabIndex = 4;
            this.addressMatchInRangeRadioButton.Text = "In range";
            this.addressMatchInRangeRadioButton.UseVisualStyleBackColor = true;
            this.addressMatchInRangeRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.addressMatchInRangeRadioButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
            // 
            // addressMatchExactRadioButton
            // 
            this.addressMatchExactRadioButton.AutoSize = true;
            this.addressMatchExactRadioButton.Location = new System.Drawing.Point(8, 64);
            this.addressMatchExactRadioButton.Name = "addressMatchExactRadioButton";
            this.addressMatchExactRadioButton.Size = new System.Drawing.Size(52, 17);
            this.addressMatchExactRadioButton.TabIndex = 3;
            this.addressMatchExactRadioButton.Text = "Exact";
            this.addressMatchExactRadioButton.UseVisualStyleBackColor = true;
            this.addressMatchExactRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.addressMatchExactRadioButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
            // 
            // addressDropDown
            // 
            this.addressDropDown.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.addressDropDown.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.addressDropDown.ForeColor = System.Drawing.Color.Red;
            this.addressDropDown.FormattingEnabled = true;
            this.addressDropDown.Location = new System.Drawing.Point(8, 24);
            this.addressDropDown.MaxLength = 8;
            this.addressDropDown.Name = "addressDropDown";
            this.addressDropDown.SerializedStack = "";
            this.addressDropDown.Size = new System.Drawing.Size(248, 21);
            this.addressDropDown.TabIndex = 1;
            this.addressDropDown.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
            this.addressDropDown.TextChanged += new System.EventHandler(this.DropDown_TextChanged);
            // 
            // addressMatchLabel
            // 
            this.addressMatchLabel.AutoSize = true;
            this.addressMatchLabel.Location = new System.Drawing.Point(8, 48);
            this.addressMatchLabel.Name = "addressMatchLabel";
            this.addressMatchLabel.Size = new System.Drawing.Size(40, 13);
            this.addressMatchLabel.TabIndex = 2;
            this.addressMatchLabel.Text = "Match:";
            // 
            // addressFindWhatLabel
            // 
            this.addressFindWhatLabel.AutoSize = true;
            this.addressFindWhatLabel.Location = new System.Drawing.Point(8, 8);
            this.addressFindWhatLabel.Name = "addressFindWhatLabel";
            this.addressFindWhatLabel.Size = new System.Drawing.Size(56, 13);
            this.addressFindWhatLabel.TabIndex = 0;
            this.addressFindWhatLabel.Text = "Find what:";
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
            this.orderOptionMatchExactWordRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.orderOptionMatchExactWordRadioButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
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
            this.orderOptionMatchExactRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.orderOptionMatchExactRadioButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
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
            this.orderOptionMatchEndsWithRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.orderOptionMatchEndsWithRadioButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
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
            this.orderOptionMatchStartsWithRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.orderOptionMatchStartsWithRadioButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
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
            this.orderOptionMatchPartialRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.orderOptionMatchPartialRadioButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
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
            this.orderOptionDropDown.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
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
            // FindInModuleTraceDifferences
            // 
            this.AcceptButton = this.findNextButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(264, 190);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.findNextButton);
            this.Controls.Add(this.filterButton);
            this.Controls.Add(this.tabControl);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FindInModuleTraceDifferences";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Find";
            this.tabControl.ResumeLayout(false);
            this.keywordTabPage.ResumeLayout(false);
            this.keywordTabPage.PerformLayout();
            this.dataTabPage.ResumeLayout(false);
            this.dataTabPage.PerformLayout();
            this.addressTabPage.ResumeLayout(false);
            this.addressTabPage.PerformLayout();
            this.orderOptionTabPage.ResumeLayout(false);
            this.orderOptionTabPage.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion


        #region - Components -

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button findNextButton;
        private System.Windows.Forms.Button filterButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage keywordTabPage;
        private System.Windows.Forms.TabPage dataTabPage;
        private System.Windows.Forms.TabPage addressTabPage;
        private System.Windows.Forms.TabPage orderOptionTabPage;
        private ElveBex.Components.Find.KeywordFindDropDown keywordDropDown;
        private RadioButton keywordMatchEndsWithRadioButton;
        private RadioButton keywordMatchStartsWithRadioButton;
        private RadioButton keywordMatchPartialRadioButton;
        private RadioButton keywordMatchExactRadioButton;
        private CheckBox keywordLookInParameterKeywordsCheckBox;
        private CheckBox keywordLookInFunctionKeywordsCheckBox;
        private Label keywordLookInLabel;
        private Label keywordMatchLabel;
        private Label keywordFindWhatLabel;
        private Label dataFindWhatLabel;
        private ElveBex.Components.Find.DataFindDropDown dataDropDown;
        private Label addressFindWhatLabel;
        private ElveBex.Components.Find.AddressFindDropDown addressDropDown;
        private Label orderOptionFindWhatLabel;
        private ElveBex.Components.Find.OrderOptionFindDropDown orderOptionDropDown;
        private RadioButton dataMatchExactRadioButton;
        private RadioButton dataMatchEndsWithRadioButton;
        private RadioButton dataMatchStartsWithRadioButton;
        private RadioButton dataMatchPartialRadioButton;
        private Label dataMatchLabel;
        private RadioButton addressMatchInRangeRadioButton;
        private RadioButton addressMatchExactRadioButton;
        private Label addressMatchLabel;
        private Label orderOptionMatchLabel;
        private RadioButton orderOptionMatchExactRadioButton;
        private RadioButton orderOptionMatchEndsWithRadioButton;
        private RadioButton orderOptionMatchStartsWithRadioButton;
        private RadioButton orderOptionMatchPartialRadioButton;
        private CheckBox keywordLookInTranslationsCheckBox;
        private CheckBox keywordLookInUntranslatedCheckBox;
        private CheckBox keywordLookInGroupTitlesCheckBox;
        private RadioButton orderOptionMatchExactWordRadioButton;

        #endregion
    }
}
