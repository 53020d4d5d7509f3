/*
 * Exposes the application's version as a read-only string.
 */
namespace Jalrovik.Driver.Core.InterfaceLibrary
{
    public interface IApplicationInfo
    {
        string Version { get; }
    }
}
