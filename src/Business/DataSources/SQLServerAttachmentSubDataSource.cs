/*
 * Attachment sub data source for SQL Server that reports attachments and private attachments as
 * supported. It reaches its owning SQL Server data source by casting Parent, which gives null for
 * any other parent type.
 */
using System;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public class SQLServerAttachmentSubDataSource : DatabaseAttachmentSubDataSource
    {
        public override Boolean IsPrivateAttachmentSupported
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

        protected SQLServerConnectionDataSource DataSource
        {
            get
            {
                return Parent as SQLServerConnectionDataSource;
            }
        }
    }
}
