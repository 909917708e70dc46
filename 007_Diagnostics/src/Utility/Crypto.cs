using System;
using System.Security.Cryptography;
using System.Text;

namespace QUALARO.Globals.Utility
{
    /// <summary>
    /// Encrypts and decrypts strings with a password, e.g. the QUALARO database connection string in [@QUALARO_DBCONNECTIONS].[U_QualaroDbConStr].
    /// The text is taken as UTF-16, encrypted with AES (CBC) under key and IV derived from the password (PBKDF2) and written as Base64.
    /// </summary>
    public static class Crypto
    {
        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("SALT_PLACEHOLDER");

        public static Result<string> EncryptString(string clearText, string password)
        {
            return Result.Wrap("Unable to encrypt the text", () =>
            {
                using Aes aes = CreateAes(password);
                return Convert.ToBase64String(aes.EncryptCbc(Encoding.Unicode.GetBytes(clearText), aes.IV));
            });
        }

        public static Result<string> DecryptString(string cipherText, string password)
        {
            return Result.Wrap("Unable to decrypt the text", () =>
            {
                using Aes aes = CreateAes(password);
                return Encoding.Unicode.GetString(aes.DecryptCbc(Convert.FromBase64String(cipherText), aes.IV));
            });
        }

        /// <summary>
        /// Decrypts <paramref name="cipherText"/>, or gives <paramref name="defaultValue"/> if it cannot be decrypted (e.g. it was stored unencrypted).
        /// </summary>
        public static string DecryptStringWithDefault(string cipherText, string password, string defaultValue)
        {
            Result<string> result = DecryptString(cipherText, password);
            return result.Success ? result.Value : defaultValue;
        }

        private static Aes CreateAes(string password)
        {
            byte[] keyAndIv = Rfc2898DeriveBytes.Pbkdf2(password, Salt, 1000, HashAlgorithmName.SHA1, 48);
            Aes aes = Aes.Create();
            aes.Key = keyAndIv[..32];
            aes.IV = keyAndIv[32..];
            return aes;
        }
    }
}
