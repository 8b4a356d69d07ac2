/*
 * Declares Encrypt and Decrypt as a pair of string transforms for reversible message encryption.
 */
namespace SYDAFEN.Common.Utility.Encryption
{
    public interface IEncryptor
    {
        string Decrypt(string encryptedMessage);
        string Encrypt(string secretMessage);
    }
}
