/*
 * Adds a security-group report entry that opens a modal security-group form owned by the main
 * window instead of producing HTML. It overrides Execute, so the base Configure, GetData and
 * Generate steps are never used. It is offered only when the data source supports security groups,
 * and enabled only for administrators working online.
 */
using System;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class ConnectionSecurityGroupReportDescriptor : ReportDescriptor
    {

        public ConnectionSecurityGroupReportDescriptor()
        {
            Name = BusinessResources.SecurityGroup;
            ImageSmall = Daldevel.RemoteDesktopManager.Properties.Resources.ReportSecurityGroupSmall;
            ImageLarge = Daldevel.RemoteDesktopManager.Properties.Resources.ReportSecurityGroupLarge;
            Category = ReportCategory.Security;
        }

        public override Guid ReportID
        {
            get { return new Guid("{E3BB26AD-E70F-4696-8B9F-9CB8C7A5A7B4}"); }
        }

        public override bool IsCustomizable
        {
            get { return false; }
        }

        public override bool IsSecuritySupported
        {
            get { return true; }
        }

        public override bool IsEnabled
        {
            get
            {
                // Every condition must hold; DataSource is checked for null before its Security
                // property is read.
                return ConnectionManager.IsReady && SecurityManager.IsAdministrator && ConnectionManager.DataSource != null && ConnectionManager.DataSource.Security.IsSupported && !OfflineManager.IsOffline;
            }
        }

        public override bool IsVisible
        {
            get
            {
                return ConnectionManager.DataSource != null && ConnectionManager.DataSource.Security != null && ConnectionManager.DataSource.Security.IsSupported && ConnectionManager.DataSource.Security.IsSecurityGroupSupported;
            }
        }

        public override bool Execute()
        {
            // Without a valid enterprise registration the form is not shown and false is returned.
            if (!RegistrationManager.ValidateEnterprise()) return false;

            using (var frm = new FrmSecurityGroupReport())
                frm.ShowDialog(UIManager.OwnerForm);
            return true;
        }
    }
}
