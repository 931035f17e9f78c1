/*
 * Exception for a failed XML deserialization that keeps the offending XML text next to the message
 * and inner exception.
 */
using System;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public class XmlDeserializationException : Exception
    {
        public XmlDeserializationException()
        {
        }

        public XmlDeserializationException(string message, Exception innerException, string xml) : base(message, innerException)
        {
            this.Xml = xml;
        }

        public string Xml { get; set; }
    }
}
