/*
 * Holds the server's reply to Login and Login2: the outcome in Result, the server and database
 * versions, a SessionKey string, and an RDMOUserInfo account.
 */
using System;

namespace Daldevel.RemoteDesktopManager.RDMSProxy
{
    /// <summary>
    /// Data exchanged with the server web service.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = RDMSServices.Namespace)]
    public class RDMSLoginInfo
    {
        public RDMOLoginResult Result { get; set; }

        public string ServerVersion { get; set; }

        public string SessionKey { get; set; }

        public RDMOUserInfo UserInfo { get; set; }

        public int DatabaseVersion { get; set; }
    }
}
