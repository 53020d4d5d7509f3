/*
 * Creates XML documents, and namespace managers bound to a given document.
 */
namespace Jalrovik.Driver.Core.InterfaceLibrary
{
    public interface IKXDomFactory
    {
        IKXXmlDocument CreateIKXXmlDocument();


        IKXXmlNamespaceManager CreateIKXXmlNamespaceManager(IKXXmlDocument kxXmlDocument);

    }
}
