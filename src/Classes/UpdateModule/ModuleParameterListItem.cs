namespace ElveBex.Classes.UpdateModule
{
    /// <summary>
    /// One new parameter of a function. The identifier is assigned from the PSW table before the
    /// parameter is written.
    /// </summary>
    public class ModuleParameterListItem
    {
        public ModuleParameterListItem(string keyword, byte[] data)
        {
            Keyword = keyword;
            Data = data;
        }

        public ushort Identifier { get; set; }
        public string Keyword { get; }
        public byte[] Data { get; }
    }
}
