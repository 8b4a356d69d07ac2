/*
 * Turns a string into Base64 text of its UTF-8 bytes and back again; Decrypt throws
 * FormatException when the input is not valid Base64.
 */
using System;
using System.Text;

namespace SYDAFEN.Common.Utility.Encryption
{
    public class Encryptor : IEncryptor
    {
        public string Decrypt(string encryptedMessage)
        {
            var encryptedBytes = Convert.FromBase64String(encryptedMessage);
            return Encoding.UTF8.GetString(encryptedBytes, 0, encryptedBytes.Length);
        }

        public string Encrypt(string message)
        {
            var messageBytes = Encoding.UTF8.GetBytes(message);
            return Convert.ToBase64String(messageBytes);
        }
    }
}
