/*
 * Declares Encrypt and Decrypt, each mapping one string to another.
 */
namespace Jalrovik.Driver.Core.InterfaceLibrary
{
    public interface IKyAes
    {
        string Encrypt(string text);

        string Decrypt(string cipher);
    }
}
