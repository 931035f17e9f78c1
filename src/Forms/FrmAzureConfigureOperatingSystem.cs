/*
 * Lets the user pick an Azure operating system family and a version within it. The constructor
 * loads the families for a subscription into cbOsFamily. Each family change rebuilds cbOsVersion
 * from that family's systems, with an "Automatic" entry first. Callers read the selection back
 * through the typed properties or the name/version string properties. When preselecting, set
 * OperatingSystemFamilyName before OperatingSystemVersion, because choosing a family replaces the
 * version list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Daldevel.AzureManagement;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using OperatingSystem = Daldevel.AzureManagement.OperatingSystem;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmAzureConfigureOperatingSystem : FrmBorder
    {
        public FrmAzureConfigureOperatingSystem(string subscriptionID, string thumbprint)
        {
            var service = ServiceManagementHelper.CreateServiceManagementChannel(thumbprint);

            // With no channel the form keeps an unbound family list, so the string setters below
            // do nothing and the getters have no selection to read.
            if (service == null)
            {
                UIManager.ShowWarningMessage(String.Format(MsgResources.CertificateWithThumbprintXNotFoundPleaseMakeSureTheCertificateIsInstalled, thumbprint));
                return;
            }

            OperatingSystemFamily[] operatingSystemFamilies = service.ListOperatingSystemFamilies(subscriptionID).ToArray();

            // Families are shown sorted by label. Binding a non-empty list selects its first item,
            // which fires cbOsFamily_SelectedIndexChanged and fills the version list.
            cbOsFamily.DataSource = operatingSystemFamilies.Select(f => new SimpleComboBoxValue(f.Label, f)).OrderBy(l => l.DisplayName).ToList();
        }

        public OperatingSystem OperatingSystem
        {
            get
            {
                var systemVersion = (SimpleComboBoxValue) cbOsVersion.SelectedItem;
                // A version must be selected; the cast passes null through, and reading Data from
                // it would throw.
                return systemVersion.Data as OperatingSystem;
            }
        }

        public OperatingSystemFamily OperatingSystemFamily
        {
            get
            {
                var systemFamily = (SimpleComboBoxValue) cbOsFamily.SelectedItem;
                return systemFamily.Data as OperatingSystemFamily;
            }
        }

        public string OperatingSystemFamilyName
        {
            get { return OperatingSystemFamily.Name; }
            set
            {
                // Every item is scanned and the last one whose Name matches wins. When nothing
                // matches, the current selection is kept.
                var list = cbOsFamily.DataSource as List<SimpleComboBoxValue>;
                if (list == null)
                {
                    return;
                }

                list.ForEach(i =>
                {
                    var data = i.Data as OperatingSystemFamily;

                    if (data == null)
                    {
                        return;
                    }

                    if (data.Name == value)
                    {
                        // Changing the family raises SelectedIndexChanged, which rebuilds
                        // cbOsVersion and discards any version chosen earlier.
                        cbOsFamily.SelectedItem = i;
                    }
                });
            }
        }

        public string OperatingSystemVersion { get { return OperatingSystem.Version; } set
        {
            var list = cbOsVersion.DataSource as List<SimpleComboBoxValue>;
            if (list == null)
            {
                return;
            }

            list.ForEach(i =>
            {
                var data = i.Data as OperatingSystem;

                if (data == null)
                {
                    return;
                }

                if (data.Version == value)
                {
                    cbOsVersion.SelectedItem = i;
                }
            });
        } }

        protected override string PlacementID
        {
            get { return DefaultPlacementID; }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            InitializeComponent();

            SetControlStates();
        }

        private void SetControlStates()
        {
        }


        private void cbOsFamily_SelectedIndexChanged(object sender, EventArgs e)
        {
            OperatingSystemFamily selectedOsFamily = OperatingSystemFamily;

            if (selectedOsFamily == null)
            {
                return;
            }

            // For example, labels "B" and "A" become Automatic, A, B.
            var items = selectedOsFamily.OperatingSystems.Select(f => new SimpleComboBoxValue(f.Label, f))
                .OrderBy(l => l.DisplayName).ToList();

            const string automatic = "Automatic";

            // The "*" version is what OperatingSystemVersion returns when Automatic is chosen. It
            // also lets the setter select Automatic when given "*".
            var oS = new OperatingSystem {Version = "*"};
            var automaticSimpleComboBox = new SimpleComboBoxValue(automatic, oS);
            items.Insert(0, automaticSimpleComboBox);

            cbOsVersion.DataSource = items;
        }
    }
}
