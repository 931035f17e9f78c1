/*
 * Adds, exports, lists and opens attachments of connections through the current data source's
 * attachment store. AddAttachment runs a dialog and then saves. Exports write embedded documents
 * to the default save folder or the temp directory. GetAttachments filters by security group for
 * users who are not administrators. View saves a copy and opens it through a temporary document
 * connection.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using System;
using System.IO;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class AttachmentManager
    {
        #region Methods

        /// <summary>
        /// Returns null when there is no connection, the subscription is expired, no file was
        /// picked, or the dialog is cancelled. Otherwise it returns the saved item's ID.
        /// </summary>
        public static Guid? AddAttachment(Connection currentConnection, string attachmentFileName = null)
        {
            if (currentConnection == null)
                return null;

            if (ConnectionManager.DataSource.IsExpired)
            {
                UIManager.ShowExpiredSubscriptionMessage();
                return null;
            }

            if (string.IsNullOrEmpty(attachmentFileName))
                attachmentFileName = GuiHelper.OpenFile("All Files (*.*)|*.*", true);

            if (string.IsNullOrEmpty(attachmentFileName))
                return null;

            var item = new AttachmentItem();
            item.ConnectionID = currentConnection.ID;

            using (FrmAttachment frmAttachment = new FrmAttachment(item, true, attachmentFileName))
            {
                frmAttachment.Text = $"{frmAttachment.Text} [{currentConnection.NameExpanded}]";

                if (frmAttachment.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                    return null;

                using (new WaitProgressHandler(MsgResources.SavingAttachment, 500))
                {
                    // The connection's group is made non-virtual before the attachment is stored
                    // against it.
                    GroupConnectionTypeManager.EnsureNonVirtualGroup(currentConnection);
                    ConnectionManager.DataSource.Attachment.SaveAttachment(item, frmAttachment.FileName);
                }
            }

            return item.ID;
        }

        public static byte[] ExportToBytesEmbeddedAttachment(string connectionID, string privateSubType)
        {
            // Null subtypes become empty so the lookup treats them as one key.
            privateSubType = StringUtils.NullToEmpty(privateSubType);

            AttachmentItem attachment = GetEmbeddedAttachment(connectionID, privateSubType);
            if (attachment == null)
                return null;

            return ConnectionManager.DataSource.Attachment.GetDocument(attachment);
        }

        public static string ExportToFileEmbeddedAttachment(string connectionID, string privateSubType, bool readOnly, string fileName)
        {
            privateSubType = StringUtils.NullToEmpty(privateSubType);
            // Only the file-name part of fileName is kept. It is placed in the default save
            // folder, or in the temp directory when that folder is unset or missing.
            string f = Path.GetFileName(fileName);
            string directory = OptionManager.Options.DefaultSaveAsDocumentPath;
            if (string.IsNullOrEmpty(directory) || !Directory.Exists(directory))
                directory = FileManager.TempDirectory;

            f = FileUtils.Combine(directory, f);

            AttachmentItem attachment = GetEmbeddedAttachment(connectionID, privateSubType);
            if (attachment == null)
                return null;

            var bytes = ConnectionManager.DataSource.Attachment.GetDocument(attachment);

            string directoryName = Path.GetDirectoryName(f);
            string fileNameWithoutExt = Path.GetFileNameWithoutExtension(f);
            string fileExtension = Path.GetExtension(f);

            int cnt = 0;
            // An existing file is cleared of read-only and deleted. On IOException the loop tries
            // "name (1).ext", "name (2).ext" and so on. After 99 tries it uses GUID names. For
            // example, a locked report.pdf leads to report (1).pdf.
            while (File.Exists(f))
            {
                try
                {
                    FileUtils.SetFileReadOnly(f, false);
                    File.Delete(f);
                }
                catch (IOException)
                {
                    cnt++;
                    if (cnt > 99)
                        f = FileUtils.Combine(directoryName, $"{Guid.NewGuid().ToString()}{fileExtension}");
                    else
                        f = FileUtils.Combine(directoryName, $"{fileNameWithoutExt} ({cnt}){fileExtension}");

                    continue;
                }

                break;
            }

            File.WriteAllBytes(f, bytes);

            // Read-only is set after writing, since it would block the write.
            if (readOnly)
                FileUtils.SetFileReadOnly(f, true);

            return f;
        }

        public static SortableBindingList<AttachmentItem> GetAttachments(Connection connection)
        {
            // Offline mode returns an empty list without calling the data source.
            if (OfflineManager.IsOffline)
                return new SortableBindingList<AttachmentItem>();

            SortableBindingList<AttachmentItem> attachments = ConnectionManager.DataSource.Attachment.GetAttachments(connection);
            if (SecurityManager.IsAdministrator)
                return attachments;

            // With no secure groups defined, nothing is filtered.
            Connection[] secureGroups = ConnectionManager.DataSource.GetSecureConnectionGroups();
            if (ArrayUtils.IsNullOrEmpty(secureGroups))
                return attachments;

            // Without a user ID the user has no groups, so only attachments that HasAccess allows
            // with an empty list remain.
            Guid[] userGroups = new Guid[0];
            if (SecurityManager.UserInfoID != null)
                userGroups = SecurityManager.GetUserGroupInfos(SecurityManager.UserInfoID.Value);

            // Walks backwards so that removing an item does not skip the next one.
            for (int i = attachments.Count - 1; i > -1; i--)
            {
                AttachmentItem attachment = attachments[i];
                if (!SecurityManager.HasAccess(attachment.SecurityGroup, userGroups))
                    attachments.Remove(attachment);
            }

            return attachments;
        }

        public static AttachmentItem GetEmbeddedAttachment(string connectionID, string privateSubType)
        {
            return ConnectionManager.DataSource.Attachment.GetEmbeddedAttachment(connectionID, StringUtils.NullToEmpty(privateSubType));
        }

        /// <summary>
        /// Returns silently on a null item, an empty file name or an empty document. A failure to
        /// open the file is only logged.
        /// </summary>
        public static void SaveToFile(AttachmentItem item, string fileName, bool open)
        {
            if (item == null)
                return;

            if (string.IsNullOrEmpty(fileName))
                return;

            byte[] document;
            using (new WaitProgressHandler(MsgResources.DownloadingAttachment, 200))
            {
                document = ConnectionManager.DataSource.Attachment.GetDocument(item);
            }

            if (ArrayUtils.IsNullOrEmpty(document))
                return;

            File.WriteAllBytes(fileName, document);

            try
            {
                if (open)
                    System.Diagnostics.Process.Start(StringUtils.QuoteString(fileName));
            }
            catch (Exception err)
            {
                LogManager.LogSilentError(err, true);
            }
        }

        /// <summary>
        /// The attachment is written to disk first. It then opens as a new document connection in
        /// Link mode that points at that copy. Embedded and Undocked both open embedded, and
        /// Undocked also sets Undocked.
        /// </summary>
        public static void View(AttachmentItem item)
        {
            if (item == null)
                return;

            string directory = OptionManager.Options.DefaultSaveAsDocumentPath;
            if (string.IsNullOrEmpty(directory) || !Directory.Exists(directory))
                directory = FileManager.TempDirectory;

            string fileName = Path.Combine(directory, Path.GetFileName(item.Filename));
            SaveToFile(item, fileName, false);

            var connection = new Connection();
            connection.Name = item.Title;
            connection.ConnectionType = ConnectionType.Document;
            // Cloned so that changing the file name and data mode does not alter the attachment's
            // own document.
            connection.Document = item.Document.Clone();
            connection.Document.Filename = fileName;
            connection.Document.DocumentDataMode = DocumentDataMode.Link;
            connection.OpenEmbedded = item.DisplayMode == ConnectionDisplayMode.Embedded || item.DisplayMode == ConnectionDisplayMode.Undocked;
            connection.Undocked = item.DisplayMode == ConnectionDisplayMode.Undocked;

            ConnectionManager.OpenConnection(connection, OpenConnectionMode.Default);
        }

        public static bool IsSupported
        {
            get {
                // False when no data source is loaded, instead of throwing.
                if (DataSourceManager.DataSource == null)
                    return false;
                
                return DataSourceManager.DataSource.Attachment.IsSupported;
            }
        }

        /// <summary>
        /// True when any registered document type recognises the file.
        /// </summary>
        public static bool IsAttachmentFile(string file)
        {
            if (string.IsNullOrEmpty(file))
                return false;

            foreach (DocumentTypeDescriptor descriptor in DocumentTypeManager.Descriptors)
            {
                if (descriptor.IsDocumentFile(file))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// True only when every file qualifies. A null or empty array is false.
        /// </summary>
        public static bool IsAttachmentFiles(string[] files)
        {
            if (ArrayUtils.IsNullOrEmpty(files))
                return false;

            foreach (string file in files)
            {
                if (!IsAttachmentFile(file))
                    return false;
            }

            return true;
        }

        #endregion
    }
}
