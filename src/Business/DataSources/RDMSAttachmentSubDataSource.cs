/*
 * Connects the application's attachment model to a remote service proxy reached through the parent
 * data source. Reads turn each service item into an AttachmentItem, and writes convert back before
 * calling the proxy. Uploading from a file path saves the metadata record first and sends the file
 * bytes in a second call only when that save returns Success. The download and upload wait
 * indicators are hidden in finally blocks, so they close even when a proxy call throws. Parent
 * must be an RDMSConnectionDataSource; otherwise DataSource is null and any Proxy access throws a
 * NullReferenceException.
 */
using System;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.RDMSProxy;
using Daldevel.Utils;
using System.IO;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public class RDMSAttachmentSubDataSource : AttachmentSubDataSource
    {
        public override bool IsPrivateAttachmentSupported
        {
            get { return true; }
        }
        public override bool IsSupported
        {
            get { return true; }
        }

        /// <summary>
        /// The "as" cast yields null for a parent of another type instead of throwing an invalid
        /// cast exception.
        /// </summary>
        protected RDMSConnectionDataSource DataSource
        {
            get { return Parent as RDMSConnectionDataSource; }
        }

        /// <summary>
        /// Read from the parent on every access, so no proxy is cached in this class.
        /// </summary>
        public RDMSServicesSafe Proxy
        {
            get { return DataSource.Proxy; }
        }

        public override void DeleteAttachment(AttachmentItem attachmentItem)
        {
            if (attachmentItem == null)
                return;
            // The delete result returned by ProxyDeleteAttachment is not examined here.
            ProxyDeleteAttachment(ToRDMOAttachmentItem(attachmentItem));
        }

        public override void DeleteAttachments(Daldevel.RemoteDesktopManager.Business.Connection connection, object transaction)
        {
        }

        public override SortableBindingList<AttachmentItem> GetAttachments(Daldevel.RemoteDesktopManager.Business.Connection connection)
        {
            if (connection == null)
                return null;
            // The connection ID is passed as a string.
            var rdmoAttachmentItems = ProxyGetAttachments(connection.ID.ToString());
            var attachmentItems = new SortableBindingList<AttachmentItem>();
            // Items map one-to-one in the order the service returns them; a null element becomes a
            // null entry, because ToAttachmentItem returns null for null.
            foreach (var rdmoAttachmentItem in rdmoAttachmentItems)
            {
                var attachmentItem = ToAttachmentItem(rdmoAttachmentItem);
                attachmentItems.Add(attachmentItem);
            }

            return attachmentItems;
        }

        public override byte[] GetDocument(AttachmentItem attachmentItem)
        {
            if (attachmentItem == null)
                return null;
            UIManager.ShowWaitProgress(MsgResources.DownloadingDocument, 2000);
            try
            {
                var proxy = DataSource.Proxy;
                // Both IDs are sent as strings, and the returned bytes are passed straight to the
                // caller.
                return proxy.GetAttachmentDocument(attachmentItem.ConnectionID.ToString(), attachmentItem.ID.ToString());
            }
            finally
            {
                UIManager.HideWaitProgress();
            }
        }

        public override AttachmentItem GetEmbeddedAttachment(string connectionID, string privateSubType)
        {
            if (string.IsNullOrEmpty(connectionID))
                return null;

            UIManager.ShowWaitProgress(MsgResources.DownloadingDocument, 2000);
            try
            {
                var s = ProxyGetEmbeddedAttachment(connectionID, privateSubType);
                // The service returns a serialized string, which is deserialized here into an
                // AttachmentItem.
                return SerializationManager.LoadObjectFromString<AttachmentItem>(s, false);
            }
            finally
            {
                UIManager.HideWaitProgress();
            }
        }

        public RDMODeleteResult ProxyDeleteAttachment(RDMOAttachmentItem attachmentItem)
        {
            // The proxy call is deferred in a lambda and run through the parent's ExecuteAction,
            // as in the next two wrappers.
            return DataSource.ExecuteAction(() => Proxy.DeleteAttachment(attachmentItem));
        }
        public RDMOAttachmentItem[] ProxyGetAttachments(string connectionID)
        {
            return DataSource.ExecuteAction(() => Proxy.GetAttachments(connectionID));
        }
        public string ProxyGetEmbeddedAttachment(string connectionID, string privateSubType)
        {
            return DataSource.ExecuteAction(() => Proxy.GetEmbeddedAttachment(connectionID, privateSubType));
        }
        public RDMOSaveResult ProxySaveAttachment(RDMOAttachmentItem attachment)
        {
            // Unlike the other Proxy wrappers, this one calls the proxy directly rather than
            // through ExecuteAction.
            return Proxy.SaveAttachment(attachment);
        }
        public override void SaveAttachment(AttachmentItem attachmentItem)
        {
            if (attachmentItem == null)
                return;

            UIManager.ShowWaitProgress(MsgResources.UploadingDocument);
            try
            {
                ProxySaveAttachment(ToRDMOAttachmentItem(attachmentItem));
            }
            finally
            {
                UIManager.HideWaitProgress();
            }
        }

        public override void SaveAttachment(AttachmentItem attachmentItem, string attachmentPath)
        {
            if (attachmentItem == null)
                return;

            // The file is read before the metadata is filled in, so Size is its true byte count;
            // for example, a 1,024-byte file at C:\docs\report.pdf gives Size 1024 and Filename
            // report.pdf.
            var file = FileUtils.ReadAllBytes(attachmentPath);
            attachmentItem.CreatedBy = SecurityManager.CurrentWindowsUserName;
            attachmentItem.CreationDateTime = DateTime.Now;
            attachmentItem.Filename = Path.GetFileName(attachmentPath);
            attachmentItem.Size = file.Length;

            // The metadata record is saved first. Only on Success are the bytes uploaded under the
            // same connection and attachment IDs. MaximumReached shows a warning, and any other
            // result shows an error with the result appended. Nothing is thrown to the caller.
            var result = ProxySaveAttachment(ToRDMOAttachmentItem(attachmentItem));
            if (result == RDMOSaveResult.Success)
            {
                DataSource.Proxy.SaveAttachmentDocument(attachmentItem.ConnectionID.ToString(), attachmentItem.ID.ToString(), file);
            }
            else if (result == RDMOSaveResult.MaximumReached)
            {
                UIManager.ShowWarningMessage(MsgResources.UnableToSaveTheDocumentMaximumAttachmentSizeReached);
            }
            else
            {
                UIManager.ShowErrorMessage(MsgResources.UnableToSaveTheDocumentErrorCode + result, false);
            }
        }

        public override void UpdateAttachment(AttachmentItem attachmentItem, string attachmentPath)
        {
            // An update is the same operation as a save, so CreatedBy and CreationDateTime are
            // re-stamped with the current user and time.
            SaveAttachment(attachmentItem, attachmentPath);
        }

        /// <summary>
        /// Copies the same nine fields one by one. Two fields change name: FileName becomes
        /// Filename and FileSize becomes Size.
        /// </summary>
        private static AttachmentItem ToAttachmentItem(RDMOAttachmentItem rdmoAttachmentItem)
        {
            if (rdmoAttachmentItem == null)
                return null;

            return new AttachmentItem
            {
                ConnectionID = rdmoAttachmentItem.ConnectionID,
                CreatedBy = rdmoAttachmentItem.CreatedBy,
                CreationDateTime = rdmoAttachmentItem.CreationDateTime,
                Description = rdmoAttachmentItem.Description,
                Filename = rdmoAttachmentItem.FileName,
                ID = rdmoAttachmentItem.ID,
                IsPrivate = rdmoAttachmentItem.IsPrivate,
                Size = rdmoAttachmentItem.FileSize,
                Title = rdmoAttachmentItem.Title,
            };
        }

        /// <summary>
        /// The inverse of ToAttachmentItem, mapping the same nine fields with the name changes
        /// reversed.
        /// </summary>
        private static RDMOAttachmentItem ToRDMOAttachmentItem(AttachmentItem attachmentItem)
        {
            if (attachmentItem == null)
                return null;

            return new RDMOAttachmentItem
            {
                ConnectionID = attachmentItem.ConnectionID,
                CreatedBy = attachmentItem.CreatedBy,
                CreationDateTime = attachmentItem.CreationDateTime,
                Description = attachmentItem.Description,
                FileName = attachmentItem.Filename,
                ID = attachmentItem.ID,
                IsPrivate = attachmentItem.IsPrivate,
                FileSize = attachmentItem.Size,
                Title = attachmentItem.Title,
            };
        }
    }
}
