/*
 * Pairs a 16-bit option identifier with a parameter list that starts empty, and renders both as
 * text.
 */
using ElveBex.Classes.StringWriters.Helpers;

namespace ElveBex.Classes.Options
{
    /// <summary>
    /// This class represents an option item in an option field.
    /// </summary>
    public class OptionFunctionListItem
    {
        public OptionFunctionListItem(ushort identifier)
        {
            Identifier = identifier;
            ParameterList = new OptionParameterList();
        }

        #region Public properties

        public ushort Identifier { get; }

        public OptionParameterList ParameterList { get; }

        #endregion

        #region Public methods

        public override string ToString()
        {
            // The helper is named in full because a bare Identifier here resolves to the ushort
            // property, not the helper class.
            return string.Format(
                "{0} (Count = {1})",
                StringWriters.Helpers.Identifier.ToString(Identifier),
                ParameterList.Count);
        }

        #endregion
    }
}
