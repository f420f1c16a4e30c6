/*
 * Parameter node with two independent check flags whose combination selects its image and its
 * colour. No check box is shown. Each setter refreshes the image index, but the colour changes
 * only when UpdateForeColor is called.
 */
namespace ElveBex.Classes.Differences {
    using ElveBex.Classes.TraceFunctions;
    
    public abstract class DifferenceParameterListItem : TraceParameterListItem {
        private bool _isChecked1;
        
        private bool _isChecked2;
        
        /// <summary>
        /// Writes the fields directly and updates the image once, instead of going through the two
        /// setters.
        /// </summary>
        protected DifferenceParameterListItem(bool isChecked1, bool isChecked2, ushort identifier, string keyword, string translation, byte[] data, string value, 
                string options) : 
                base(false, identifier, keyword, translation, data, value, options) {
            this.ShowCheckBox = false;
            this._isChecked1 = isChecked1;
            this._isChecked2 = isChecked2;
            this.UpdateImageIndex();
        }
        
        /// <summary>
        /// Image 4 means both flags set, 3 only Checked2, 2 only Checked1, 1 neither; ImageIndex
        /// and SelectedImageIndex are kept equal.
        /// </summary>
        private void UpdateImageIndex() {
            if ((this.Checked1 && this.Checked2)) {
                this.ImageIndex = this.SelectedImageIndex = 4;
            }
            else {
                if (this.Checked2) {
                    this.ImageIndex = this.SelectedImageIndex = 3;
                }
                else {
                    if (this.Checked1) {
                        this.ImageIndex = this.SelectedImageIndex = 2;
                    }
                    else {
                        this.ImageIndex = this.SelectedImageIndex = 1;
                    }
                }
            }
        }
        
        /// <summary>
        /// Same four cases as the image: both flags give the original colour, a single flag gives
        /// its trace colour, neither gives the default.
        /// </summary>
        public override void UpdateForeColor() {
            this.SetForeColor((((this.Checked1 && this.Checked2) 
                            ? Constants.FunctionParameterOriginal 
                            : (this.Checked1 
                                    ? Constants.FunctionParameterTrace1 
                                    : (this.Checked2 
                                        ? Constants.FunctionParameterTrace2 
                                        : Constants.FunctionParameterDefault)))));
        }
        
        /// <summary>
        /// Setting refreshes the image but not the colour, so UpdateForeColor must be called
        /// afterwards.
        /// </summary>
        public bool Checked1 {
            get {
                return this._isChecked1;
            }
            set {
                this._isChecked1 = value;
                this.UpdateImageIndex();
            }
        }
        
        public bool Checked2 {
            get {
                return this._isChecked2;
            }
            set {
                this._isChecked2 = value;
                this.UpdateImageIndex();
            }
        }
    }
}
