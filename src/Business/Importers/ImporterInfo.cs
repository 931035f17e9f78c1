namespace Daldevel.RemoteDesktopManager.Business.Importers
{
    /// <summary>
    /// Information about an Importert
    /// </summary>
    public class ImporterInfo
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="isPasswordVaultManager"></param>
        /// <param name="isRemoteDesktopManager"></param>
        public ImporterInfo(bool isPasswordVaultManager, bool isRemoteDesktopManager)
        {
            IsPasswordVaultManager = isPasswordVaultManager;
            IsRemoteDesktopManager = isRemoteDesktopManager;
        }

        /// <summary>
        /// Indicate if the importer is a part of the PasswordVaultManager
        /// </summary>
        public bool IsPasswordVaultManager { get; private set; }
        /// <summary>
        /// Indicate if the importer is a part of the RemoteDesktopManager
        /// </summary>
        public bool IsRemoteDesktopManager { get; private set; }
    }
}
