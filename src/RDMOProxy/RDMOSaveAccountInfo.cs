/*
 * Account details that SaveAccount sends. SaveAccount answers with RDMOSaveAccountResult, which
 * has only Success and Error.
 */
using System;

namespace Daldevel.RemoteDesktopManager.RDMOProxy
{
    /// <summary>
    /// Data exchanged with the online web service.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = RDMServices.Namespace)]
    public class RDMOSaveAccountInfo
    {
        public string CompanyName { get; set; }

        public string CountryCode { get; set; }

        public string CountryName { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        /// <summary>
        /// As a bool this value is always written, and it is false unless it is set.
        /// </summary>
        public bool Newsletter { get; set; }
    }
}
