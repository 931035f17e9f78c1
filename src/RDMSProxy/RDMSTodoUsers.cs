using System;

namespace Daldevel.RemoteDesktopManager.RDMSProxy
{
    /// <summary>
    /// Data exchanged with the server web service.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = RDMSServices.Namespace)]
    public class RDMSTodoUsers
    {
        public string TodoUsersComment { get; set; }

        public Guid? TodoUsersConnectionID { get; set; }

        public Guid TodoUsersID { get; set; }

        public int TodoUsersStatus { get; set; }

        public Guid? TodoUsersTodoID { get; set; }

        public Guid? TodoUsersUserInfoID { get; set; }
    }
}
