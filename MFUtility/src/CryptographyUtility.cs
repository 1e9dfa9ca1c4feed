using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace MFUtility.Utility
{
    /// <summary>
    /// AES encryption of local files. The text key is hashed to the AES key; each encryption takes
    /// a new IV, written before the cipher text, and the whole is Base64.
    /// </summary>
    public static class CryptographyUtility
    {
        /// <summary>
        /// The key that Decrypt reads with, the same literal that the roster updates file is
        /// written with.
        /// </summary>
        private const string DecryptKey = @"REPLACE_WITH_ENCRYPTION_KEY";

        public static string Encrypt(string text, string key)
        {
            using (var aes = CreateAes(key))
            using (var stream = new MemoryStream())
            {
                aes.GenerateIV();
                stream.Write(aes.IV, 0, aes.IV.Length);
                using (var crypto = new CryptoStream(stream, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    var bytes = Encoding.UTF8.GetBytes(text ?? "");
                    crypto.Write(bytes, 0, bytes.Length);
                }
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        /// <summary>
        /// Empty text, such as a newly created file, gives "".
        /// </summary>
        public static string Decrypt(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return "";
            }
            var data = Convert.FromBase64String(text.Trim());
            using (var aes = CreateAes(DecryptKey))
            {
                var iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (var decryptor = aes.CreateDecryptor())
                {
                    var bytes = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    return Encoding.UTF8.GetString(bytes);
                }
            }
        }

        private static Aes CreateAes(string key)
        {
            var aes = Aes.Create();
            using (var sha = SHA256.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
            }
            return aes;
        }
    }
}
