using System;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The credential provider the vault publishes on its IPC channel; each call is answered by
    /// the handlers the vault registers.
    /// </summary>
    public class PasswordVaultManagerCredentialListener : MarshalByRefObject, ICredentialProvider
    {
        #region Constants

        public const string ChannelServerName = "PVMCredentialChannel";
        public const string ChannelServerPath = "PVMCredentialProvider";

        #endregion

        #region Delegates

        public delegate string GetItemDataHandler(string data);

        public delegate string GetItemsHandler();

        #endregion

        #region Events

        public static event GetItemDataHandler OnGetItemData;

        public static event GetItemsHandler OnGetItems;

        #endregion

        #region Methods

        public string GetItemData(string data)
        {
            var handler = OnGetItemData;
            return handler != null ? handler(data) : null;
        }

        public string GetItems()
        {
            var handler = OnGetItems;
            return handler != null ? handler() : null;
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// The vault reads its own current data source only.
        /// </summary>
        public string SelectDatasource(string database)
        {
            return null;
        }

        #endregion
    }
}
