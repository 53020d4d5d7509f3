/*
 * Yes, No, OK and Cancel choices, used as keys by ValidateOptions.
 */
namespace Jalrovik.Driver.Core.InterfaceLibrary.Tools
{
    public enum UserOptions
    {
        Yes,
        No,
        OK,
        Cancel
    }
}
