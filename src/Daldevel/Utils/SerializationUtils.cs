/*
 * XML helpers: a well-formedness test for strings and XmlSerializer output as a string. IsXml
 * rejects anything not starting with "<" before parsing, then reads the whole document and treats
 * any XmlException as false.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Daldevel.Utils
{
    public static class SerializationUtils
    {
        /// <summary>
        /// True when the text (after any byte order mark and white space) is well-formed XML.
        /// </summary>
        public static bool IsXml(this string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                return false;
            }

            // Text not starting with "<" fails without the parser being run.
            string trimmed = content.TrimStart('\uFEFF', ' ', '\t', '\r', '\n');
            if (!trimmed.StartsWith("<"))
            {
                return false;
            }

            try
            {
                // DtdProcessing.Ignore lets a DOCTYPE pass without throwing and without processing
                // the DTD.
                using (var reader = XmlReader.Create(new StringReader(trimmed), new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }))
                {
                    // Reading to the end is what checks the whole document, not just its first
                    // element.
                    while (reader.Read())
                    {
                    }
                }

                return true;
            }
            catch (XmlException)
            {
                return false;
            }
        }

        /// <summary>
        /// The object as XML without namespace declarations; null for null.
        /// </summary>
        public static string SaveObjectToString(object value)
        {
            if (value == null)
            {
                return null;
            }

            var serializer = new XmlSerializer(value.GetType());
            var namespaces = new XmlSerializerNamespaces();
            // An empty prefix mapped to an empty namespace stops the serializer from adding its
            // default namespace declarations.
            namespaces.Add(string.Empty, string.Empty);

            using (var memory = new MemoryStream())
            {
                // UTF-8 without a byte order mark keeps a stray mark out of the decoded string.
                // The writer must be disposed before ToArray so all output is flushed.
                using (var writer = XmlWriter.Create(memory, new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true }))
                {
                    serializer.Serialize(writer, value, namespaces);
                }

                return Encoding.UTF8.GetString(memory.ToArray());
            }
        }
    }
}
