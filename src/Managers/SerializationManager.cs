/*
 * Turns objects into XML and back through XmlSerializer, working with strings, byte arrays,
 * streams and files. Every load path ends in a serializer from GetSerializer, and objects
 * implementing ISerializationEvents get BeforeSerialization before writing and
 * AfterDeserialization after reading. Serializers without a namespace are kept in a static cache
 * shared by all callers. Input counts as empty when IsEmptyXml accepts it, and is then turned into
 * null, a default value or a new instance, depending on the method and the
 * createAnInstanceIfNotExists flag. File loads read the whole file into a string first, and file
 * saves retry the write up to three times.
 */
using System.DirectoryServices;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Threading.Tasks;
    using System.Xml.Serialization;
    using Business;

    /// <summary>
    /// Serialization handling tools
    /// </summary>
    public static class SerializationManager
    {
        #region Members

        /// <summary>
        /// A bare XML declaration with no encoding and no content. IsEmptyXml treats it as an empty
        /// document, LoadObjectFromBytes uses its length as a size limit, and
        /// LoadObjectFromString&lt;T&gt; uses it in place of UTF-16 declarations.
        /// </summary>
        private const string EMPTY_XML = "<?xml version=\"1.0\"?>";

        /// <summary>
        /// Maps a Type to its XmlSerializer. Only GetSerializer writes to it, and only while
        /// holding a lock on the table itself.
        /// </summary>
        private static readonly Hashtable cache = new Hashtable();

        #endregion

        #region Public Methods

        /// <summary>
        /// Re-encodes raw bytes from the named encoding into a UTF-8 string, then rewrites the XML
        /// declaration to match. For example, with "windows-1252" the text `&lt;?xml version="1.0"
        /// encoding="windows-1252"?&gt;` becomes the same declaration with encoding "utf-8". The
        /// declaration is only rewritten if it matches that exact text, including the case of the
        /// name.
        /// </summary>
        public static string ConvertXmlEncodingToUTF8(string srcEncodingName, byte[] data)
        {
            var srcEncoding = Encoding.GetEncoding(srcEncodingName);
            var b = System.Text.Encoding.Convert(srcEncoding, Encoding.UTF8, data);
            var final = Encoding.UTF8.GetString(b);

            var oldEncoding = $"<?xml version=\"1.0\" encoding=\"{srcEncodingName}\"?>";
            var newEncoding = $"<?xml version=\"1.0\" encoding=\"{"utf-8"}\"?>";

            return final.Replace(oldEncoding, newEncoding);
        }
        /// <summary>
        /// Cached instance of the XmlSerializer
        /// </summary>
        /// <param name="type">The serializer type</param>
        /// <param name="nameSpace"></param>
        public static XmlSerializer GetSerializer(Type type, string nameSpace = null)
        {
            // Serializers built with a default namespace are created fresh on every call and never
            // cached, because the cache is keyed by type alone.
            if (!string.IsNullOrEmpty(nameSpace)) return new XmlSerializer(type, nameSpace);

            // Reads the cache without a lock so that a hit returns immediately.
            if (cache[type] is XmlSerializer result)
                return result;


            lock (cache)
            {
                // Checks again under the lock, because another thread may have built and added the
                // serializer after the first check. Without this, Hashtable.Add would throw on the
                // duplicate key.
                result = cache[type] as XmlSerializer;
                if (result != null)
                    return result;

                try
                {
                    result = new XmlSerializer(type);
                }
                catch (FileNotFoundException)
                {
                    // The assembly named by [XmlSerializerAssembly] is not built; the overrides
                    // constructor generates the serializer at run time instead.
                    result = new XmlSerializer(type, new XmlAttributeOverrides());
                }
                catch (InvalidOperationException)
                {
                    // The error is logged and then rethrown, so callers still see the original
                    // exception and nothing is cached for the type.
                    LogManager.LogSilentError("Unable to generate the XmlSerializer for " + type.Name);
                    throw;
                }

                // Only reached after a serializer was built, so a failed construction leaves the
                // cache unchanged.
                cache.Add(type, result);
            }
            return result;
        }

        /// <summary>
        /// Indicate if a XML file is empty
        /// </summary>
        /// <param name="filename">The file name to verify</param>
        /// <returns>
        /// True, if the file is null, empty or contain only the empty xml structure.
        /// False otherwise
        /// </returns>
        public static bool IsEmptyXmlFile(string filename)
        {
            // A file that FileIsValid rejects counts as empty, so this returns true for it without
            // reading anything.
            if (!Utils.FileUtils.FileIsValid(filename))
                return true;

            string content = Utils.FileUtils.ReadAllText(filename);
            return IsEmptyXml(content);
        }

        /// <summary>
        /// Load an object from its binary representation
        /// </summary>
        public static object LoadObjectFromBytes(byte[] data, Type type)
        {
            // Passes false for createAnInstanceIfNotExists, so null or empty data gives null.
            return LoadObjectFromBytes(data, type, false);
        }

        /// <summary>
        /// Load an object from its binary representation
        /// </summary>
        /// <param name="data">The data</param>
        /// <param name="type">The type to load</param>
        /// <param name="createAnInstanceIfNotExists">Indicate whether to create a new instance if file not exists</param>
        public static object LoadObjectFromBytes(byte[] data, Type type, bool createAnInstanceIfNotExists)
        {
            // Null or zero-length data never reaches the serializer.
            if (ArrayUtils.IsNullOrEmpty(data))
            {
                if (createAnInstanceIfNotExists)
                {
                    return Activator.CreateInstance(type);
                }

                return null;
            }

            // The serializer is fetched before the emptiness check, so an empty declaration still
            // builds and caches a serializer for the type.
            XmlSerializer serializer = GetSerializer(type);

            // Only data of at most 42 bytes (twice the 21-character EMPTY_XML) is decoded and
            // tested, so large payloads are not turned into a string. An empty declaration found
            // here returns null even when createAnInstanceIfNotExists is true.
            if (data.Length <= EMPTY_XML.Length * 2)
            {
                string dataStr = Encoding.UTF8.GetString(data);
                if (IsEmptyXml(dataStr))
                {
                    return null;
                }
            }

            using (var memory = new MemoryStream(data))
            {
                // Unlike LoadObjectFromString, errors from Deserialize are passed up as they are,
                // without being wrapped.
                var result = serializer.Deserialize(memory);
                AfterDeserialization(result as ISerializationEvents);
                return result;
            }
        }

        /// <summary>
        /// Load an object from a XML file
        /// </summary>
        /// <param name="fileName">The XML file name</param>
        /// <param name="type">The type of the object to load</param>
        public static object LoadObjectFromFile(string fileName, Type type)
        {
            return LoadObjectFromFile(fileName, type, false);
        }

        /// <summary>
        /// Load an object from a XML file
        /// </summary>
        /// <param name="fileName">The XML file name</param>
        /// <param name="type">The type of the object to load</param>
        /// <param name="createAnInstanceIfNotExists">Indicate whether to create a new instance if file not exists</param>
        public static object LoadObjectFromFile(string fileName, Type type, bool createAnInstanceIfNotExists)
        {
            // A missing or invalid file is handled the same way as empty content: the caller gets
            // a new instance or null.
            if (!Utils.FileUtils.FileIsValid(fileName))
            {
                if (createAnInstanceIfNotExists)
                {
                    return Activator.CreateInstance(type);
                }

                return null;
            }

            string str = Utils.FileUtils.ReadAllText(fileName);
            // The flag is passed on, so a file that only holds an empty declaration also produces
            // a new instance when it is set.
            return LoadObjectFromString(str, type, createAnInstanceIfNotExists);
        }

        /// <summary>
        /// Load an object from a XML file
        /// </summary>
        /// <typeparam name="T">The serializable type</typeparam>
        /// <param name="fileName">The XML file name</param>
        /// <param name="createAnInstanceIfNotExists">Indicate whether to create a new instance if file not exists</param>
        public static T LoadObjectFromFile<T>(string fileName, bool createAnInstanceIfNotExists) where T : new()
        {
            if (!Utils.FileUtils.FileIsValid(fileName))
            {
                if (createAnInstanceIfNotExists)
                {
                    return new T();
                }

                return default(T);
            }

            string str = Utils.FileUtils.ReadAllText(fileName);
            return LoadObjectFromString<T>(str, createAnInstanceIfNotExists);
        }

        /// <summary>
        /// For files in a non-UTF-8 encoding. It reads raw bytes instead of text, converts them and
        /// their declaration to UTF-8 through ConvertXmlEncodingToUTF8, and then loads the result
        /// as a string.
        /// </summary>
        public static T LoadObjectFromFile<T>(string fileName, bool createAnInstanceIfNotExists,string encodingName) where T : new()
        {
            if (!Utils.FileUtils.FileIsValid(fileName))
            {
                if (createAnInstanceIfNotExists)
                {
                    return new T();
                }

                return default(T);
            }

            byte[] bytes = Utils.FileUtils.ReadAllBytes(fileName);
            var converted = ConvertXmlEncodingToUTF8(encodingName, bytes);

            return LoadObjectFromString<T>(converted, createAnInstanceIfNotExists);
        }

        /// <summary>
        /// Load an object from its XML representation
        /// </summary>
        public static object LoadObjectFromString(string str, Type type)
        {
            return LoadObjectFromString(str, type, false);
        }

        /// <summary>
        /// Load an object from its XML representation
        /// </summary>
        public static object LoadObjectFromString(string str, Type type, bool createAnInstanceIfNotExists, string nameSpace = null)
        {
            // Empty input never reaches the serializer.
            if (IsEmptyXml(str))
            {
                if (createAnInstanceIfNotExists)
                {
                    return Activator.CreateInstance(type);
                }

                return null;
            }

            // If nameSpace is given, the serializer is built for this call and is not cached.
            var serializer = GetSerializer(type, nameSpace);

            using (MemoryStream memory = new MemoryStream(Encoding.UTF8.GetBytes(str)))
            {
                try
                {
                    var result = serializer.Deserialize(memory);
                    AfterDeserialization(result as ISerializationEvents);
                    return result;
                }
                catch (Exception e)
                {
                    // Any failure during deserialization or in AfterDeserialization is wrapped
                    // with the XML that failed to load, so callers can inspect the source text.
                    throw new XmlDeserializationException(e.Message, e, str);
                }
            }
        }

        /// <summary>
        /// Load an object from its XML representation
        /// </summary>
        public static T LoadObjectFromString<T>(string str, bool createAnInstanceIfNotExists = false) where T : new()
        {
            if (IsEmptyXml(str))
            {
                if (createAnInstanceIfNotExists)
                {
                    return new T();
                }

                return default(T);
            }

           
            var serializer = GetSerializer(typeof(T));

            // The string is re-encoded as UTF-8 bytes below, so a declaration that claims UTF-16
            // would not match the bytes. The lowercase form has its whole declaration replaced
            // with EMPTY_XML.
            if (str.StartsWith(@"<?xml version=""1.0"" encoding=""utf-16""?>"))
            {
                str = str.Replace(@"<?xml version=""1.0"" encoding=""utf-16""?>", EMPTY_XML);
            }
            // The uppercase form only has its encoding attribute removed. Both forms end up as
            // `<?xml version="1.0"?>`.
            if (str.StartsWith(@"<?xml version=""1.0"" encoding=""UTF-16""?>"))
            {
                str = str.Replace(" encoding=\"UTF-16\"", string.Empty);
            }

            using (MemoryStream memory = new MemoryStream(Encoding.UTF8.GetBytes(str)))
            {
                var result = (T)serializer.Deserialize(memory);
                AfterDeserialization(result as ISerializationEvents);
                return result;
            }


        }

        /// <summary>
        /// Loads many XML fragments, each holding one T, by wrapping them in one array document and
        /// deserializing that as T[]. success is false, and the result null, when any step fails.
        /// Null dataList returns null with success still true.
        /// </summary>
        public static T[] LoadObjectFromString<T>(IEnumerable<string> dataList, out bool sucess, bool createAnInstanceIfNotExists = true) where T : new()
        {
            sucess = true;
            if (dataList == null)
                return null;
            // Materialises the sequence once, so the count and the later enumeration do not run it
            // twice.
            dataList = dataList.ToList();
            // Above one million items, the input is split into batches of one million that are
            // loaded in parallel through this same method. For example, 2,500,000 strings give
            // three batches (1,000,000, 1,000,000 and 500,000) with indexes 0 to 2. Each batch is
            // at most one million items, so the recursive call takes the single-document path.
            if (dataList.Count() > 1_000_000)
            {
                using (var p = new DebugStopwatch("Batches Total"))
                using (var p2 = new DebugStopwatch("Batches", false, false, 4, p, false))
                using (var p3 = new DebugStopwatch("Parallel", false, false, 4, p, false))
                using (var p4 = new DebugStopwatch("Resulte", false, false, 4, p, false))
                {
                    p2.Run();
                    var batches = dataList.Batch(1_000_000).Select((item, index) => new { item, index }).ToList();
                    p2.Pause();

                    // One slot per batch, filled by batch index, so the order of the input is kept
                    // even though the batches finish in any order.
                    T[][] results = new T[batches.Count()][];
                    p3.Run();
                    p3.Count = results.Length;
                    Parallel.ForEach(batches, (b) =>
                   {
                       // The recursive call uses the default createAnInstanceIfNotExists of true.
                       // A failed batch leaves its slot null.
                       var result = LoadObjectFromString<T>(b.item, out var toto);
                       if (toto)
                       {
                           lock (results)
                           {
                               results[b.index] = result;
                           }
                       }
                   });
                    p3.Pause();
                    p4.Run();
                    try
                    {

                        // A single failed batch makes the whole load fail, so no partial array is
                        // returned.
                        if (results.Any(r => r == null))
                        {
                            sucess = false;
                            return null;
                        }

                        return results.SelectMany(r => r).ToArray();
                    }
                    finally
                    {
                        p4.Pause();
                    }

                }

            }

            try
            {
                StringBuilder builder = new StringBuilder();
                // The root element is named ArrayOf followed by the Connection type's name,
                // whatever T is.
                var arrayName = typeof(Connection).Name;
                builder.Append(@"<?xml version=""1.0"" encoding=""UTF-8""?>");
                builder.Append(@$"<ArrayOf{arrayName}>");
                foreach (var data in dataList)
                {
                    // Each fragment's own XML declaration is removed, by cutting everything up to
                    // the first "?>", because only the wrapping document may have one.
                    if(!data.StartsWith("<?xml"))
                        builder.Append(data);
                    else
                        builder.Append(data.Substring(data.IndexOf("?>", StringComparison.Ordinal)+2));
                }

                builder.Append($"</ArrayOf{arrayName}>");

                // Any exception from building or deserializing the document is caught below and
                // reported through success instead of being thrown.
                var result = (T[])LoadObjectFromString(builder.ToString(), typeof(T[]), createAnInstanceIfNotExists);
                return result;
            }
            catch
            {
                sucess = false;
            }
            return null;
        }

        /// <summary>
        /// Save the given object into a binary array
        /// </summary>
        public static byte[] SaveObjectToBytes(object value)
        {
            // Null gives an empty array, which LoadObjectFromBytes turns back into null, or a new
            // instance when asked.
            if (value == null)
                return new byte[0];

            var serializer = GetSerializer(value.GetType());
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace stops the serializer from writing
            // the default xsi and xsd namespace declarations on the root element.
            ns.Add(string.Empty, string.Empty);

            using (MemoryStream memory = new MemoryStream())
            {
                // Runs the object's BeforeSerialization hook, if it has one, before its state is
                // written.
                BeforeSerialization(value as ISerializationEvents);
                serializer.Serialize(memory, value, ns);
                return memory.ToArray();
            }
        }

        /// <summary>
        /// Save an object in XML format on a file
        /// </summary>
        /// <param name="fileName">The output file</param>
        /// <param name="value">The object to serialize</param>
        public static void SaveObjectToFile(string fileName, object value)
        {
            if (value == null)
                return;

            if (string.IsNullOrEmpty(fileName))
                return;

            // A null value, empty fileName or empty XML leaves any existing file untouched.
            var str = SaveObjectToString(value);

            if (string.IsNullOrEmpty(str))
                return;

            // Up to three attempts, with i counting down from 2 to 0. The loop stops as soon as
            // FileIsValid accepts the written file.
            for (int i = 2; i >= 0; i--)//try three times
            {
                try
                {
                    File.WriteAllText(fileName, str, Encoding.UTF8);

                    if (Utils.FileUtils.FileIsValid(fileName))
                        break;
                }
                catch (IOException) //file locked
                {
                    // Waits one second after an IOException before the next attempt. On the last
                    // attempt, where i is 0, the exception is rethrown. A write that completes
                    // without FileIsValid accepting the file is retried with no wait.
                    System.Threading.Thread.Sleep(1000); //just in case
                    if (i == 0)
                        throw;
                }
            }
        }

        /// <summary>
        /// Same output as SaveObjectToBytes, but returned as a MemoryStream rewound to position 0
        /// and left open. Null gives null, and the caller owns the stream.
        /// </summary>
        public static Stream SaveObjectToStream(object value)
        {
            if (value == null)
                return null;

            var serializer = GetSerializer(value.GetType());
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add(string.Empty, string.Empty);

            var memory = new MemoryStream();

            BeforeSerialization(value as ISerializationEvents);
            serializer.Serialize(memory, value, ns);
            memory.Position = 0;
            return memory;


        }

        /// <summary>
        /// Save the given object into its XML representation
        /// </summary>
        public static string SaveObjectToString(object value)
        {
            if (value == null)
                return null;

            var serializer = GetSerializer(value.GetType());
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add(string.Empty, string.Empty);

            using (MemoryStream memory = new MemoryStream())
            {
                BeforeSerialization(value as ISerializationEvents);
                serializer.Serialize(memory, value, ns);
                // The bytes are decoded as UTF-8, which is the encoding the serializer writes to a
                // stream by default.
                return Encoding.UTF8.GetString(memory.ToArray());
            }
        }

        #endregion

        #region Private Methods

        private static void AfterDeserialization(ISerializationEvents serializationEvents)
        {
            if (serializationEvents == null)
                return;

            serializationEvents.AfterDeserialization();
        }

        private static void BeforeSerialization(ISerializationEvents serializationEvents)
        {
            if (serializationEvents == null)
                return;

            serializationEvents.BeforeSerialization();
        }

        /// <summary>
        /// Input is empty when it is null or empty, when it is only whitespace, or when it equals
        /// EMPTY_XML ignoring case.
        /// </summary>
        private static bool IsEmptyXml(string str)
        {
            if (string.IsNullOrEmpty(str))
                return true;

            // Any string longer than 500 characters counts as non-empty without further checks.
            if (str.Length > 500)
                return false;

            if (string.IsNullOrEmpty(str.Replace("\\r\\n", string.Empty).Trim()))
                return true;

            return string.Compare(str, EMPTY_XML, StringComparison.OrdinalIgnoreCase) == 0;
        }

        #endregion
    }
}
