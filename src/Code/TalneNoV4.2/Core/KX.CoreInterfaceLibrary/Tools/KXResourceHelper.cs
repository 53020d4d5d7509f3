/*
 * Declares lookup of a string by its resource name.
 */
namespace Jalrovik.Driver.Core.InterfaceLibrary
{
    public interface IKXResourceHelper
    {
        string GetStringFromResource(string resourceName);
    }
}
