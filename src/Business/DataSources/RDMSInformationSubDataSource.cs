/*
 * Builds the information page for a server-hosted data source. It shows the name and description
 * from the proxy, the login type when login details are present, and the offline mode with its
 * file size, hint and path, all inside one table.
 */
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using System.Text;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public class RDMSInformationSubDataSource : InformationSubDataSource
    {
        /// <summary>
        /// Reports that custom roles are not supported for this kind of data source.
        /// </summary>
        protected override bool SupportCustomRoles
        {
            get { return false; }
        }

        protected override void AddDetails(StringBuilder sb, OfflineMode offlineMode, string offlineModeHint, string offlineFilePath)
        {
            var dataSource = Parent as RDMSConnectionDataSource;

            if (dataSource == null)
            {
                return;
            }

            var info = dataSource.Proxy.GetDataSourceInfo();

            DataSourceInformationManager.AddHeader(sb, UIResources.mnuMyDataSourceInfo, "HeaderTitle");
            DataSourceInformationManager.BeginTable(sb, null, "Container", "title");

            DataSourceInformationManager.AddRow(sb, UIResources.lblName, info.Name);
            DataSourceInformationManager.AddRow(sb, UIResources.lblDescription, info.Description);

            // The login type row is skipped when either the login info or its user info is null,
            // which avoids dereferencing a missing object.
            if (dataSource.LoginInfo != null && dataSource.LoginInfo.UserInfo != null)
            {
               DataSourceInformationManager.AddRow(sb, UIResources.lblLoginType, dataSource.LoginInfo.UserInfo.UserType.ToString());
            }

            DataSourceInformationManager.AddRow(sb, UIResources.lblOfflineMode, LocalizationManager.GetEnumText<OfflineMode>(offlineMode), FormatManager.FormatFileSize(OfflineManager.OfflineFileSize(Parent)), offlineModeHint, offlineFilePath);

            DataSourceInformationManager.EndTable(sb);
        }
    }
}
