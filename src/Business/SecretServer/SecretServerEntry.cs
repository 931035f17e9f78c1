namespace Daldevel.RemoteDesktopManager.Business.SecretServer
{
    /// <summary>
    /// Represents the data for a Secret item.
    /// </summary>
    public class SecretServerEntry
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="secretId">Id of a Secret entry</param>
        /// <param name="folderId">Id of a folder containing a Secret entry.</param>
        /// <param name="secretName">Name of a secret item.</param>
        /// <param name="secretTypeId">Type id of a secret item.</param>
        /// <param name="secretTypeName">Name of a secret item type.</param>
        /// <param name="folderName">Name of a containing folder.</param>
        public SecretServerEntry(int secretId, int folderId, string secretName, int secretTypeId, string secretTypeName, string folderName)
        {
            // Stores the Secret's identifiers and names as given, with no checks.
            this.SecretId = secretId;
            this.FolderId = folderId;
            this.FolderName = folderName;
            this.SecretName = secretName;
            this.SecretTypeId = secretTypeId;
            this.SecretTypeName = secretTypeName;
        }

        /// <summary>
        /// Gets or sets the Secret Id.
        /// </summary>
        public int SecretId { get; set; }

        /// <summary>
        /// Gets or sets the Folder Id Secret is located in.
        /// </summary>
        public int FolderId { get; set; }

        /// <summary>
        /// Gets or sets the folder name containing the Secret.
        /// </summary>
        public string FolderName { get; set; }

        /// <summary>
        /// Gets or sets the name of the secret.
        /// </summary>
        public string SecretName { get; set; }

        /// <summary>
        /// Gets or sets the secret type id.
        /// </summary>
        public int SecretTypeId { get; set; }

        /// <summary>
        /// Gets or sets the name for the secret type.
        /// </summary>
        public string SecretTypeName { get; set; }
    }
}
