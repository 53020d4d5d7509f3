/*
 * Declares prefix-to-namespace registration and lookup, passed to the XPath selections of
 * documents and nodes.
 */
namespace Jalrovik.Driver.Core.InterfaceLibrary
{
    public interface IKXXmlNamespaceManager
    {
        bool AddNamespace(string prefix, string uri);

        string GetNamespaceList();

        string LookupPrefix(string prefix);

        string LookupNamespace(string prefix);
    }
}
