using QUALARO.Logging;

namespace QUALARO.Globals.Utility
{
    /// <summary>
    /// Encrypts and decrypts strings with a password, e.g. the QUALARO database connection string in [@QUALARO_DBCONNECTIONS].[U_QualaroDbConStr],
    /// through QUALARO.Logging's <see cref="Encryption"/>.
    /// </summary>
    public static class Crypto
    {
        public static Result<string> EncryptString(string clearText, string password)
        {
            return Result.Wrap("Unable to encrypt the text", () => Encryption.EncryptString(clearText, password));
        }

        public static Result<string> DecryptString(string cipherText, string password)
        {
            string clearText = Encryption.DecryptString(cipherText, password);
            return clearText == null ? Result.Fail<string>("Unable to decrypt the text") : Result.Wrap(clearText);
        }

        /// <summary>
        /// Decrypts <paramref name="cipherText"/>, or gives <paramref name="defaultValue"/> if it cannot be decrypted (e.g. it was stored unencrypted).
        /// </summary>
        public static string DecryptStringWithDefault(string cipherText, string password, string defaultValue)
        {
            Result<string> result = DecryptString(cipherText, password);
            return result.Success ? result.Value : defaultValue;
        }
    }
}
