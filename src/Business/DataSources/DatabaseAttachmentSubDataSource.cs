/*
 * Stores attachments in an Attachment table reached through the parent database data source. Each
 * row holds the serialized item in Data, the encrypted file content in AttachmentData, and
 * separate columns that queries filter on, such as ConnectionID, IsPrivate, SecurityGroup and
 * PrivateSubType. Saving with a path inserts a new row when the ID is not yet in the table. When
 * the ID is already there, only the metadata is updated. UpdateAttachment replaces both the
 * content and the metadata, and GetDocument reads the content back and decrypts it. Every query
 * uses positional "?" placeholders, so the order of each parameter array must match the order of
 * the placeholders in its SQL.
 */
using System;
using Daldevel.RemoteDesktopManager.Managers;
using System.Data;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Forms;
using System.IO;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public class DatabaseAttachmentSubDataSource : AttachmentSubDataSource
    {
        /// <summary>
        /// Uses an as cast, so this is null when the parent is not a DatabaseConnectionDataSource,
        /// and every method below then fails on its first database call.
        /// </summary>
        protected DatabaseConnectionDataSource Database
        {
            get { return Parent as DatabaseConnectionDataSource; }
        }

        public override void DeleteAttachment(AttachmentItem attachmentItem)
        {
            if(attachmentItem == null)
            {
                return;
            }

            var parameters = new[]
                             {
                                Database.CreateParameter("@ID", Database.GetGuidValue(attachmentItem.ID))
                             };
            Database.ExecuteNonQuery("DELETE FROM Attachment WHERE ID=?", parameters);
        }

        public override void DeleteAttachments(Connection connection, object transaction)
        {
            var parameters = new[]
                             {
                                Database.CreateParameter("@ConnectionID", Database.GetGuidValue(connection.ID))
                             };
            // A transaction argument that is not an IDbTransaction becomes null through the as
            // cast, and the delete then runs without that transaction.
            Database.ExecuteNonQuery("DELETE FROM Attachment WHERE ConnectionID=?", transaction as IDbTransaction,  parameters);
        }

        public override SortableBindingList<AttachmentItem> GetAttachments(Connection connection)
        {
            // Returns null here, not the empty list the base class returns.
            if (connection == null)
            {
                return null;
            }

            IDbDataParameter[] parameters = {Database.CreateParameter("@ConnectionID", Database.GetGuidValue(connection.ID))};
            // Only non-private rows are listed. Private, embedded attachments are read through
            // GetEmbeddedAttachment instead.
            DataTable dt = Database.GetData("SELECT Data, SecurityGroup FROM Attachment WHERE ConnectionID = ? AND IsPrivate = 0", parameters);

            SortableBindingList<AttachmentItem> output = new SortableBindingList<AttachmentItem>();

            foreach (DataRow dr in dt.Rows)
            {
                var item = SerializationManager.LoadObjectFromString<AttachmentItem>(dr["Data"].ToString());

                Guid securityGroup = Guid.Empty;
                // A null, DBNull or empty SecurityGroup column leaves the group as Guid.Empty.
                if (!dr["SecurityGroup"].IsNullOrDBNullOrEmpty())
                {
                    string guidStirng = dr["SecurityGroup"].ToString();
                    securityGroup = new Guid(guidStirng);
                }
            
                // The column value replaces whatever security group was serialized inside Data, so
                // the table column is what decides the item's group.
                item.SecurityGroup = securityGroup;
                output.Add(item);
            }
            return output;
        }

        public override byte[] GetDocument(AttachmentItem attachmentItem)
        {
            if (attachmentItem == null)
            {
                return null;
            }

            IDbDataParameter[] parameters = {Database.CreateParameter("@ID", Database.GetGuidValue(attachmentItem.ID))};
            // Reads only the stored content column. Null means no row exists or the column holds
            // no value.
            var bytes = Database.ExecuteScalar<byte[]>("SELECT top 1 AttachmentData FROM Attachment WHERE ID = ?", parameters);

            if (bytes == null)
            {
                return null;
            }
            return DecryptAttachment(attachmentItem, bytes);
        }

        public override AttachmentItem GetEmbeddedAttachment(string connectionID, string privateSubType)
        {
            IDbDataParameter[] parameters = { 
                                                Database.CreateParameter("@ConnectionID", Database.GetGuidValue(connectionID)),
                                                Database.CreateParameter("@PrivateSubType", privateSubType)
                                            };
            // Picks the newest private row of the given sub type, ordered by CreationDateTime
            // descending. It returns only the deserialized metadata, not the file content.
            var data = Database.ExecuteScalar<string>("SELECT top 1 Data FROM Attachment WHERE ConnectionID=? AND IsPrivate=1 AND PrivateSubType =? ORDER BY CreationDateTime desc", parameters);
            if (string.IsNullOrEmpty(data))
            {
                return null;
            }
            return SerializationManager.LoadObjectFromString<AttachmentItem>(data);
        }

        public override void SaveAttachment(AttachmentItem attachmentItem, string attachmentPath)
        {
            if(attachmentItem == null)
            {
                return;
            }

            // New IDs get a full insert with content. An existing ID falls through to the
            // metadata-only update, and the file at attachmentPath is not read.
            if(!AttachmentExists(attachmentItem.ID))
            {
                attachmentItem.CreatedBy = SecurityManager.CurrentWindowsUserName;
                attachmentItem.CreationDateTime = DateTime.Now;
                attachmentItem.Filename = Path.GetFileName(attachmentPath);

                // A path that does not exist still inserts a row, with the encryption of an empty
                // array as its content.
                var bytes = new byte[0];

                if (File.Exists(attachmentPath))
                {
                    bytes = FileUtils.ReadAllBytes(attachmentPath);
                }

                // Size records the encrypted length, not the original file length. It is set
                // before Data is serialized so the stored metadata includes it.
                var encrypted = EncryptAttachment(attachmentItem, bytes);
                attachmentItem.Size = encrypted.Length;

                // Data is serialized only after CreatedBy, CreationDateTime, Filename and Size
                // have been set above, so the serialized item carries those values.
                var parameters = new[]
                                 {
                                     Database.CreateParameter("@ID", attachmentItem.ID),
                                     Database.CreateParameter("@ConnectionID", attachmentItem.ConnectionID),
                                     Database.CreateParameter("@Data", SerializationManager.SaveObjectToString(attachmentItem)),
                                     Database.CreateParameter("@CreationDateTime", DateTime.Now),
                                     Database.CreateParameter("@UserName", SecurityManager.CurrentWindowsUserName),
                                     Database.CreateParameter("@AttachmentData", encrypted),
                                     Database.CreateParameter("@FileSize", encrypted.Length),
                                     Database.CreateParameter("@Flags", AttachmentFlags.Encrypted),
                                     Database.CreateParameter("@GroupName", attachmentItem.GroupName),
                                     Database.CreateParameter("@SecurityGroup", attachmentItem.SecurityGroup),
                                     Database.CreateParameter("@IsPrivate", attachmentItem.IsPrivate),
                                     Database.CreateParameter("@HistoryID", DatabaseConnectionDataSource.ToDBGuid(attachmentItem.HistoryID)),
                                     Database.CreateParameter("@PrivateSubType", attachmentItem.PrivateSubType)
                                 };
                Database.ExecuteNonQuery("INSERT INTO Attachment (ID, ConnectionID, Data, CreationDateTime, UserName, AttachmentData, FileSize, Flags, GroupName, SecurityGroup, IsPrivate, HistoryID, PrivateSubType) VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?)", parameters);
            }
            else
            {
                // The item's ID already exists, so this path refreshes metadata only. Use
                // UpdateAttachment to replace the content.
                SaveAttachment(attachmentItem);
            }
        }

        public override void SaveAttachment(AttachmentItem attachmentItem)
        {
            if(attachmentItem == null)
            {
                return;
            }

            // ID comes last because it fills the WHERE placeholder after the nine SET
            // placeholders.
            var parameters = new[]
                             {
                                 Database.CreateParameter("@ConnectionID", Database.GetGuidValue(attachmentItem.ConnectionID)),
                                 Database.CreateParameter("@Data", SerializationManager.SaveObjectToString(attachmentItem)),
                                 Database.CreateParameter("@CreationDateTime", DateTime.Now),
                                 Database.CreateParameter("@UserName", SecurityManager.CurrentWindowsUserName),
                                 Database.CreateParameter("@GroupName", attachmentItem.GroupName),
                                 Database.CreateParameter("@SecurityGroup", Database.GetGuidValue(attachmentItem.SecurityGroup)),
                                 Database.CreateParameter("@IsPrivate", attachmentItem.IsPrivate),
                                 Database.CreateParameter("@HistoryID", Database.GetGuidValue(attachmentItem.HistoryID)),
                                 Database.CreateParameter("@PrivateSubType", attachmentItem.PrivateSubType),
                                 Database.CreateParameter("@ID", Database.GetGuidValue(attachmentItem.ID))
                             };
            // AttachmentData, FileSize and Flags are left untouched, so the stored content stays
            // as it was.
            Database.ExecuteNonQuery("UPDATE Attachment SET ConnectionID =?, Data =?, CreationDateTime =?, UserName =?, GroupName=?, SecurityGroup=?, IsPrivate=?, HistoryID=?, PrivateSubType=? WHERE ID=?", parameters);
        }

        public override void UpdateAttachment(AttachmentItem attachmentItem, string attachmentPath)
        {
            // There is no null or existence check here. ReadAllBytes is called on the path
            // directly, and the content is re-encrypted with the item's ID as salt.
            var encrypted = EncryptAttachment(attachmentItem, FileUtils.ReadAllBytes(attachmentPath));
            attachmentItem.Size = encrypted.Length;
            attachmentItem.Filename = Path.GetFileName(attachmentPath);

            // Thirteen parameters match the twelve SET placeholders plus the trailing WHERE ID in
            // the same order. Moving one entry shifts every value into the wrong column.
            var parameters = new[]
                             {
                                 Database.CreateParameter("@ConnectionID", Database.GetGuidValue(attachmentItem.ConnectionID)),
                                 Database.CreateParameter("@Data", SerializationManager.SaveObjectToString(attachmentItem)),
                                 Database.CreateParameter("@CreationDateTime", DateTime.Now),
                                 Database.CreateParameter("@FileSize", encrypted.Length),
                                 Database.CreateParameter("@Flags", AttachmentFlags.Encrypted),
                                 Database.CreateParameter("@UserName", SecurityManager.CurrentWindowsUserName),
                                 Database.CreateParameter("@AttachmentData", encrypted),
                                 Database.CreateParameter("@GroupName", attachmentItem.GroupName),
                                 Database.CreateParameter("@SecurityGroup", attachmentItem.SecurityGroup),
                                 Database.CreateParameter("@IsPrivate", attachmentItem.IsPrivate),
                                 Database.CreateParameter("@HistoryID", Database.GetGuidValue(attachmentItem.HistoryID)),
                                 Database.CreateParameter("@PrivateSubType", attachmentItem.PrivateSubType),
                                 Database.CreateParameter("@ID", Database.GetGuidValue(attachmentItem.ID))
                             };
            Database.ExecuteNonQuery("UPDATE Attachment SET ConnectionID =?, Data =?, CreationDateTime =?, FileSize =?, Flags =?, UserName =?, AttachmentData = ?, GroupName=?, SecurityGroup=?, IsPrivate=?, HistoryID=?, PrivateSubType=? WHERE ID=?", parameters);

        }

        protected virtual bool AttachmentExists(Guid attachmentID)
        {
            IDbDataParameter[] parameters = {Database.CreateParameter("@Id", Database.GetGuidValue(attachmentID))};
            var rowNumber = Database.ExecuteScalar("SELECT Count(*) FROM Attachment where id=?", parameters);
            // Any count above zero counts as existing, so duplicate rows with the same ID are
            // still reported as a single existing attachment.
            return rowNumber > 0;
        }

    }
}
