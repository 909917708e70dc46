using System;
using System.Security.Cryptography;

namespace QUALARO.Globals.Utility
{
    public static class Memory
    {
        /// <summary>
        /// Gets the SHA-1 hash of <paramref name="data"/> as 40 hexadecimal digits.
        /// </summary>
        public static Result<string> GetSha1(byte[] data)
        {
            return Result.Wrap("Unable to compute the SHA-1 hash", () => Convert.ToHexString(SHA1.HashData(data)));
        }
    }
}
