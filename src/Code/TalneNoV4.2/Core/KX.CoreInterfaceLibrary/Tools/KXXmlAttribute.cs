/*
 * Declares getting and setting an attribute's text and value, plus reading its name.
 */
namespace Jalrovik.Driver.Core.InterfaceLibrary
{
    public interface IKXXmlAttribute
    {
        string GetInnerText();

        bool SetInnerText( string value );

        string GetValue();

        bool SetValue( string value );

        string GetName();
    }
}
