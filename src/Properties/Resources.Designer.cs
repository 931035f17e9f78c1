namespace Daldevel.RemoteDesktopManager.Properties
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public partial class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((object.ReferenceEquals(resourceMan, null)))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Daldevel.RemoteDesktopManager.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        public static System.Drawing.Bitmap AddOnLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AddOnLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AddOnMissingLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AddOnMissingLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AddOnMissingSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AddOnMissingSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AddOnSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AddOnSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AlignCenterLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AlignCenterLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AlignCenterSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AlignCenterSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AlignJustifyLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AlignJustifyLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AlignJustifySmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AlignJustifySmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AlignLeftLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AlignLeftLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AlignLeftSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AlignLeftSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AlignRightLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AlignRightLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AlignRightSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AlignRightSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap Amazon
        {
            get
            {
                object obj = ResourceManager.GetObject("Amazon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Icon Application
        {
            get
            {
                object obj = ResourceManager.GetObject("Application", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        public static System.Drawing.Bitmap Application48x48
        {
            get
            {
                object obj = ResourceManager.GetObject("Application48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap ApplicationChocolatey48x48
        {
            get
            {
                object obj = ResourceManager.GetObject("ApplicationChocolatey48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap ApplicationChocolateyLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("ApplicationChocolateyLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap ApplicationChocolateySmall
        {
            get
            {
                object obj = ResourceManager.GetObject("ApplicationChocolateySmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap ApplicationCommandPromptLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("ApplicationCommandPromptLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap ApplicationCommandPromptSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("ApplicationCommandPromptSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap ApplicationControlPanelLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("ApplicationControlPanelLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap ApplicationControlPanelSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("ApplicationControlPanelSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap ApplicationCoRDLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("ApplicationCoRDLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap ApplicationCoRDSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("ApplicationCoRDSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap ApplicationDashlaneLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("ApplicationDashlaneLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap ApplicationDashlaneSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("ApplicationDashlaneSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap ApplicationLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("ApplicationLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Icon ApplicationPasswordVault
        {
            get
            {
                object obj = ResourceManager.GetObject("ApplicationPasswordVault", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        public static System.Drawing.Bitmap ApplicationPowerShellLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("ApplicationPowerShellLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap ApplicationPowerShellSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("ApplicationPowerShellSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap ApplicationRoyalTSLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("ApplicationRoyalTSLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap ApplicationRoyalTSSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("ApplicationRoyalTSSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap ApplicationSkypeLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("ApplicationSkypeLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap ApplicationSkypeSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("ApplicationSkypeSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap ApplicationSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("ApplicationSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap ApplicationVault48x48
        {
            get
            {
                object obj = ResourceManager.GetObject("ApplicationVault48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap ApplicationVaultLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("ApplicationVaultLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap ApplicationVaultSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("ApplicationVaultSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AuroraLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AuroraLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AuroraSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AuroraSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AutoInstallLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AutoInstallLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AutoUpdateLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AutoUpdateLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AvailableSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AvailableSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AwsConsoleLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AwsConsoleLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AwsConsoleSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AwsConsoleSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AwsEc2ElasticIPSLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AwsEc2ElasticIPSLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AwsEc2ElasticIPSSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AwsEc2ElasticIPSSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AwsEc2InstanceLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AwsEc2InstanceLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AwsEc2InstanceRebootLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AwsEc2InstanceRebootLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AwsEc2InstanceRebootSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AwsEc2InstanceRebootSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AwsEc2InstanceSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AwsEc2InstanceSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AwsEc2InstanceStartLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AwsEc2InstanceStartLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AwsEc2InstanceStartSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AwsEc2InstanceStartSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AwsEc2InstanceStopLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AwsEc2InstanceStopLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AwsEc2InstanceStopSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AwsEc2InstanceStopSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AwsEc2InstanceTerminateLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AwsEc2InstanceTerminateLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AwsEc2InstanceTerminateSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AwsEc2InstanceTerminateSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AwsEc2KeyPairLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AwsEc2KeyPairLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AwsEc2KeyPairSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AwsEc2KeyPairSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AwsEc2LaunchLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AwsEc2LaunchLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AwsEc2LaunchSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AwsEc2LaunchSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AwsEc2LoadBalancerLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AwsEc2LoadBalancerLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AwsEc2LoadBalancerSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AwsEc2LoadBalancerSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AwsEc2SecurityGroupLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AwsEc2SecurityGroupLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AwsEc2SecurityGroupSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AwsEc2SecurityGroupSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AwsEc2VolumeLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AwsEc2VolumeLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AwsEc2VolumeSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AwsEc2VolumeSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AwsNewConnectionLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AwsNewConnectionLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AwsNewConnectionSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AwsNewConnectionSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AwsQuickConnectLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AwsQuickConnectLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AwsQuickConnectSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AwsQuickConnectSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AwsRegionsLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AwsRegionsLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AwsRegionsSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AwsRegionsSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureAddCertificateLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureAddCertificateLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureAddCertificateSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureAddCertificateSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureBlobLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureBlobLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureBlobSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureBlobSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureCertificateLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureCertificateLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureCertificateSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureCertificateSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureCertificatesSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureCertificatesSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureContainer48x48
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureContainer48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureContainerLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureContainerLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureContainerSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureContainerSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureDeleteCertificateLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureDeleteCertificateLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureDeleteCertificateSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureDeleteCertificateSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureDeploymentConfigureLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureDeploymentConfigureLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureDeploymentConfigureOSLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureDeploymentConfigureOSLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureDeploymentConfigureOSSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureDeploymentConfigureOSSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureDeploymentConfigureRDPLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureDeploymentConfigureRDPLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureDeploymentConfigureRDPSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureDeploymentConfigureRDPSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureDeploymentConfigureSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureDeploymentConfigureSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureDeploymentDeleteLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureDeploymentDeleteLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureDeploymentDeleteSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureDeploymentDeleteSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureDeploymentNewProductionLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureDeploymentNewProductionLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureDeploymentNewProductionLargeDisable
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureDeploymentNewProductionLargeDisable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureDeploymentNewProductionSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureDeploymentNewProductionSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureDeploymentNewProductionSmallDisable
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureDeploymentNewProductionSmallDisable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureDeploymentNewStagingLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureDeploymentNewStagingLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureDeploymentNewStagingLargeDisable
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureDeploymentNewStagingLargeDisable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureDeploymentNewStagingSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureDeploymentNewStagingSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureDeploymentNewStagingSmallDisable
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureDeploymentNewStagingSmallDisable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureDeploymentRebootLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureDeploymentRebootLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureDeploymentRebootSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureDeploymentRebootSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureDeploymentReimageLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureDeploymentReimageLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureDeploymentReimageSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureDeploymentReimageSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureDeploymentSpinNumberLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureDeploymentSpinNumberLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureDeploymentStartLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureDeploymentStartLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureDeploymentStartSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureDeploymentStartSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureDeploymentStopLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureDeploymentStopLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureDeploymentStopSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureDeploymentStopSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureDeploymentSwapVIPLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureDeploymentSwapVIPLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureDeploymentSwapVIPSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureDeploymentSwapVIPSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureDeploymentUpgradeLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureDeploymentUpgradeLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureDeploymentUpgradeSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureDeploymentUpgradeSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureHostedServiceLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureHostedServiceLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureHostedServiceNewLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureHostedServiceNewLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureHostedServiceNewSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureHostedServiceNewSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureHostedServiceSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureHostedServiceSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureInstanceRoleLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureInstanceRoleLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureInstanceRoleSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureInstanceRoleSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureQueueExplorerLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureQueueExplorerLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureQueueSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureQueueSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureRoleSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureRoleSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureStorageExplorerLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureStorageExplorerLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureStorageExplorerSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureStorageExplorerSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureSubscriptionLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureSubscriptionLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureSubscriptionSmall
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureSubscriptionSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureTableAddLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureTableAddLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureTableCopyLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureTableCopyLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureTableDeleteLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureTableDeleteLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap AzureTableRenameLarge
        {
            get
            {
                object obj = ResourceManager.GetObject("AzureTableRenameLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
