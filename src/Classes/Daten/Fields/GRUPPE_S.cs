using ElveBex.Classes.Daten.Fields.Helpers;

namespace ElveBex.Classes.Daten.Fields
{
    /// <summary>
    /// Holds a list of group strings named GRUPPE. The list is read from a record after offset 3 or
    /// from one text token, and ToString prints it inside braces.
    /// </summary>
    public class GRUPPE_S : DatenField
    {
        public override string IdName
        {
            get { return "GRUPPE"; }
        }

        public string[] Group { get; }

        public GRUPPE_S(ushort id, byte[] bytes) : base(id)
        {
            var index = 3;
            // The true flag matches the one passed to StringCollection.ToBytes, keeping the read
            // and write formats alike.
            Group = StringCollection.ToValue(bytes, true, ref index);
        }

        public GRUPPE_S(ushort id, string[] data) : base(id)
        {
            var index = 0;
            // The whole list comes from the single token data[0].
            Group = StringCollection.ToValue(data[index]);
        }

        public override string ToString()
        {
            return IdName + " : {" + StringCollection.ToString(Group) + "}";
        }

        public override byte[] ToBytes()
        {
            return DatenByte.MergeWithParity(
                Word.ToBytes(Id),
                StringCollection.ToBytes(Group, true)
            );
        }
    }
}
