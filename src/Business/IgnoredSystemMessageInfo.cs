/*
 * Holds an identifier and message text for a system message, XML-serialized as attributes; the
 * parameterless constructor lets XmlSerializer create instances.
 */
#region

using System;
using System.Runtime.Remoting;
using System.Xml.Serialization;

#endregion

namespace Daldevel.RemoteDesktopManager.Business
{
    [XmlSerializerAssembly("RemoteDesktopManager.Core.XmlSerializers")]
    [Serializable]
    public class IgnoredSystemMessageInfo
    {
        public IgnoredSystemMessageInfo()
        {
        }

        public IgnoredSystemMessageInfo(String dbid)
        {
            DBID = dbid;
        }

        public IgnoredSystemMessageInfo(string dbID, string message)
        {
            DBID = dbID;
            Message = message;
        }

        /// <summary>
        /// Saved under the short attribute names id and msg; renaming them stops previously saved
        /// XML from loading.
        /// </summary>
        [XmlAttribute("id")]
        public String DBID { get; set; }

        [XmlAttribute("msg")]
        public String Message { get; set; }
    }
}
