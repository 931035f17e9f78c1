/*
 * Holds a named session and its list of raw key entries; the name serializes as XML attribute "n",
 * and the list starts empty, not null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Daldevel.RemoteDesktopManager.Business.Importers.Putty
{
    public class PuttySession
    {
        public PuttySession()
        {
            this.ListKeys = new List<PuttySessionData>();
        }

        public List<PuttySessionData> ListKeys { get; set; }

        [XmlAttribute("n")]
        public string Name { get; set; }
    }
}
