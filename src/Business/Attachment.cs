/*
 * Exposes one Attachment table row as typed properties. Each property reads and writes the column
 * of the same name through typed Get/Set field helpers inherited from DataRowWrapper, so values
 * live in the wrapped DataRow rather than in fields of this class.
 */
using System;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Each property is tied to its column only by the name string passed to the helpers, so those
    /// strings must match the Attachment table's column names exactly.
    /// </summary>
    public class Attachment : DataRowWrapper
    {
        public Attachment(System.Data.DataRow dataRow) : base(dataRow)
        {
        }
        
        public Attachment()
        {
        }

        public byte[] AttachmentData
        {
            get { return GetBytesField("AttachmentData"); }
            set { SetBytesField("AttachmentData", value); }
        }

        public Nullable<System.Guid> ConnectionID
        {
            get { return GetNullableGuidField("ConnectionID"); }
            set { SetNullableGuidField("ConnectionID", value); }
        }

        public DateTime CreationDate
        {
            get { return GetDateTimeField("CreationDate"); }
            set { SetDateTimeField("CreationDate", value); }
        }

        /// <summary>
        /// CreationDateTime is nullable while CreationDate is not; the two map to separate columns.
        /// </summary>
        public Nullable<DateTime> CreationDateTime
        {
            get { return GetNullableDateTimeField("CreationDateTime"); }
            set { SetNullableDateTimeField("CreationDateTime", value); }
        }

        public Guid CustomerID
        {
            get { return GetGuidField("CustomerID"); }
            set { SetGuidField("CustomerID", value); }
        }

        public string Data
        {
            get { return GetStringField("Data"); }
            set { SetStringField("Data", value); }
        }

        public Guid DataSourceID
        {
            get { return GetGuidField("DataSourceID"); }
            set { SetGuidField("DataSourceID", value); }
        }

        public string Description
        {
            get { return GetStringField("Description"); }
            set { SetStringField("Description", value); }
        }

        public int FileSize
        {
            get { return GetIntField("FileSize"); }
            set { SetIntField("FileSize", value); }
        }

        public int Flags
        {
            get { return GetIntField("Flags"); }
            set { SetIntField("Flags", value); }
        }

        public Guid ID
        {
            get { return GetGuidField("ID"); }
            set { SetGuidField("ID", value); }
        }

        public Guid TodoID
        {
            get { return GetGuidField("TodoID"); }
            set { SetGuidField("TodoID", value); }
        }

        public string Username
        {
            get { return GetStringField("Username"); }
            set { SetStringField("Username", value); }
        }
        public override string TableName
        {
            get { return "Attachment"; }
        }
        

        /// <summary>
        /// A null view yields null; otherwise the view's underlying DataRow is wrapped.
        /// </summary>
        public static Attachment FromDataRowView(System.Data.DataRowView dataRowView)
        {
	        return dataRowView == null ? null : new Attachment(dataRowView.Row);
        }
    }
}
