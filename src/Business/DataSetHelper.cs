/*
 * Turns a DataSet into GZip-compressed bytes and back. It writes the DataSet as XML text and
 * compresses that string, and it decompresses a string to XML text and reads it back. Both
 * directions share one XmlSerializer for the DataSet type, created lazily.
 */
using System.Data;
using System.IO;
using System.Web.Services.Description;
using System.Xml.Serialization;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
    public static class DataSetHelper
    {
        private static XmlSerializer serializer = null;

        #region tools for dataset

        /// <summary>
        /// Created on first access, then reused by both compression and decompression.
        /// </summary>
        private static XmlSerializer Serializer
        {
            get
            {
                if (serializer == null)
                    serializer = new XmlSerializer(typeof(DataSet));
                return serializer;
            }
        }

        // CompressDataSet is a helper function to compress a dataset
        public static byte[] CompressDataSet(DataSet dataSet)
        {
            // A null DataSet gives an empty array rather than an exception.
            if (dataSet == null)
            {
                return new byte[0];
            }
            dataSet.RemotingFormat = SerializationFormat.Xml;
            using (var writer = new StringWriter())
            {
                Serializer.Serialize(writer, dataSet);
                string serialized = writer.ToString();
                return CompressionUtils.CompressString(serialized, CompressionUtilsMode.GZip);
            }
        }

        // DeCompressDataSet is a helper function to decompress a dataset
        public static DataSet DeCompressDataSet(string value)
        {
            // Decompresses with the same GZip mode used when compressing, then reads the XML text
            // back into a new DataSet through the shared serializer.
            string serialized = CompressionUtils.DecompressAsString(value, CompressionUtilsMode.GZip);
            using (var reader = new StringReader(serialized))
            {
                return (DataSet)Serializer.Deserialize(reader);
            }

        }

        #endregion

    }
}
