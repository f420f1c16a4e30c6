// The field classes of ElveBex.Classes.Daten.Fields implement these without importing them.
global using ElveBex.Classes.Files.Intern;

namespace ElveBex.Classes.Files.Intern
{
    /// <summary>
    /// A field of an ASW keyword list (DatenFile.Asw).
    /// </summary>
    public interface IAsw
    {
    }

    /// <summary>
    /// A field of an AT list (DatenFile.At).
    /// </summary>
    public interface IAt
    {
    }

    /// <summary>
    /// A field of a ZST list (DatenFile.Zst).
    /// </summary>
    public interface IZst
    {
    }

    /// <summary>
    /// A field that holds an FSW (DatenFile.Fsw).
    /// </summary>
    public interface IFsw
    {
    }

    /// <summary>
    /// A field that holds a PSW (DatenFile.Psw).
    /// </summary>
    public interface IPsw
    {
    }
}
