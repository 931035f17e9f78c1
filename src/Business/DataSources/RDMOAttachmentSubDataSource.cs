/*
 * Connects the application's attachment model to a remote proxy reached through the parent data
 * source. It converts between the local AttachmentItem and the proxy's RDMOAttachmentItem, then
 * forwards listing, downloading, deleting and saving to that proxy. One externally set flag
 * decides whether attachments, including private ones, are reported as supported. Saving from a
 * file is two calls: metadata first, then the file bytes only when the metadata save returns
 * Success. Downloads and the metadata-only save show a wait indicator and hide it in a finally
 * block, so it closes even if the proxy call throws.
 */
using System;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.RDMOProxy;
using System.IO;
using System.Xml.Serialization;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public class RDMOAttachmentSubDataSource : AttachmentSubDataSource
    {
        /// <summary>
        /// Excluded from XML serialization, so it must be set at runtime; until then it is false
        /// and both support properties report false.
        /// </summary>
        [XmlIgnore]
        public bool DataSourceAllowAttachments { get; set; }
        public override bool IsPrivateAttachmentSupported
        {
            get
            {
                return this.DataSourceAllowAttachments;
            }
        }

        public override bool IsSupported
        {
            get
            {
                return this.DataSourceAllowAttachments;
            }
        }
        /// <summary>
        /// Every proxy call in this class goes through this cast, so it relies on Parent being an
        /// RDMOConnectionDataSource; the `as` cast yields null for any other parent.
        /// </summary>
        protected RDMOConnectionDataSource DataSource
        {
            get
            {
                return Parent as RDMOConnectionDataSource;
            }
        }

        public override void DeleteAttachment(AttachmentItem attachmentItem)
        {
            if (attachmentItem == null) { return; }

            this.DataSource.Proxy.DeleteAttachment(ToRDMOAttachmentItem(attachmentItem));
        }

        public override void DeleteAttachments(Connection connection, object transaction)
        {
           
        }
                
        public override SortableBindingList<AttachmentItem> GetAttachments(Connection connection)
        {
            // A null connection yields null rather than an empty list, so callers must handle
            // both.
            if (connection == null) { return null; }

            var attachmentItems = this.DataSource.Proxy.GetAttachments(connection.ID.ToString());
            var bindingList = new SortableBindingList<AttachmentItem>();
            // Each proxy item is converted in the order the proxy returned it.
            foreach (var attachmentItem in attachmentItems)
            {
                var item = ToAttachmentItem(attachmentItem);
                bindingList.Add(item);
            }

            return bindingList;
        }

        public override byte[] GetDocument(AttachmentItem attachmentItem)
        {
            if (attachmentItem == null) { return null; }

            UIManager.ShowWaitProgress(MsgResources.DownloadingDocument, 2000);
            try
            {
                // The IDs are sent as strings.
                return this.DataSource.Proxy.GetAttachmentDocument(attachmentItem.ConnectionID.ToString(), attachmentItem.ID.ToString());
            }
            finally
            {
                UIManager.HideWaitProgress();
            }
        }
        public override AttachmentItem GetEmbeddedAttachment(string connectionID, string privateSubType)
        {
            if(string.IsNullOrEmpty(connectionID))
            {
                return null;
            }

            UIManager.ShowWaitProgress(MsgResources.DownloadingDocument, 2000);
            try
            {
                string attachmentItemString = this.DataSource.Proxy.GetEmbeddedAttachment(connectionID, privateSubType);
                // The proxy returns the attachment as a serialized string, which is turned back
                // into an AttachmentItem here.
                return SerializationManager.LoadObjectFromString<AttachmentItem>(attachmentItemString, false);
            }
            finally
            {
                UIManager.HideWaitProgress();
            }
        }
        
        public override void SaveAttachment(AttachmentItem attachmentItem)
        {
            if (attachmentItem == null) { return; }

            UIManager.ShowWaitProgress(MsgResources.UploadingDocument);
            try
            {
                // The save result is not checked on this path, and no document bytes are sent.
                this.DataSource.Proxy.SaveAttachment(ToRDMOAttachmentItem(attachmentItem));
            }
            finally
            {
                UIManager.HideWaitProgress();
            }

        }

        public override void SaveAttachment(AttachmentItem attachmentItem, string attachmentPath)
        {
            if (attachmentItem == null) { return; }


            // The file is read before any metadata is set, so Size always equals the number of
            // bytes uploaded below.
            var document = FileUtils.ReadAllBytes(attachmentPath);
            
            attachmentItem.CreatedBy = SecurityManager.CurrentWindowsUserName;
            attachmentItem.CreationDateTime = DateTime.Now;
            // Only the name part of the path is kept, so a path like C:\docs\report.pdf stores
            // "report.pdf".
            attachmentItem.Filename = Path.GetFileName(attachmentPath);
            attachmentItem.Size = document.Length;

            RDMOSaveResult saveResult = this.DataSource.Proxy.SaveAttachment(ToRDMOAttachmentItem(attachmentItem));

            // The document is uploaded only after its metadata saved successfully. MaximumReached
            // gives a warning, and any other result gives an error showing the enum name.
            if (saveResult == RDMOSaveResult.Success)
            {
                this.DataSource.Proxy.SaveAttachmentDocument(attachmentItem.ConnectionID.ToString(), attachmentItem.ID.ToString(), document);
            }
            else if(saveResult == RDMOSaveResult.MaximumReached)
            {
                UIManager.ShowWarningMessage(MsgResources.UnableToSaveTheDocumentMaximumAttachmentSizeReached);
            }
            else
            {
                UIManager.ShowErrorMessage(MsgResources.UnableToSaveTheDocumentErrorCode + saveResult.ToString(), false);
            }  
        }

        public override void UpdateAttachment(AttachmentItem attachmentItem, string attachmentPath)
        {
            // An update runs the full save path, so CreatedBy and CreationDateTime are replaced
            // with the current user and time.
            this.SaveAttachment(attachmentItem, attachmentPath);
        }

        /// <summary>
        /// Maps fields one to one, apart from FileName to Filename and FileSize to Size; a null
        /// input maps to null.
        /// </summary>
        private static Daldevel.RemoteDesktopManager.Business.AttachmentItem ToAttachmentItem(Daldevel.RemoteDesktopManager.RDMOProxy.RDMOAttachmentItem rdmoAttachmentItem)
        {
            if (rdmoAttachmentItem == null) { return null; }

            var item = new Daldevel.RemoteDesktopManager.Business.AttachmentItem()
            {
                ConnectionID = rdmoAttachmentItem.ConnectionID,
                CreatedBy = rdmoAttachmentItem.CreatedBy,
                CreationDateTime = rdmoAttachmentItem.CreationDateTime,
                Description = rdmoAttachmentItem.Description,
                Filename = rdmoAttachmentItem.FileName,
                ID = rdmoAttachmentItem.ID,
                IsPrivate = rdmoAttachmentItem.IsPrivate,
                Size = rdmoAttachmentItem.FileSize,
                Title = rdmoAttachmentItem.Title
            };
            return item;
        }
        /// <summary>
        /// The inverse of ToAttachmentItem with the same field pairs, so an item converted one way
        /// and back keeps every mapped field.
        /// </summary>
        private static Daldevel.RemoteDesktopManager.RDMOProxy.RDMOAttachmentItem ToRDMOAttachmentItem(AttachmentItem attachmentItem)
        {
            if (attachmentItem == null) { return null; }

            var item = new Daldevel.RemoteDesktopManager.RDMOProxy.RDMOAttachmentItem()
            {
                ConnectionID = attachmentItem.ConnectionID,
                CreatedBy = attachmentItem.CreatedBy,
                CreationDateTime = attachmentItem.CreationDateTime,
                Description = attachmentItem.Description,
                FileName = attachmentItem.Filename,
                ID = attachmentItem.ID,
                IsPrivate = attachmentItem.IsPrivate,
                FileSize = attachmentItem.Size,
                Title = attachmentItem.Title
            };
            return item;
        }
    }
}
