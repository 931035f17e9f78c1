/*
 * Produces an HTML usage-log report for administrators from the data source's shared log. GetData
 * shows a filter dialog, prefilled with the last filter used, and fetches the matching log table.
 * It drops rows for connections the user cannot reach, adds custom fields, and commits the
 * deletions. Generate writes one table row per remaining log entry, formatting every cell through
 * LogManager with the filter's DateKind. The report is shown only when the data source supports
 * security groups, and is enabled only for an online administrator.
 */
using System;
using System.Data;
using System.Text;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using BusinessResources = Daldevel.RemoteDesktopManager.Properties.BusinessResources;
using Resources = Daldevel.RemoteDesktopManager.Properties.Resources;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class SharedConnectionLogReportDescriptor : ReportDescriptor
    {
        /// <summary>
        /// Holds the filter from the last confirmed dialog. It seeds the next dialog, and Generate
        /// relies on it for DateKind; data is non-null only after GetData has assigned it.
        /// </summary>
        private DataSources.LogFilter logFilter;

        public SharedConnectionLogReportDescriptor()
        {
            Name = BusinessResources.UsageLog;
            ImageSmall = Resources.ReportSharedConnectionLogSmall;
            ImageLarge = Resources.ReportSharedConnectionLogLarge;
            Category = ReportCategory.Logs;
        }

        public override string CssName
        {
            get { return "ReportAutoWrapCss"; }
        }

        public override bool IsEnabled
        {
            // All five conditions must hold; a missing data source or offline mode disables the
            // report even for an administrator.
            get { return ConnectionManager.IsReady && SecurityManager.IsAdministrator && ConnectionManager.DataSource != null && ConnectionManager.DataSource.Security.IsSupported && !OfflineManager.IsOffline; }
        }

        public override bool IsSecuritySupported
        {
            get { return true; }
        }

        public override bool IsVaultSupported
        {
            // This report is not offered for vaults.
            get { return false; }
        }

        public override bool IsVisible
        {
            // Visibility depends only on the data source's security capabilities, not on the
            // user's role; each null check guards the member access after it.
            get { return ConnectionManager.DataSource != null && ConnectionManager.DataSource.Security != null && ConnectionManager.DataSource.Security.IsSupported && ConnectionManager.DataSource.Security.IsSecurityGroupSupported; }
        }

        public override Guid ReportID
        {
            get { return new Guid("{4CBD2641-EDFE-4D19-BD64-236FE246FDB4}"); }
        }

        protected override ReportResult Generate(object data, ReportParameterInfo parameter)
        {
            if (data == null)
            {
                return new ReportResult(this, null, parameter);
            }

            // The table comes from GetData after access filtering and AcceptChanges, so it holds
            // only rows the user may see.
            DataTable logsMatch = (DataTable)data;

            StringBuilder html = new StringBuilder();
            HtmlHeader(html, Title, CssName, ReportID);
            HtmlH1(html, Title, "Header" + ApplicationManager.Descriptor.ApplicationTag);

            HtmlTableStart(html);
            HtmlTableHeader(html,
                new[]
                {
                    UIResources.colGroup,
                    UIResources.colConnection,
                    UIResources.colMessage,
                    UIResources.colOnOpenComment,
                    UIResources.colOnCloseComment,
                    UIResources.colLogDate,
                    UIResources.colEndDate,
                    UIResources.colActiveTime,
                    UIResources.colDuration,
                    UIResources.colUserName,
                    UIResources.colDatabaseUsername,
                    UIResources.colMachine,
                    UIResources.colConnectionType
                },
                "HeaderRow"
                );

            
            // Each log row becomes one table row of thirteen cells. The property keys here are
            // listed in the same order as the header labels above, so reordering one list requires
            // reordering the other.
            foreach (DataRow row in logsMatch.Rows)
            {
                HtmlTableRowStart(html);
                HtmlTableColumn(html, LogManager.GetLogPropertyToString(row, "GroupName", logFilter.DateKind));
                HtmlTableColumn(html, LogManager.GetLogPropertyToString(row, "ConnectionName", logFilter.DateKind));
                HtmlTableColumn(html, LogManager.GetLogPropertyToString(row, "Message", logFilter.DateKind));
                HtmlTableColumn(html, LogManager.GetLogPropertyToString(row, "Prompt", logFilter.DateKind));
                HtmlTableColumn(html, LogManager.GetLogPropertyToString(row, "ClosePrompt", logFilter.DateKind));
                HtmlTableColumn(html, LogManager.GetLogPropertyToString(row, "StartDateTime", logFilter.DateKind));
                HtmlTableColumn(html, LogManager.GetLogPropertyToString(row, "EndDateTime", logFilter.DateKind));
                HtmlTableColumn(html, LogManager.GetLogPropertyToString(row, "ActiveTime", logFilter.DateKind));
                HtmlTableColumn(html, LogManager.GetLogPropertyToString(row, "Duration", logFilter.DateKind));
                HtmlTableColumn(html, LogManager.GetLogPropertyToString(row, "UserName", logFilter.DateKind));
                HtmlTableColumn(html, LogManager.GetLogPropertyToString(row, "LoggedUserName", logFilter.DateKind));
                HtmlTableColumn(html, LogManager.GetLogPropertyToString(row, "MachineName", logFilter.DateKind));
                HtmlTableColumn(html, LogManager.GetLogPropertyToString(row, "ConnectionTypeName", logFilter.DateKind));
                HtmlTableRowEnd(html);
            }

            HtmlTableEnd(html);
            HtmlFooter(html);
            return new ReportResult(this, html.ToString(), parameter);
        }

        protected override object GetData(ReportParameterInfo parameter)
        {
            using (var form = new FrmSharedConnectionLogReportOptions())
            {
                // Reusing the previous filter lets a repeated run open with the last criteria
                // instead of defaults.
                if (logFilter != null)
                {
                    form.FilterOptions = logFilter;    
                }

                if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return null;
                }

                // The filter is saved only after OK, so a cancelled dialog keeps the earlier one.
                logFilter = form.FilterOptions;
            }

            try
            {
                using (new DebugStopwatch("Global.GetLog"))
                {
                    var logsMatch = ConnectionManager.DataSource.Log.GetLog(logFilter);

                    // Iterates from the last row down, so deleting a row never shifts the index of
                    // a row still to be checked.
                    for (var i = logsMatch.Rows.Count - 1; i > -1; i--)
                    {
                        if (!HasAccess(logsMatch.Rows[i]))
                        {
                            logsMatch.Rows[i].Delete();
                        }
                    }

                    LogManager.ApplyLogsCustomFields(logsMatch);
                    // AcceptChanges removes the rows marked deleted from Rows. Without it,
                    // Generate would visit deleted rows, and reading their values throws.
                    logsMatch.AcceptChanges();
                    return logsMatch;
                }
            }
            catch (Exception ex)
            {
                // Any failure while fetching or filtering is logged and falls through to a null
                // return, which Generate turns into an empty result.
                LogManager.LogSilentError(ex, true);
            }

            return null;
        }

        private bool HasAccess(DataRow dataRow)
        {
            // Administrators see every log row without a lookup.
            if (SecurityManager.IsAdministrator)
            {
                return true;
            }

            var id = dataRow["ConnectionID"].ToString();
            // Rows without a connection ID cannot be matched to a connection and are hidden from
            // non-administrators.
            if (string.IsNullOrEmpty(id))
            {
                return false;
            }

            // Access is granted only when ConnectionManager can find a connection with this ID.
            return ConnectionManager.FindConnection(id) != null;
        }
    }
}
