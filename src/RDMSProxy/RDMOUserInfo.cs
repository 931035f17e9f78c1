/*
 * Carries one user account to and from the server. GetUserInfos returns these, AddUserInfo (with a
 * separate password) and SaveUserInfo send one, and RDMSLoginInfo embeds one. ToUserInfo hands the
 * object to the business layer for conversion.
 */
using System;

namespace Daldevel.RemoteDesktopManager.RDMSProxy
{
    /// <summary>
    /// Data exchanged with the server web service.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = RDMSServices.Namespace)]
    public class RDMOUserInfo
    {
        public bool CanAdd { get; set; }

        public bool CanDelete { get; set; }

        public bool CanEdit { get; set; }

        public string ConnectionOverrides { get; set; }

        public string CustomSecurity { get; set; }

        public string FullName { get; set; }

        public Guid[] GroupInfos { get; set; }

        public Guid ID { get; set; }

        public bool IsAdministrator { get; set; }

        public bool IsEnabled { get; set; }

        public bool IsOwner { get; set; }

        public string Name { get; set; }

        public bool IsChangePasswordAllowed { get; set; }

        public Guid[] RoleGroupInfos { get; set; }

        public string UserType { get; set; }

        /// <summary>
        /// The mapping to Business.UserInfo is done entirely by RDMSBusinessHelper.ToUserInfo,
        /// which receives this instance, so a property added here appears in the result only if
        /// that helper reads it.
        /// </summary>
        public Business.UserInfo ToUserInfo()
        {
            return Business.DataSources.RDMSBusinessHelper.ToUserInfo(this);
        }
    }
}
