/*
 * Converts between text and the Base64 form of its UTF-8 bytes. Decrypt reverses Encrypt, and
 * input that is not valid Base64 makes Decrypt throw FormatException.
 */
namespace SYDAFEN.Common.Utility.Encryption
{
    using System;
    using System.Security.Cryptography;
    using System.Text;

    public class Encryptor : IEncryptor
    {
        public string Decrypt(string encryptedMessage)
        {
            var encryptedData = Convert.FromBase64String(encryptedMessage);
            return Encoding.UTF8.GetString(encryptedData, 0, encryptedData.Length);
        }

        public string Encrypt(string message)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(message));
        }
    }
}
