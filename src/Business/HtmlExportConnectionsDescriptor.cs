/*
 * Registers an HTML export entry in the Export category with its own stylesheet, vault support and
 * a fixed report ID. It adds no data or generation logic of its own.
 */
using System;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using BusinessResources = Daldevel.RemoteDesktopManager.Properties.BusinessResources;
using Resources = Daldevel.RemoteDesktopManager.Properties.Resources;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class HtmlExportConnectionsDescriptor : ReportDescriptor
    {
        public HtmlExportConnectionsDescriptor()
        {
            Name = BusinessResources.DataEntryExportHtml;
            ImageSmall = Resources.RibbonSessionSmall;
            ImageLarge = Resources.RibbonSessionLarge;
            Category = ReportCategory.Export;
        }

        public override string CssName
        {
            // Unlike the other reports, this returns a full namespaced resource path as the
            // stylesheet name.
            get { return "Daldevel.RemoteDesktopManager.Resources.ExportHtmlStyle.css"; }
        }

        public override bool IsVaultSupported
        {
            get { return true; }
        }

        public override Guid ReportID
        {
            get { return new Guid("{66079BB7-D174-4E0A-895B-CC9025F52975}"); }
        }
    }
}
