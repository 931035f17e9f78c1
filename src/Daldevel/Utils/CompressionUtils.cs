/*
 * Converts text to and from compressed bytes or Base64 strings, and wraps streams for GZip
 * compression or decompression. The text methods encode as UTF-8 and go through the private
 * Compress and Decompress. CreateStream picks the compressor for the mode; GZip is the only mode
 * it handles, and any other value throws ArgumentOutOfRangeException. Null input comes back as
 * null, and the Base64 decoding method also returns an empty string unchanged.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Daldevel.Utils
{
    /// <summary>
    /// Compresses text (as UTF-8) and streams.
    /// </summary>
    public static class CompressionUtils
    {
        #region Methods

        public static byte[] CompressString(string value, CompressionUtilsMode mode)
        {
            if (value == null)
            {
                return null;
            }

            return Compress(Encoding.UTF8.GetBytes(value), mode);
        }

        public static string CompressStringBase64(string value, CompressionUtilsMode mode)
        {
            byte[] compressed = CompressString(value, mode);
            // Null is passed through here, because Convert.ToBase64String would throw on it.
            return compressed == null ? null : Convert.ToBase64String(compressed);
        }

        public static string DecompressAsString(byte[] data, CompressionUtilsMode mode)
        {
            if (data == null)
            {
                return null;
            }

            // The bytes are read as UTF-8 to match CompressString, so data compressed from text in
            // another encoding decodes wrongly.
            return Encoding.UTF8.GetString(Decompress(data, mode));
        }

        /// <summary>
        /// Compressed data carried as text is Base64.
        /// </summary>
        public static string DecompressAsString(string value, CompressionUtilsMode mode)
        {
            return DecompressBase64AsString(value, mode);
        }

        public static string DecompressBase64AsString(string value, CompressionUtilsMode mode)
        {
            if (string.IsNullOrEmpty(value))
            {
                // Null and "" come back as given and never reach Convert.FromBase64String.
                return value;
            }

            return DecompressAsString(Convert.FromBase64String(value), mode);
        }

        /// <summary>
        /// Reads the stream from its current position and returns its GZip-compressed bytes in a
        /// new stream positioned at its start.
        /// </summary>
        public static Stream GetCompressedGZipStream(this Stream stream)
        {
            var result = new MemoryStream();
            // leaveOpen is true, so disposing gzip keeps result usable. Disposing it also writes
            // the last compressed block and the trailer, so result is complete only after this
            // block ends.
            using (var gzip = new GZipStream(result, CompressionMode.Compress, true))
            {
                stream.CopyTo(gzip);
            }

            // Rewinds the stream so that the caller reads the compressed bytes from the start.
            result.Position = 0;
            return result;
        }

        /// <summary>
        /// A stream that reads the decompressed content of the GZip data in the given stream.
        /// </summary>
        public static Stream GetUncompressedGZipStream(this Stream stream)
        {
            // The source stream stays open when the returned stream is disposed, so the caller
            // still owns and must close it.
            return new GZipStream(stream, CompressionMode.Decompress, true);
        }

        private static byte[] Compress(byte[] data, CompressionUtilsMode mode)
        {
            using (var output = new MemoryStream())
            {
                // The compressor is disposed before ToArray so that its remaining data is flushed
                // into output.
                using (Stream compressor = CreateStream(output, CompressionMode.Compress, mode))
                {
                    compressor.Write(data, 0, data.Length);
                }

                return output.ToArray();
            }
        }

        private static Stream CreateStream(Stream stream, CompressionMode compressionMode, CompressionUtilsMode mode)
        {
            switch (mode)
            {
                case CompressionUtilsMode.GZip:
                    // leaveOpen is true here, so each memory stream is closed only by its own
                    // using block.
                    return new GZipStream(stream, compressionMode, true);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode));
            }
        }

        private static byte[] Decompress(byte[] data, CompressionUtilsMode mode)
        {
            using (var input = new MemoryStream(data))
            using (Stream decompressor = CreateStream(input, CompressionMode.Decompress, mode))
            using (var output = new MemoryStream())
            {
                // Reads until the compressed data ends; input that is not valid GZip makes
                // GZipStream throw.
                decompressor.CopyTo(output);
                return output.ToArray();
            }
        }

        #endregion
    }
}
