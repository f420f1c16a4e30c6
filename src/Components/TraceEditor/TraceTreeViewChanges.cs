namespace ElveBex.Components.TraceEditor
{
    /// <summary>
    /// Kinds of trace change, each one covering more than the one before it.
    /// </summary>
    public enum TraceTreeViewChanges
    {
        /// <summary>Changes are name, description, comments, reserved slot and maybe undocumented overrides</summary>
        None,

        /// <summary>Changes are options and/or bits with fsw/psw implemented in code/command reference</summary>
        FswPsw,

        /// <summary>Changes are bitdata, bytedata, characters and/or unknown keyword ordering</summary>
        Nettodata
    }
}
