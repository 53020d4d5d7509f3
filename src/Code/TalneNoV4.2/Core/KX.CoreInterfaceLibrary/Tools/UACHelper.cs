/*
 * Declares a single check of whether the current user is an administrator.
 */
namespace Jalrovik.Driver.Core.InterfaceLibrary
{
    public interface IUACHelper
    {
        bool IsUserAdmin();
    }
}
