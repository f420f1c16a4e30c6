/*
 * An item for a coding data block record, with its description as keyword.
 */
using System;

namespace ElveBex.Classes.Functions
{
    public class FunctionListItemCodingDataGroup : FunctionListItemGroup
    {
        public FunctionListItemCodingDataGroup(UInt32[] block, UInt32 address, UInt16 length, String keyword, String translation) : base(block, address, length, keyword, translation) { }
    }
}
