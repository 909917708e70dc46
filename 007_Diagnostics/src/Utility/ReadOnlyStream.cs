using System.IO;

namespace QUALARO.Globals.Utility
{
    public static class ReadOnlyStream
    {
        /// <summary>
        /// Gets a stream that reads <paramref name="data"/> and cannot write to it.
        /// </summary>
        public static Stream Wrap(byte[] data)
        {
            return new MemoryStream(data, false);
        }
    }
}
