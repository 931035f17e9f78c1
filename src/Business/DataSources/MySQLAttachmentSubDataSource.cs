/*
 * Reads attachments from a MySQL connection data source. GetDocument fetches an attachment's
 * stored bytes by its ID and hands them to the base decryption. GetEmbeddedAttachment loads the
 * newest private attachment of a given subtype for a connection and deserializes it from its Data
 * column. HttpBrowserLinkerInfo is a plain holder of three settable values.
 */
using System.Data;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public class HttpBrowserLinkerInfo
    {
        public string AesKey { get; set; }
        public System.Guid Id { get; set; }
        public string Realm { get; set; }
    }

    public class MySQLAttachmentSubDataSource : DatabaseAttachmentSubDataSource
    {
        public override bool IsPrivateAttachmentSupported
        {
            get
            {
                return true;
            }
        }

        public override bool IsSupported
        {
            get
            {
                return true; 
            }
        }
        protected MySQLConnectionDataSource DataSource
        {
            get
            {
                // The as cast yields null when the parent is any other data source type.
                return this.Parent as MySQLConnectionDataSource;
            }
        }

        public override byte[] GetDocument(AttachmentItem attachmentItem)
        {
            if (attachmentItem == null)
                return null;

            // The attachment's ID fills the query's only placeholder.
            IDbDataParameter[] parameters = new IDbDataParameter[]
            {
                DataSource.CreateParameter("@ConnectionID", attachmentItem.ID),
            };

            // limit 1 keeps at most one row; when nothing matches, null is returned before
            // decryption is attempted.
            byte[] outValue = DataSource.ExecuteScalar<byte[]>("SELECT AttachmentData FROM Attachment WHERE ID=? limit 1;", parameters);
            if (outValue == null)
                return null;

            return DecryptAttachment(attachmentItem, outValue);
        }

        public override AttachmentItem GetEmbeddedAttachment(string connectionID, string privateSubType)
        {
            IDbDataParameter[] parameters = new IDbDataParameter[]
            {
                DataSource.CreateParameter("@ConnectionID", connectionID),
                DataSource.CreateParameter("@PrivateSubType", privateSubType),
            };

            // Descending CreationDateTime with limit 1 picks the most recently created match, so
            // when several private attachments share a subtype only the newest is returned.
            string outValue = DataSource.ExecuteScalar<string>("SELECT Data FROM Attachment WHERE ConnectionID=? AND IsPrivate=1 AND PrivateSubType =? ORDER BY CreationDateTime desc limit 1;", parameters);
            if (string.IsNullOrEmpty(outValue))
                return null;

            return SerializationManager.LoadObjectFromString<AttachmentItem>(outValue, false);
        }
    }
}
