/*
 * Abstraction over an XML node list, read by count and index.
 */
namespace Jalrovik.Driver.Core.InterfaceLibrary
{
    public interface IKXXmlNodeList
    {
        int GetCount();

        IKXXmlNode GetItemAtIndex(int index);
    }
}
