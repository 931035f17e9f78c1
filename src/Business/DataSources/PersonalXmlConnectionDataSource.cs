/*
 * Keeps the current user's personal connections in encrypted form through
 * PersonalConnectionManager instead of a local file. Saving serializes the list to XML and
 * encrypts it with the user ID, and loading decrypts and parses it. A cache ID from
 * PersonalConnectionManager is kept after each load so HasSessionChanged can tell when the stored
 * copy has moved on. Without a user ID it loads nothing and saves nothing.
 */
using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Frames.DataSources;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public class PersonalXmlConnectionDataSource : XmlConnectionDataSource
    {
        #region Methods

        /// <summary>
        /// Uses SimpleCaching, so HasSessionChanged compares cache IDs rather than always reporting
        /// a change.
        /// </summary>
        public PersonalXmlConnectionDataSource()
        {
            SessionCachingType = SessionCachingType.SimpleCaching;
        }

        /// <summary>
        /// Read-only whenever the base flag is set or OfflineManager reports offline; the setter
        /// only changes the base flag.
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                return base.IsReadOnly || OfflineManager.IsOffline;
            }
            set
            {
                base.IsReadOnly = value;
            }
        }

        /// <summary>
        /// Goes straight to LoadData, skipping the base class's file-exists check and file watcher.
        /// </summary>
        public override Connection[] GetConnections()
        {
            return LoadData();
        }

        /// <summary>
        /// Returns null when serialization yields nothing or no user is set; otherwise the current
        /// user ID string is passed as both the second and third arguments to EncryptWithSalt.
        /// </summary>
        public string GetContent(IEnumerable<Connection> list)
        {
            string data = WriteXml(list.ToArray());

            if (string.IsNullOrEmpty(data) || SecurityManager.UserInfoID == null)
            {
                return null;
            }

            data = SecurityManager.EncryptWithSalt(data, SecurityManager.UserInfoID.Value.ToString(), SecurityManager.UserInfoID.Value.ToString());

            return data;
        }

        /// <summary>
        /// No user means false; NoCaching or an empty stored cache ID means true; otherwise it
        /// reports a change only when the stored ID differs from the one saved at the last load.
        /// </summary>
        public override bool HasSessionChanged()
        {
            if (SecurityManager.UserInfoID == null)
            {
                return false;
            }

            if (SessionCachingType == SessionCachingType.NoCaching)
            {
                return true;
            }

            string cacheId = PersonalConnectionManager.GetPersonalConnectionCacheID();
            if (string.IsNullOrEmpty(cacheId))
            {
                return true;
            }

            return cacheId != ConnectionCacheID;
        }

        protected override Connection[] LoadData()
        {
            if (SecurityManager.UserInfoID == null)
            {
                return new Connection[0];
            }

            // The cache ID is read before the content and stored only after ReadXml returns, so a
            // failed parse leaves the previous ID in place.
            string cacheId = PersonalConnectionManager.GetPersonalConnectionCacheID();
            string data = PersonalConnectionManager.LoadConnectionContent();
            data = SecurityManager.DecryptWithSalt(data, SecurityManager.UserInfoID.Value.ToString(), SecurityManager.UserInfoID.Value.ToString());

            Connection[] connections = ReadXml(data);
            ConnectionCacheID = cacheId;

            return connections;
        }

        /// <summary>
        /// During a batch it returns true without writing; the base class writes the batch list
        /// when the batch ends.
        /// </summary>
        protected override bool SaveData(List<Connection> list)
        {
            if (IsInBatch)
            {
                return true;
            }

            if (SecurityManager.UserInfoID == null)
            {
                return false;
            }

            string data = GetContent(list);

            if (string.IsNullOrEmpty(data))
            {
                return false;
            }

            PersonalConnectionManager.SaveConnectionContent(data);
            return true;
        }

        #endregion
    }
}
