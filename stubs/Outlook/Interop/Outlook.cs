// Stand-in for the Outlook interop assembly (Microsoft.Office.Interop.Outlook), which is not on
// NuGet: only the members FendeDor calls. The stand-in Outlook program (stubs/Outlook/Host)
// implements these interfaces and hands its objects to the add-in, as Outlook does through COM.
namespace Microsoft.Office.Interop.Outlook
{
    public interface _Application
    {
        NameSpace GetNamespace(string Type);
    }

    public interface NameSpace
    {
        Store DefaultStore { get; }
    }

    public interface Store
    {
        string DisplayName { get; }
    }

    public interface _Explorer
    {
        Selection Selection { get; }
    }

    public interface Explorer : _Explorer
    {
    }

    public interface Selection
    {
        int Count { get; }

        /// <summary>1-based, as in Outlook.</summary>
        object this[int Index] { get; }
    }

    public interface _Inspector
    {
        object CurrentItem { get; }
    }

    public interface Inspector : _Inspector
    {
    }

    public interface MailItem
    {
        PropertyAccessor PropertyAccessor { get; }
    }

    public interface PropertyAccessor
    {
        /// <summary>Reads a MAPI property by its schema name, e.g. the transport headers.</summary>
        object GetProperty(string SchemaName);
    }
}
