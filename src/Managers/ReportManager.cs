/*
 * Keeps a fixed list of report descriptors, built once in the static constructor, and offers
 * lookups over it by ID or by whether a report is customizable. Dialog helpers let the user pick
 * and run a report or edit an option report. GetOptionReportCSS reads the stylesheet file named by
 * a stored option report.
 */
using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Options;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using IO = System.IO;

// ReSharper disable once CheckNamespace
namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class ReportManager
    {
        static ReportManager()
        {
            reports = new List<ReportDescriptor>();
            DefineReports();
        }

        private static readonly List<ReportDescriptor> reports;

        /// <summary>
        /// Filters again on each read and returns a new array in registration order.
        /// </summary>
        public static ReportDescriptor[] CustomizableReports
        {
            get
            {
                return reports.Where(report => report.IsCustomizable).ToArray();
            }
        }

        public static ReportDescriptor[] Reports => reports.ToArray();

        /// <summary>
        /// Returns null when the dialog closes with anything but OK; otherwise returns the edited
        /// report from the form.
        /// </summary>
        public static OptionReport EditOptionReport(OptionReport report)
        {
            using (FrmOptionReportEditor form = new FrmOptionReportEditor())
            {
                form.LoadOptionReport(report);
                if(form.ShowDialog() != System.Windows.Forms.DialogResult.OK) return null;
                return form.OptionReport;
            }
        }

        /// <summary>
        /// An empty ID, or an ID with no match among the stored reports, returns an empty string.
        /// So does a CSS filename that, after variable expansion, is empty or names no existing
        /// file. Otherwise the file's full text is returned, and only the first report with the ID
        /// is used.
        /// </summary>
        public static string GetOptionReportCSS(System.Guid reportID)
        {
            if (reportID == System.Guid.Empty)
                return string.Empty;
            string filename = null;
            foreach (OptionReport item in OptionManager.Options.ReportsArray)
            {
                if (item.ReportID == reportID)
                {
                    filename = VariableManager.ExpandVariables(item.CssFilename);
                    break;
                }
            }
            if (string.IsNullOrEmpty(filename) || !IO.File.Exists(filename)) 
                return string.Empty;

            return IO.File.ReadAllText(filename);
        }

        /// <summary>
        /// Searches in registration order and returns null when no descriptor has the ID.
        /// </summary>
        public static ReportDescriptor GetReportDescriptor(System.Guid reportID)
        {
            foreach (ReportDescriptor descriptor in reports)
            {
                if (descriptor.ReportID == reportID)
                    return descriptor;
            }
            return null;
        }
        
        public static void SelectReport()
        {
            using (FrmReportList form = new FrmReportList())
            {
                // The chosen report runs only when the list dialog returns OK.
                if (form.ShowDialog(UIManager.OwnerForm) == System.Windows.Forms.DialogResult.OK)
                    form.CurrentReport.Execute();
            }
        }

        private static void DefineReports()
        {
            reports.Add(new ConnectionExpiredEntryReportDescriptor());
            reports.Add(new ConnectionExpiredWarrantyReportDescriptor());
            reports.Add(new ConnectionExpiredSoftwareRenewalReportDescriptor());
            reports.Add(new ConnectionExpiredPassportReportDescriptor());
            reports.Add(new ConnectionStatusReportDescriptor());
            reports.Add(new CredentialEntryUsageReportDescriptor());
            reports.Add(new VPNEntryUsageReportDescriptor());
            reports.Add(new ConnectionSecurityGroupReportDescriptor());
            reports.Add(new SharedConnectionLogReportDescriptor());
            reports.Add(new ConnectionReportDescriptor());
            reports.Add(new EntryInformationReportDescriptor());
            reports.Add(new HtmlExportConnectionsDescriptor());
        }
    }
}
