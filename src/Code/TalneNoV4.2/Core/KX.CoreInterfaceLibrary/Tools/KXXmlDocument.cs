/*
 * Declares an XML document that loads from and saves to a stream, synchronously or asynchronously,
 * selects a node by XPath, and creates attributes and elements or imports nodes. IKXDomFactory
 * creates its instances.
 */
namespace Jalrovik.Driver.Core.InterfaceLibrary
{
    public interface IKXXmlDocument
    {
        bool Load(System.IO.Stream stream);

        IKXXmlNode SelectSingleNode(string xPath, IKXXmlNamespaceManager namespaceManager);

        bool Save(System.IO.Stream stream);

        System.Threading.Tasks.Task<bool> SaveAsync(System.IO.Stream stream);

        IKXXmlAttribute CreateAttribute(string prefix, string localName, string uri);

        IKXXmlElement CreateElement(string qualifiedName, string uri);

        IKXXmlNode ImportNode(IKXXmlNode node, bool deep);
    }
}
