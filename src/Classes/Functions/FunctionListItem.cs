/*
 * Base for the top-level entries of a function list: it holds the block, address and byte length
 * of the entry's range, and builds the display text from keyword and translation. Only the first
 * element of a block array is kept, and 0 is used when the array is empty. The text colour comes
 * from the virtual GetOriginalForeColor, which subclasses override.
 */
using ElveBex.Classes.StringWriters.Helpers;
using System;
using System.Drawing;

namespace ElveBex.Classes.Functions
{
    public abstract class FunctionListItem : ListItem
    {
        protected FunctionListItem(UInt32[] block, UInt32 address, UInt16 length, UInt16 identifier, String keyword, String translation) : base(identifier, keyword, translation)
        {
            this.Block   = block.Length > 0 ? block[0] : 0;
            this.Address = address;
            this.Length  = length;
            // An empty translation shows the keyword alone; otherwise it reads "keyword  -
            // translation".
            this.Text    = translation != String.Empty ? keyword + "  -  " + translation : keyword;
        }

        protected FunctionListItem(UInt32 block, UInt32 address, UInt16 length, UInt16 identifier, String keyword, String translation) : base(identifier, keyword, translation)
        {
            this.Block   = block;
            this.Address = address;
            this.Length  = length;
            this.Text    = translation != String.Empty ? keyword + "  -  " + translation : keyword;
        }

        protected override FontStyle GetNodeFontStyle()
        {
            return FontStyle.Bold;
        }

        /// <summary>
        /// Reapplies the colour from GetOriginalForeColor, so a subclass whose colour depends on
        /// state must call this when that state changes.
        /// </summary>
        public override void UpdateForeColor()
        {
            this.SetForeColor(this.GetOriginalForeColor());
        }

        protected virtual Color GetOriginalForeColor()
        {
            return Constants.FunctionParameterOriginal;
        }

        public UInt32 Block { get; }
        public UInt32 Address { get; }
        public UInt16 Length { get; }

        public override string ToString()
        {
            return BlockAddress.ToString(this.Block, this.Address) + ", " + this.Keyword;
        }
    }
}
