/*
 * Turns a string into GZip-compressed UTF-8 bytes; null or empty input gives an empty array rather
 * than a GZip stream.
 */
using System.IO;
using System.IO.Compression;
using System.Text;

namespace WeldaNor.ServiceV1.Support
{
    public static class GZipCompressor
    {
        public static byte[] Compress(string jsonData)
        {
            if (string.IsNullOrEmpty(jsonData))
                return new byte[0];

            byte[] inputBytes = Encoding.UTF8.GetBytes(jsonData);
            using (var ms = new MemoryStream())
            {
                using (var bs = new BufferedStream(
                    new GZipStream(ms, CompressionMode.Compress), bufferSize))
                {
                    bs.Write(inputBytes, 0, inputBytes.Length);
                }
                // Disposing the BufferedStream above flushes and closes the GZipStream, which
                // writes its footer; ToArray still works on the closed MemoryStream.
                return ms.ToArray();
            }
        }

        private static readonly int bufferSize = 65536;
    }
}
