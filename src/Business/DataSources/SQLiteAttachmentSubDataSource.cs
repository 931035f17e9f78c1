/*
 * Reads connection attachments from the SQLite database of the parent SQLiteConnectionDataSource.
 * Each Attachment row stores its metadata as serialized text in Data and its content in
 * AttachmentData. GetAttachments lists a connection's non-private metadata, GetDocument loads and
 * decrypts one attachment's bytes, and GetEmbeddedAttachment returns the newest private attachment
 * of a given subtype. Both support flags depend on the enterprise edition.
 */
namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    using System;
    using System.Data;

    using Daldevel.RemoteDesktopManager.Managers;
    using Daldevel.RemoteDesktopManager.Properties;

    public class SQLiteAttachmentSubDataSource : DatabaseAttachmentSubDataSource
    {
        #region properties

        public override bool IsPrivateAttachmentSupported
        {
            get { return RegistrationManager.IsEnterpriseEdition; }
        }

        public override bool IsSupported
        {
            get { return RegistrationManager.IsEnterpriseEdition; }
        }

        protected SQLiteConnectionDataSource DataSource
        {
            get { return Parent as SQLiteConnectionDataSource; }
        }

        #endregion properties

        #region methods

        public override SortableBindingList<AttachmentItem> GetAttachments(Connection connection)
        {
            if (connection == null)
            {
                return null;
            }

            
            // The query uses positional ? placeholders, so parameters bind in array order and
            // their names need not match the SQL.
            IDbDataParameter[] parameters = {
                                                   DataSource.CreateParameter(@"@ConnectionID", DataSource.GetGuidValue(connection.ID))
                                               };

            
            // Only non-private rows are listed; private entries are read by GetEmbeddedAttachment.
            DataTable dt = DataSource.GetData("SELECT Data FROM Attachment WHERE ConnectionID=? AND IsPrivate = 0", parameters);

            var sbl = new SortableBindingList<AttachmentItem>();

            foreach (DataRow dataRow in dt.Rows)
            {
                // Each Data cell is deserialized into an AttachmentItem; the binary AttachmentData
                // column is not read here.
                AttachmentItem item = SerializationManager.LoadObjectFromString<AttachmentItem>(dataRow[@"Data"].ToString(), false);
                sbl.Add(item);
            }

            return sbl;
        }

        public override byte[] GetDocument(AttachmentItem attachmentItem)
        {
            if (attachmentItem == null)
            {
                return null;
            }

            var parameters = new IDbDataParameter[]
                                     {
                                         DataSource.CreateParameter("@ConnectionID", Database.GetGuidValue(attachmentItem.ID))
                                     };

            // Reads the content of at most one row; no match gives null, which returns null
            // without attempting decryption.
            var data = DataSource.ExecuteScalar<byte[]>("SELECT AttachmentData FROM Attachment WHERE ID=? limit 1;", parameters);

            if (data == null)
            {
                return null;
            }

            // DecryptAttachment is inherited from the base class and is given both the item and
            // the raw bytes.
            return DecryptAttachment(attachmentItem, data);
        }

        public override AttachmentItem GetEmbeddedAttachment(string connectionID, string privateSubType)
        {
            var parameters = new IDbDataParameter[]
                                     {
                                         DataSource.CreateParameter("@ConnectionID", Database.GetGuidValue(connectionID)), 
                                         DataSource.CreateParameter("@PrivateSubType", privateSubType)
                                     };

            // Ordering by CreationDateTime descending with limit 1 returns only the newest match.
            // Example: of two matching rows, the one created later wins. The two parameters bind
            // in order to ConnectionID and PrivateSubType.
            var data = DataSource.ExecuteScalar<string>("SELECT Data FROM Attachment WHERE ConnectionID=? AND IsPrivate=1 AND PrivateSubType =? ORDER BY CreationDateTime desc limit 1;", parameters);

            // No row or empty text gives null instead of a deserialized item.
            if (String.IsNullOrEmpty(data))
            {
                return null;
            }

            return SerializationManager.LoadObjectFromString<AttachmentItem>(data, false);
        }

        #endregion methods
    }
}
