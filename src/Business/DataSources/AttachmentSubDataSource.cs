/*
 * Provides the fallback attachment layer for data sources that store no attachments: every support
 * flag reports false, lookups return null or an empty list, and save and delete calls do nothing.
 * Subclasses override the members they implement and reuse the protected encrypt and decrypt
 * helpers. Both helpers use the same key and a salt built from the attachment's ID, so stored
 * content can only be decrypted while the ID stays the same.
 */
using System;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Business;
using System.Security.Cryptography;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public class AttachmentSubDataSource : SubDataSource
    {
        public virtual bool IsSupported
        {
            get { return false; }
        }

        public virtual bool IsPrivateAttachmentSupported 
        {
            get { return false; }
        }

        public virtual bool IsAttachmentHistorySupported
        {
            get { return false; }
        }

        /// <summary>
        /// Returns null, unlike GetAttachments, which returns an empty list.
        /// </summary>
        public virtual SortableBindingList<AttachmentItem> GetAttachmentHistory(Connection connection, string attachmentId)
        {
            return null;
        }

        public virtual void DeleteAttachment(AttachmentItem attachmentItem)
        {
               
        }

        public virtual void DeleteAttachments(Connection connection, object transaction)
        {
            
        }

        /// <summary>
        /// Returns an empty list rather than null, so callers can enumerate the result without a
        /// null check.
        /// </summary>
        public virtual SortableBindingList<AttachmentItem> GetAttachments(Connection connection)
        {
            return new SortableBindingList<AttachmentItem>();
        }

        public virtual AttachmentItem GetEmbeddedAttachment(string connectionID, string privateSubType)
        {
            return null;
        }

        public virtual byte[] GetDocument(AttachmentItem attachmentItem)
        {
            return null;
        }

        public virtual void SaveAttachment(AttachmentItem attachmentItem)
        {
            
        }

        public virtual void SaveAttachment(AttachmentItem attachmentItem, string attachmentPath)
        {
            
        }

        public virtual void UpdateAttachment(AttachmentItem attachmentItem, string attachmentPath)
        {
            
        }

        /// <summary>
        /// Uses the same key and upper-cased ID salt as EncryptAttachment. If decryption throws a
        /// CryptographicException, the error is logged and the input bytes are returned unchanged
        /// instead of the read failing.
        /// </summary>
        protected virtual byte[] DecryptAttachment(AttachmentItem attachmentItem, byte[] bytes)
        {
            try
            {
                return SecurityManager.DecryptWithSalt(bytes, Key(), attachmentItem.ID.ToString().ToUpper());
            }
            catch (CryptographicException e)
            {
                LogManager.LogDebugError(e);
                return bytes;
            }
        }

        /// <summary>
        /// The salt is the upper-cased string form of the ID, so an item whose ID changes after
        /// saving no longer matches the salt used here.
        /// </summary>
        protected virtual byte[] EncryptAttachment(AttachmentItem attachmentItem, byte[] bytes)
        {
            return SecurityManager.EncryptWithSalt(bytes, Key(), attachmentItem.ID.ToString().ToUpper());
        }

        private static string Key()
        {
            return "{ATTACHMENT-KEY-PLACEHOLDER}";
        }
    }
}
