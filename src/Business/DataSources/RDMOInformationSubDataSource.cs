/*
 * Builds the information page for an online data source by writing header, table and row markup
 * into a StringBuilder through DataSourceInformationManager. It first fetches general and detail
 * information from the parent's proxy. It then writes rows for identity, offline mode and
 * permissions, bar-chart rows for session, user and attachment usage, and subscription and license
 * rows.
 */
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.RDMOProxy;
using System.Text;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public class RDMOInformationSubDataSource : InformationSubDataSource
    {
        /// <summary>
        /// Builds the caption shown beside a usage bar. For example, value 512 and maxValue 2048
        /// with PercentageAndBytes gives "25% used (" followed by both sizes formatted by
        /// StringUtils and ")". With None, 3 and 10 give "3 / 10".
        /// </summary>
        protected static string GetProgressDisplayText(int value, int maxValue, DataSourceInfoUnitDisplayType unitDisplayType)
        {
            string displayText = string.Empty;

            if (unitDisplayType == DataSourceInfoUnitDisplayType.Percentage || unitDisplayType == DataSourceInfoUnitDisplayType.PercentageAndBytes)
            {
                // A non-positive maximum would divide by zero, so the percentage is shown as 0.
                // The decimal division keeps fractions, and the format rounds to two places, for
                // example 1 of 3 gives "33.33% used".
                if (maxValue <= 0)
                    displayText = string.Format("{0:0.##}% used ", 0);
                else
                    displayText = string.Format("{0:0.##}% used", ((decimal)value / maxValue) * 100);

                if (unitDisplayType == DataSourceInfoUnitDisplayType.PercentageAndBytes)
                {
                    displayText += " (";
                }
            }

            if (unitDisplayType == DataSourceInfoUnitDisplayType.Bytes || unitDisplayType == DataSourceInfoUnitDisplayType.PercentageAndBytes)
            {
                // Zero or a negative value prints a plain "0" instead of being formatted as a
                // size.
                displayText += string.Format("{0} / {1}", ((value > 0) ? StringUtils.FormatKiloByteToString(value) : "0"), StringUtils.FormatKiloByteToString((long)maxValue));

                if (unitDisplayType == DataSourceInfoUnitDisplayType.PercentageAndBytes)
                {
                    displayText += ")";
                }
            }

            // None and Unlimited replace the text outright rather than appending to it.
            if (unitDisplayType == DataSourceInfoUnitDisplayType.None)
            {
                displayText = string.Format("{0} / {1}",value, maxValue);
            }

            if (unitDisplayType == DataSourceInfoUnitDisplayType.Unlimited)
            {
                displayText = string.Format("{0} / Unlimited", value);
            }

            return displayText;
        }

        /// <summary>
        /// Writes nothing unless the parent is an RDMO data source. BeginTable and EndTable wrap
        /// all the rows, so a row added after EndTable would fall outside the table.
        /// </summary>
        protected override void AddDetails(System.Text.StringBuilder sb, OfflineMode offlineMode, string offlineModeHint, string offlineFilePath)
        {
            var dataSource = Parent as RDMOConnectionDataSource;

            if(dataSource == null)
            {
                return;
            }

            var info = dataSource.Proxy.GetDataSourceInfoSafe();
            var detailInfo = dataSource.Proxy.GetDataSourceDetailInfoSafe();

            DataSourceInformationManager.AddHeader(sb, UIResources.mnuMyDataSourceInfo, "HeaderTitle");
            DataSourceInformationManager.BeginTable(sb, null, "Container", "title");
            DataSourceInformationManager.AddRow(sb, UIResources.lblName, info.Name);
            DataSourceInformationManager.AddRow(sb, UIResources.lblDescription, info.Description);
            DataSourceInformationManager.AddRow(sb, UIResources.lblOfflineMode, LocalizationManager.GetEnumText<OfflineMode>(offlineMode), FormatManager.FormatFileSize(OfflineManager.OfflineFileSize(Parent)),  offlineModeHint, offlineFilePath);
            // AddRow with no label or value is used as a spacer between the groups of rows.
            DataSourceInformationManager.AddRow(sb);
            DataSourceInformationManager.AddRow(sb, UIResources.lblIsEnabled, info.IsEnabled);
            DataSourceInformationManager.AddRow(sb, UIResources.lblIsOwner, detailInfo.IsOwner);
            DataSourceInformationManager.AddRow(sb, UIResources.lblIsAdministrator, detailInfo.IsAdministrator);
            DataSourceInformationManager.AddRow(sb, UIResources.lblAllowSharing, info.AllowSharing);
            DataSourceInformationManager.AddRow(sb, UIResources.lblAllowAttachments, info.AllowAttachments);
            DataSourceInformationManager.AddRow(sb, UIResources.lblAllowConnectionsLogs, info.AllowConnectionLogs);
            DataSourceInformationManager.AddRow(sb);

            // Sessions and users show plain counts, while attachment storage shows a percentage
            // together with sizes.
            AddBarChartRow(sb, info.ConnectionCount, info.MaxConnectionCount, DataSourceInfoUnitDisplayType.None, UIResources.lblSessions);
            AddBarChartRow(sb, info.UserCount, info.MaxUserCount,             DataSourceInfoUnitDisplayType.None, UIResources.lblUsers);
            AddBarChartRow(sb, info.AttachmentSize, info.MaxAttachmentSize, DataSourceInfoUnitDisplayType.PercentageAndBytes, UIResources.lblAttachmentsSize);

            DataSourceInformationManager.AddRow(sb);
            DataSourceInformationManager.AddRow(sb, UIResources.lblSubscription, GetSubscriptionDescription(info.SubscriptionType, info.IsTrial));
            DataSourceInformationManager.AddRow(sb, UIResources.lblSerial, info.License);

            // Without an expiration, the row is still written with empty text so the layout keeps
            // the same rows.
            if (info.LicenseExpiration.HasValue)
            {
                DataSourceInformationManager.AddRow(sb, UIResources.lblExpiration, info.LicenseExpiration.Value.ToString(UIManager.GetDateFormat(false)));
            }
            else
            {
                DataSourceInformationManager.AddRow(sb, UIResources.lblExpiration, string.Empty);
            }

            DataSourceInformationManager.AddRow(sb, UIResources.lblDataSourceID, info.ID.ToString());

            DataSourceInformationManager.EndTable(sb);
        }

        private void AddBarChartRow(StringBuilder sb, int value, int maxValue, DataSourceInfoUnitDisplayType displayType, string label)
        {
            // Converts to double before dividing, so 512 of 2048 gives 25. A maxValue of 0 yields
            // infinity or NaN instead of an exception.
            double percentValue = ((double)value) * 100 / ((double)maxValue);
            var textSessionRowValue = GetProgressDisplayText(value, maxValue, displayType);
            DataSourceInformationManager.AddRowBarChart(sb, label, percentValue, textSessionRowValue);
        }

        private static string GetSubscriptionDescription(SubscriptionProductType subscriptionType, bool isTrial)
        {
            string trialText = string.Empty;

            if (isTrial)
            {
                trialText = string.Format(" ({0})", UIResources.lblTrial);
            }

            // Only the paid tiers get the trial suffix. Any other subscription type falls to the
            // free label and ignores isTrial.
            switch (subscriptionType)
            {
                case SubscriptionProductType.Basic:
                    return UIResources.lblBasicSubscription + trialText;
                case SubscriptionProductType.Pro:
                    return UIResources.lblProfessionalSubscription + trialText;
                case SubscriptionProductType.Enterprise:
                    return UIResources.lblEnterpriseSubscription + trialText;
                default:
                    return UIResources.lblFreeSubscription;
            }
        }
    }
}
