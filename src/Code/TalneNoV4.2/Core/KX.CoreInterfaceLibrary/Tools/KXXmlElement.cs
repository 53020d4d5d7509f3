/*
 * An element node that adds setting an attribute node by local name and namespace URI.
 */
namespace Jalrovik.Driver.Core.InterfaceLibrary
{
    public interface IKXXmlElement : IKXXmlNode
    {

        IKXXmlAttribute SetAttributeNode(string localName, string uri);

    }
}
