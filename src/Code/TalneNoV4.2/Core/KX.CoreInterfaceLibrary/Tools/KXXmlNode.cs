/*
 * Declares an XML node: attribute access by name or index, first-child navigation, adding,
 * removing and replacing children, inner text, owner document, cloning, and XPath selection
 * through a namespace manager. Each editing call returns a bool, and IKXXmlElement extends this
 * interface.
 */
namespace Jalrovik.Driver.Core.InterfaceLibrary
{
    public interface IKXXmlNode
    {
        IKXXmlAttribute GetAttribute(string attribute);

        IKXXmlAttribute GetAttributeAtIndex(int index);

        bool RemoveAttribute(IKXXmlAttribute attribute);

        int GetAttributeCount();

        IKXXmlNode GetFirstChild();

        bool RemoveChild(IKXXmlNode node);

        string GetInnerText();

        bool SetInnerText(string value);

        bool AppendAttribute(IKXXmlAttribute attribute);

        bool AppendChild(IKXXmlElement child);

        bool AppendChild(IKXXmlNode child);

        bool ReplaceChild(IKXXmlNode newChild, IKXXmlNode oldChild);

        IKXXmlDocument GetOwnerDocument();

        IKXXmlNode Clone();

        IKXXmlNodeList SelectNodes(string xpath, IKXXmlNamespaceManager namespaceManager);

        IKXXmlNode SelectSingleNode(string xPath, IKXXmlNamespaceManager namespaceManager);
    }
}
