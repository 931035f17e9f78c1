using System;
using System.IO;
using System.Net;
using System.Text;

namespace Daldevel.Utils
{
    public static class StreamUtils
    {
        /// <summary>
        /// Copies from the source's current position to its end.
        /// </summary>
        public static void Copy(Stream source, Stream destination)
        {
            source.CopyTo(destination);
        }

        /// <summary>
        /// Downloads the text at the URL. Errors give null unless throwOnError is set.
        /// </summary>
        public static string ReadFileContentFromWeb(string url, bool throwOnError = false)
        {
            try
            {
                using (var client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    return client.DownloadString(url);
                }
            }
            catch (Exception)
            {
                if (throwOnError)
                {
                    throw;
                }

                return null;
            }
        }

        /// <summary>
        /// Reads the stream to its end, also when it can't tell its length (network streams).
        /// </summary>
        public static byte[] ReadFully(Stream stream)
        {
            using (var memoryStream = new MemoryStream())
            {
                stream.CopyTo(memoryStream);
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// The whole content; a seekable stream is read from its start.
        /// </summary>
        public static byte[] ToArray(Stream stream)
        {
            var memory = stream as MemoryStream;
            if (memory != null)
            {
                return memory.ToArray();
            }

            if (stream.CanSeek)
            {
                stream.Position = 0;
            }

            return ReadFully(stream);
        }
    }
}
