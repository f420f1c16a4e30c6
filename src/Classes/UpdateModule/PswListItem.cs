/*
 * Holds one PSW keyword together with the identifier it gets in the PSW file, plus a flag that is
 * set when the keyword already had an entry there.
 */
namespace ElveBex.Classes.UpdateModule
{
    public class PswListItem
    {
        public PswListItem(string keyword)
        {
            Keyword = keyword;
        }

        /// <summary>
        /// Stays 0 until the PSW file scan sets it from an existing entry or assigns a new one.
        /// </summary>
        public ushort Identifier { get; set; }
        public string Keyword { get; }
        public bool Exists { get; set; }
    }
}
