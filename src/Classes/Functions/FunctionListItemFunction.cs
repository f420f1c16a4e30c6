/*
 * A function entry whose colour marks it as multi-word when another function shares its
 * identifier. FunctionList.Add sets the flags; IsMultiWordNext marks the later item of such a
 * pair.
 */
using System;
using System.Drawing;

namespace ElveBex.Classes.Functions
{
    public class FunctionListItemFunction : FunctionListItemMask
    {
        private Boolean _isMultiWord;

        public FunctionListItemFunction(UInt32[] block, UInt32 address, UInt16 length, UInt16 identifier, String keyword, String translation, Byte[] mask) : base(block, address, length, identifier, keyword, translation, mask) { }

        protected override Color GetOriginalForeColor()
        {
            return this.IsMultiWord ? Constants.FunctionParameterMultiWord : Constants.FunctionParameterOriginal;
        }

        /// <summary>
        /// The setter recolours the node at once, so the change shows without a separate update
        /// call.
        /// </summary>
        public Boolean                  IsMultiWord { get => _isMultiWord; set { _isMultiWord = value; this.UpdateForeColor(); } }
        public Boolean                  IsMultiWordNext { get; set; }
    }
}
