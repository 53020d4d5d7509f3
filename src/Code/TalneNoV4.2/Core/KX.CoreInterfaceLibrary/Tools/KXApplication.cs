/*
 * Declares untyped config, context and telemetry accessors, plus the GetIsPwaSupported flag.
 */
namespace Jalrovik.Driver.Core.InterfaceLibrary
{
    public interface IKXApplication
    {
        object GetConfig();
        object GetContext();
        object GetTelemetryActions();
        bool GetIsPwaSupported();
    }
}
