using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace QUALARO.Globals.Utility
{
    /// <summary>
    /// Compresses texts with GZip into Base64 strings and back.
    /// </summary>
    public static class Compression
    {
        /// <summary>
        /// Compresses the UTF-8 bytes of <paramref name="text"/> with GZip and returns them as Base64.
        /// </summary>
        public static Result<string> CompressStringToBase64(string text)
        {
            return Result.Wrap("Unable to compress the text", () =>
            {
                using (var output = new MemoryStream())
                {
                    using (var gzip = new GZipStream(output, CompressionLevel.Optimal))
                    {
                        byte[] data = Encoding.UTF8.GetBytes(text);
                        gzip.Write(data, 0, data.Length);
                    }
                    return Convert.ToBase64String(output.ToArray());
                }
            });
        }

        /// <summary>
        /// Decompresses a text made by <see cref="CompressStringToBase64"/>.
        /// </summary>
        public static Result<string> DecompressBase64ToString(string base64)
        {
            return Result.Wrap("Unable to decompress the text", () =>
            {
                using (var input = new MemoryStream(Convert.FromBase64String(base64)))
                using (var gzip = new GZipStream(input, CompressionMode.Decompress))
                using (var reader = new StreamReader(gzip, Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            });
        }
    }
}
