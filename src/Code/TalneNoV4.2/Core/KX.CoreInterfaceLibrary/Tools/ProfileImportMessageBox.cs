/*
 * Declares a prompt about one profile and a count of profiles left, answered with yes, no, their
 * to-all forms, or cancel.
 */
using System.Threading.Tasks;

namespace Jalrovik.Driver.Core.InterfaceLibrary.Tools
{
    public interface IProfileImportMessageBox 
    {
        Task<IProfileImportMessageBoxResult> ShowMessageBox(string profileName, int profileLeft);
    }

    public enum IProfileImportMessageBoxResult
    {
        Yes,
        YesToAll,
        No,
        NoToAll,
        Cancel
    }
}
