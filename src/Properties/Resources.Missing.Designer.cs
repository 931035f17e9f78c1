namespace Daldevel.RemoteDesktopManager.Properties {
    /// <summary>
    ///   The images and texts that the code reads and that the other pieces do not declare.
    /// </summary>
    public partial class Resources {

        public static System.Drawing.Bitmap AnalyzePasswordLarge {
            get {
                object obj = ResourceManager.GetObject("AnalyzePasswordLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap AzureTableStorageLarge {
            get {
                object obj = ResourceManager.GetObject("AzureTableStorageLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Blank {
            get {
                object obj = ResourceManager.GetObject("Blank", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap BlogLarge {
            get {
                object obj = ResourceManager.GetObject("BlogLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap BlogSmall {
            get {
                object obj = ResourceManager.GetObject("BlogSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string CancelAction {
            get {
                return ResourceManager.GetString("CancelAction", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap CertificateGeneratorLarge {
            get {
                object obj = ResourceManager.GetObject("CertificateGeneratorLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CiscoLarge {
            get {
                object obj = ResourceManager.GetObject("CiscoLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CiscoSmall {
            get {
                object obj = ResourceManager.GetObject("CiscoSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ConsoleLarge {
            get {
                object obj = ResourceManager.GetObject("ConsoleLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ConsoleNoCredentialLarge {
            get {
                object obj = ResourceManager.GetObject("ConsoleNoCredentialLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ConsoleNoCredentialSmall {
            get {
                object obj = ResourceManager.GetObject("ConsoleNoCredentialSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ConsoleSmall {
            get {
                object obj = ResourceManager.GetObject("ConsoleSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ContactDefaultLarge {
            get {
                object obj = ResourceManager.GetObject("ContactDefaultLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ContactDefaultSmall {
            get {
                object obj = ResourceManager.GetObject("ContactDefaultSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CredentialDefaultLarge {
            get {
                object obj = ResourceManager.GetObject("CredentialDefaultLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CredentialDefaultSmall {
            get {
                object obj = ResourceManager.GetObject("CredentialDefaultSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CredentialKeepassLarge {
            get {
                object obj = ResourceManager.GetObject("CredentialKeepassLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CredentialKeepassSmall {
            get {
                object obj = ResourceManager.GetObject("CredentialKeepassSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CredentialLastPassLarge {
            get {
                object obj = ResourceManager.GetObject("CredentialLastPassLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CredentialLastPassSmall {
            get {
                object obj = ResourceManager.GetObject("CredentialLastPassSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CredentialOnePasswordLarge {
            get {
                object obj = ResourceManager.GetObject("CredentialOnePasswordLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CredentialOnePasswordSmall {
            get {
                object obj = ResourceManager.GetObject("CredentialOnePasswordSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CredentialPasswordSafeLarge {
            get {
                object obj = ResourceManager.GetObject("CredentialPasswordSafeLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CredentialPleasantPasswordServerLarge {
            get {
                object obj = ResourceManager.GetObject("CredentialPleasantPasswordServerLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CredentialPleasantPasswordServerSmall {
            get {
                object obj = ResourceManager.GetObject("CredentialPleasantPasswordServerSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CredentialPMProLarge {
            get {
                object obj = ResourceManager.GetObject("CredentialPMProLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CredentialPMProSmall {
            get {
                object obj = ResourceManager.GetObject("CredentialPMProSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CredentialPrivateKeyLarge {
            get {
                object obj = ResourceManager.GetObject("CredentialPrivateKeyLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CredentialSecretServerLarge {
            get {
                object obj = ResourceManager.GetObject("CredentialSecretServerLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CredentialSecretServerSmall {
            get {
                object obj = ResourceManager.GetObject("CredentialSecretServerSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CustomInstallerCreatedSmall {
            get {
                object obj = ResourceManager.GetObject("CustomInstallerCreatedSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CustomInstallerFailSmall {
            get {
                object obj = ResourceManager.GetObject("CustomInstallerFailSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CustomInstallerInProgressSmall {
            get {
                object obj = ResourceManager.GetObject("CustomInstallerInProgressSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CustomInstallerLarge {
            get {
                object obj = ResourceManager.GetObject("CustomInstallerLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CustomInstallerManagerLarge {
            get {
                object obj = ResourceManager.GetObject("CustomInstallerManagerLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CustomInstallerManagerSmall {
            get {
                object obj = ResourceManager.GetObject("CustomInstallerManagerSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CustomInstallerPackagerLarge {
            get {
                object obj = ResourceManager.GetObject("CustomInstallerPackagerLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CustomInstallerPackagerSmall {
            get {
                object obj = ResourceManager.GetObject("CustomInstallerPackagerSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CustomInstallerSuccessSmall {
            get {
                object obj = ResourceManager.GetObject("CustomInstallerSuccessSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CustomInstallerViewSubscriptionLarge {
            get {
                object obj = ResourceManager.GetObject("CustomInstallerViewSubscriptionLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CustomInstallerViewSubscriptionSmall {
            get {
                object obj = ResourceManager.GetObject("CustomInstallerViewSubscriptionSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DamewareLarge {
            get {
                object obj = ResourceManager.GetObject("DamewareLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DamewareSmall {
            get {
                object obj = ResourceManager.GetObject("DamewareSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardAccessLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardAccessLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardAddOnManagerLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardAddOnManagerLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardAttachmentLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardAttachmentLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardBackupLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardBackupLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardBackupSmall {
            get {
                object obj = ResourceManager.GetObject("DashboardBackupSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardChangeHistoryLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardChangeHistoryLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardCompareLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardCompareLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardComputerManagementLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardComputerManagementLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardConnectConsoleLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardConnectConsoleLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardConnectCredentialsLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardConnectCredentialsLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardConnectCustomLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardConnectCustomLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardConnectEmbeddedLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardConnectEmbeddedLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardConnectExternalLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardConnectExternalLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardConnectFullscreenLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardConnectFullscreenLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardConnectLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardConnectLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardConnectPromptCredentialsLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardConnectPromptCredentialsLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardConnectShareLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardConnectShareLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardConnectTemplateLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardConnectTemplateLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardContactLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardContactLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardCopyConnectionStringLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardCopyConnectionStringLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardCopyConnectionStringSmall {
            get {
                object obj = ResourceManager.GetObject("DashboardCopyConnectionStringSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardCopyDomainLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardCopyDomainLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardCopyPasswordLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardCopyPasswordLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardCopySerialLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardCopySerialLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardCopyUserNameLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardCopyUserNameLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardCredentialsLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardCredentialsLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardDataEntryLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardDataEntryLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardDataSourceSettingsLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardDataSourceSettingsLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardDataSourceSettingsSmall {
            get {
                object obj = ResourceManager.GetObject("DashboardDataSourceSettingsSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardDataSourcesLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardDataSourcesLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardDataSourcesSmall {
            get {
                object obj = ResourceManager.GetObject("DashboardDataSourcesSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardDiagnosticLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardDiagnosticLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardDisconnectLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardDisconnectLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardDocumentLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardDocumentLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardEditBatchLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardEditBatchLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardEditLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardEditLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardEntryHistoryLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardEntryHistoryLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardEventViewerLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardEventViewerLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardExecuteMacroLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardExecuteMacroLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardExitLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardExitLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardExitSmall {
            get {
                object obj = ResourceManager.GetObject("DashboardExitSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardExportHtmlLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardExportHtmlLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardExportLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardExportLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardExportSmall {
            get {
                object obj = ResourceManager.GetObject("DashboardExportSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardFocusLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardFocusLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardFtpLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardFtpLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardGatewayLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardGatewayLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardGoOfflineLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardGoOfflineLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardGoOfflineSmall {
            get {
                object obj = ResourceManager.GetObject("DashboardGoOfflineSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardGoOnlineLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardGoOnlineLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardGoOnlineSmall {
            get {
                object obj = ResourceManager.GetObject("DashboardGoOnlineSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardGroupLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardGroupLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardHomeLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardHomeLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardHomeManagementLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardHomeManagementLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardImportLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardImportLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardImportSmall {
            get {
                object obj = ResourceManager.GetObject("DashboardImportSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardInventoryReportLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardInventoryReportLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardLocalSpecificLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardLocalSpecificLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardLockLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardLockLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardLockSmall {
            get {
                object obj = ResourceManager.GetObject("DashboardLockSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardLogLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardLogLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardMacroManagerLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardMacroManagerLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardMailLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardMailLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardMapLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardMapLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardMyAccountInfoLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardMyAccountInfoLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardMyAccountInfoSmall {
            get {
                object obj = ResourceManager.GetObject("DashboardMyAccountInfoSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardMyDataSourceInfoLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardMyDataSourceInfoLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardMyDataSourceInfoSmall {
            get {
                object obj = ResourceManager.GetObject("DashboardMyDataSourceInfoSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardMySQLLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardMySQLLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardNavigationLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardNavigationLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardNetStatLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardNetStatLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardNewLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardNewLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardNoteLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardNoteLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardOpenHostLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardOpenHostLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardOpenHostSmall {
            get {
                object obj = ResourceManager.GetObject("DashboardOpenHostSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardOpenWebLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardOpenWebLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardOptionsLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardOptionsLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardOptionsSmall {
            get {
                object obj = ResourceManager.GetObject("DashboardOptionsSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardPasswordAnalyserLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardPasswordAnalyserLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardPasswordGeneratorLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardPasswordGeneratorLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardPingContinuouslyLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardPingContinuouslyLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardPingLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardPingLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardPlayListLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardPlayListLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardPMProLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardPMProLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardPortScanLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardPortScanLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardProfilerLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardProfilerLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardQuickConnectLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardQuickConnectLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardRDMOLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardRDMOLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardRDMOSmall {
            get {
                object obj = ResourceManager.GetObject("DashboardRDMOSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardRDMSLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardRDMSLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardRDPLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardRDPLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardRefreshLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardRefreshLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardRefreshSmall {
            get {
                object obj = ResourceManager.GetObject("DashboardRefreshSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardRegisterVersionLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardRegisterVersionLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardResetPasswordLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardResetPasswordLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardResetPasswordSmall {
            get {
                object obj = ResourceManager.GetObject("DashboardResetPasswordSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardRolesLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardRolesLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardRolesSmall {
            get {
                object obj = ResourceManager.GetObject("DashboardRolesSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardSaveAsLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardSaveAsLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardSearchLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardSearchLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardSearchSmall {
            get {
                object obj = ResourceManager.GetObject("DashboardSearchSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardSecurityGroupsLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardSecurityGroupsLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardSecurityGroupsSmall {
            get {
                object obj = ResourceManager.GetObject("DashboardSecurityGroupsSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DashboardSecurityLarge {
            get {
                object obj = ResourceManager.GetObject("DashboardSecurityLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string DeleteAction {
            get {
                return ResourceManager.GetString("DeleteAction", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap DragSmall {
            get {
                object obj = ResourceManager.GetObject("DragSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string EditAction {
            get {
                return ResourceManager.GetString("EditAction", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap EditSmall {
            get {
                object obj = ResourceManager.GetObject("EditSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap EmbeddedLarge {
            get {
                object obj = ResourceManager.GetObject("EmbeddedLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap EmbeddedSmall {
            get {
                object obj = ResourceManager.GetObject("EmbeddedSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ErrorLarge {
            get {
                object obj = ResourceManager.GetObject("ErrorLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ErrorSmall {
            get {
                object obj = ResourceManager.GetObject("ErrorSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ExternalLarge {
            get {
                object obj = ResourceManager.GetObject("ExternalLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ExternalSmall {
            get {
                object obj = ResourceManager.GetObject("ExternalSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap FacebookLarge {
            get {
                object obj = ResourceManager.GetObject("FacebookLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap FacebookSmall {
            get {
                object obj = ResourceManager.GetObject("FacebookSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap FailSmall {
            get {
                object obj = ResourceManager.GetObject("FailSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap FavoriteBothOverlaySmall {
            get {
                object obj = ResourceManager.GetObject("FavoriteBothOverlaySmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap FavoriteLocalOverlaySmall {
            get {
                object obj = ResourceManager.GetObject("FavoriteLocalOverlaySmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap FavoriteOverlaySmall {
            get {
                object obj = ResourceManager.GetObject("FavoriteOverlaySmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap FavoritesLarge {
            get {
                object obj = ResourceManager.GetObject("FavoritesLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap FavoritesLocalLarge {
            get {
                object obj = ResourceManager.GetObject("FavoritesLocalLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap FavoritesLocalSmall {
            get {
                object obj = ResourceManager.GetObject("FavoritesLocalSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap FavoritesSmall {
            get {
                object obj = ResourceManager.GetObject("FavoritesSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap FirefoxLarge {
            get {
                object obj = ResourceManager.GetObject("FirefoxLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap FirefoxSmall {
            get {
                object obj = ResourceManager.GetObject("FirefoxSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap FolderBlueSmall {
            get {
                object obj = ResourceManager.GetObject("FolderBlueSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string FrmAzureRemoteDesktopSettings_Title {
            get {
                return ResourceManager.GetString("FrmAzureRemoteDesktopSettings_Title", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap FullscreenLarge {
            get {
                object obj = ResourceManager.GetObject("FullscreenLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap FullscreenSmall {
            get {
                object obj = ResourceManager.GetObject("FullscreenSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap GoogleAuthenticatorLarge {
            get {
                object obj = ResourceManager.GetObject("GoogleAuthenticatorLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap GoogleChromeLarge {
            get {
                object obj = ResourceManager.GetObject("GoogleChromeLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap GoogleChromeSmall {
            get {
                object obj = ResourceManager.GetObject("GoogleChromeSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap GoogleMapsSmall {
            get {
                object obj = ResourceManager.GetObject("GoogleMapsSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap GooglePlusLarge {
            get {
                object obj = ResourceManager.GetObject("GooglePlusLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap GooglePlusSmall {
            get {
                object obj = ResourceManager.GetObject("GooglePlusSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap GroupFolderLarge {
            get {
                object obj = ResourceManager.GetObject("GroupFolderLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap GroupFolderSmall {
            get {
                object obj = ResourceManager.GetObject("GroupFolderSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap GroupLarge {
            get {
                object obj = ResourceManager.GetObject("GroupLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap GroupRootLarge {
            get {
                object obj = ResourceManager.GetObject("GroupRootLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap GroupRootSmall {
            get {
                object obj = ResourceManager.GetObject("GroupRootSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap GroupSmall {
            get {
                object obj = ResourceManager.GetObject("GroupSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Header {
            get {
                object obj = ResourceManager.GetObject("Header", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap HelpLarge {
            get {
                object obj = ResourceManager.GetObject("HelpLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap HelpSmall {
            get {
                object obj = ResourceManager.GetObject("HelpSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap HostAvailableSmall {
            get {
                object obj = ResourceManager.GetObject("HostAvailableSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap IELarge {
            get {
                object obj = ResourceManager.GetObject("IELarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap IESmall {
            get {
                object obj = ResourceManager.GetObject("IESmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Indicator {
            get {
                object obj = ResourceManager.GetObject("Indicator", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap InformationLarge {
            get {
                object obj = ResourceManager.GetObject("InformationLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap InformationSmall {
            get {
                object obj = ResourceManager.GetObject("InformationSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap InstalledSmall {
            get {
                object obj = ResourceManager.GetObject("InstalledSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap IntelAMTLarge {
            get {
                object obj = ResourceManager.GetObject("IntelAMTLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap IntelAMTSmall {
            get {
                object obj = ResourceManager.GetObject("IntelAMTSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Jump48x48 {
            get {
                object obj = ResourceManager.GetObject("Jump48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap JumpDisabledSmall {
            get {
                object obj = ResourceManager.GetObject("JumpDisabledSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap JumpLarge {
            get {
                object obj = ResourceManager.GetObject("JumpLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap JumpSmall {
            get {
                object obj = ResourceManager.GetObject("JumpSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap LinkedinLarge {
            get {
                object obj = ResourceManager.GetObject("LinkedinLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap LinkedinSmall {
            get {
                object obj = ResourceManager.GetObject("LinkedinSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap LogMeInLarge {
            get {
                object obj = ResourceManager.GetObject("LogMeInLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap LogMeInSmall {
            get {
                object obj = ResourceManager.GetObject("LogMeInSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap MacroScriptCommandLineLarge {
            get {
                object obj = ResourceManager.GetObject("MacroScriptCommandLineLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap MacroScriptCommandLineSmall {
            get {
                object obj = ResourceManager.GetObject("MacroScriptCommandLineSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap MacroScriptPowerShellLocalLarge {
            get {
                object obj = ResourceManager.GetObject("MacroScriptPowerShellLocalLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap MacroScriptPowerShellLocalSmall {
            get {
                object obj = ResourceManager.GetObject("MacroScriptPowerShellLocalSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap MacroScriptTypingMacroLarge {
            get {
                object obj = ResourceManager.GetObject("MacroScriptTypingMacroLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap MacroScriptTypingMacroSmall {
            get {
                object obj = ResourceManager.GetObject("MacroScriptTypingMacroSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap MacroScriptVBScriptLarge {
            get {
                object obj = ResourceManager.GetObject("MacroScriptVBScriptLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap MacroScriptVBScriptSmall {
            get {
                object obj = ResourceManager.GetObject("MacroScriptVBScriptSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap mRemoteLarge {
            get {
                object obj = ResourceManager.GetObject("mRemoteLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap mRemoteSmall {
            get {
                object obj = ResourceManager.GetObject("mRemoteSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavAllLarge {
            get {
                object obj = ResourceManager.GetObject("NavAllLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavAllSmall {
            get {
                object obj = ResourceManager.GetObject("NavAllSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavAttachmentLarge {
            get {
                object obj = ResourceManager.GetObject("NavAttachmentLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavAttachmentSmall {
            get {
                object obj = ResourceManager.GetObject("NavAttachmentSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavCategorySmall {
            get {
                object obj = ResourceManager.GetObject("NavCategorySmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavContactSmall {
            get {
                object obj = ResourceManager.GetObject("NavContactSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavCredentialsSmall {
            get {
                object obj = ResourceManager.GetObject("NavCredentialsSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavDataEntrySmall {
            get {
                object obj = ResourceManager.GetObject("NavDataEntrySmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavDataSourcesSmall {
            get {
                object obj = ResourceManager.GetObject("NavDataSourcesSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavDescriptionLarge {
            get {
                object obj = ResourceManager.GetObject("NavDescriptionLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavDescriptionSmall {
            get {
                object obj = ResourceManager.GetObject("NavDescriptionSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavDetailsLarge {
            get {
                object obj = ResourceManager.GetObject("NavDetailsLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavDetailsSmall {
            get {
                object obj = ResourceManager.GetObject("NavDetailsSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavDocumentSmall {
            get {
                object obj = ResourceManager.GetObject("NavDocumentSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavFavoritesLarge {
            get {
                object obj = ResourceManager.GetObject("NavFavoritesLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavFavoritesSmall {
            get {
                object obj = ResourceManager.GetObject("NavFavoritesSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavGroupedTabPaneLarge {
            get {
                object obj = ResourceManager.GetObject("NavGroupedTabPaneLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavGroupedTabPaneSmall {
            get {
                object obj = ResourceManager.GetObject("NavGroupedTabPaneSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavGroupSmall {
            get {
                object obj = ResourceManager.GetObject("NavGroupSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavHyperVLarge {
            get {
                object obj = ResourceManager.GetObject("NavHyperVLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavHyperVSmall {
            get {
                object obj = ResourceManager.GetObject("NavHyperVSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavImportSmall {
            get {
                object obj = ResourceManager.GetObject("NavImportSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavInformationLarge {
            get {
                object obj = ResourceManager.GetObject("NavInformationLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavInformationSmall {
            get {
                object obj = ResourceManager.GetObject("NavInformationSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavLogLarge {
            get {
                object obj = ResourceManager.GetObject("NavLogLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavLogSmall {
            get {
                object obj = ResourceManager.GetObject("NavLogSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavMRULarge {
            get {
                object obj = ResourceManager.GetObject("NavMRULarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavMRUSmall {
            get {
                object obj = ResourceManager.GetObject("NavMRUSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavNavigationLarge {
            get {
                object obj = ResourceManager.GetObject("NavNavigationLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavNavigationSmall {
            get {
                object obj = ResourceManager.GetObject("NavNavigationSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavNotificationLarge {
            get {
                object obj = ResourceManager.GetObject("NavNotificationLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavNotificationSmall {
            get {
                object obj = ResourceManager.GetObject("NavNotificationSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavOpenedLarge {
            get {
                object obj = ResourceManager.GetObject("NavOpenedLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavOpenedSmall {
            get {
                object obj = ResourceManager.GetObject("NavOpenedSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavPersonalConnectionLarge {
            get {
                object obj = ResourceManager.GetObject("NavPersonalConnectionLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavPersonalConnectionSmall {
            get {
                object obj = ResourceManager.GetObject("NavPersonalConnectionSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavSessionSmall {
            get {
                object obj = ResourceManager.GetObject("NavSessionSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavSessionToolSmall {
            get {
                object obj = ResourceManager.GetObject("NavSessionToolSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavSubConnectionLarge {
            get {
                object obj = ResourceManager.GetObject("NavSubConnectionLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavSubConnectionSmall {
            get {
                object obj = ResourceManager.GetObject("NavSubConnectionSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavSyncSmall {
            get {
                object obj = ResourceManager.GetObject("NavSyncSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavTemplateSmall {
            get {
                object obj = ResourceManager.GetObject("NavTemplateSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavTerminalServicesLarge {
            get {
                object obj = ResourceManager.GetObject("NavTerminalServicesLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavTerminalServicesSmall {
            get {
                object obj = ResourceManager.GetObject("NavTerminalServicesSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavTodoLarge {
            get {
                object obj = ResourceManager.GetObject("NavTodoLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavTodoSmall {
            get {
                object obj = ResourceManager.GetObject("NavTodoSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavToolsLarge {
            get {
                object obj = ResourceManager.GetObject("NavToolsLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavToolsSmall {
            get {
                object obj = ResourceManager.GetObject("NavToolsSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavVMWareLarge {
            get {
                object obj = ResourceManager.GetObject("NavVMWareLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavVMWareSmall {
            get {
                object obj = ResourceManager.GetObject("NavVMWareSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavVPNSmall {
            get {
                object obj = ResourceManager.GetObject("NavVPNSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavWebSmall {
            get {
                object obj = ResourceManager.GetObject("NavWebSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavXenServerLarge {
            get {
                object obj = ResourceManager.GetObject("NavXenServerLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NavXenServerSmall {
            get {
                object obj = ResourceManager.GetObject("NavXenServerSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NetworkConnectionLarge {
            get {
                object obj = ResourceManager.GetObject("NetworkConnectionLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NetworkConnectionSmall {
            get {
                object obj = ResourceManager.GetObject("NetworkConnectionSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string NewAction {
            get {
                return ResourceManager.GetString("NewAction", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap NewLabelLarge {
            get {
                object obj = ResourceManager.GetObject("NewLabelLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NewLabelSmall {
            get {
                object obj = ResourceManager.GetObject("NewLabelSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NewLarge {
            get {
                object obj = ResourceManager.GetObject("NewLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NewSmall {
            get {
                object obj = ResourceManager.GetObject("NewSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NoConsoleNoCredentialLarge {
            get {
                object obj = ResourceManager.GetObject("NoConsoleNoCredentialLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NoConsoleNoCredentialSmall {
            get {
                object obj = ResourceManager.GetObject("NoConsoleNoCredentialSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NoCredentialLarge {
            get {
                object obj = ResourceManager.GetObject("NoCredentialLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap NoCredentialSmall {
            get {
                object obj = ResourceManager.GetObject("NoCredentialSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string OkAction {
            get {
                return ResourceManager.GetString("OkAction", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap OutlookLarge {
            get {
                object obj = ResourceManager.GetObject("OutlookLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap OutlookSmall {
            get {
                object obj = ResourceManager.GetObject("OutlookSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap OutOfDateSmall {
            get {
                object obj = ResourceManager.GetObject("OutOfDateSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap PasspackLarge {
            get {
                object obj = ResourceManager.GetObject("PasspackLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap PasspackSmall {
            get {
                object obj = ResourceManager.GetObject("PasspackSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap PasswordAgentLarge {
            get {
                object obj = ResourceManager.GetObject("PasswordAgentLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap PasswordAgentSmall {
            get {
                object obj = ResourceManager.GetObject("PasswordAgentSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap PasswordDepotLarge {
            get {
                object obj = ResourceManager.GetObject("PasswordDepotLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap PasswordDepotSmall {
            get {
                object obj = ResourceManager.GetObject("PasswordDepotSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap PasswordGeneratorLarge {
            get {
                object obj = ResourceManager.GetObject("PasswordGeneratorLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap PasswordGeneratorSmall {
            get {
                object obj = ResourceManager.GetObject("PasswordGeneratorSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap PersonalConnectionLarge {
            get {
                object obj = ResourceManager.GetObject("PersonalConnectionLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap PersonalConnectionSmall {
            get {
                object obj = ResourceManager.GetObject("PersonalConnectionSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap PhoneLarge {
            get {
                object obj = ResourceManager.GetObject("PhoneLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap PMProAccountSmall {
            get {
                object obj = ResourceManager.GetObject("PMProAccountSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string PmProLoginAccountManagingSubtitle {
            get {
                return ResourceManager.GetString("PmProLoginAccountManagingSubtitle", resourceCulture);
            }
        }

        public static string PmProLoginAccountManagingTitle {
            get {
                return ResourceManager.GetString("PmProLoginAccountManagingTitle", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap PMProResourceSmall {
            get {
                object obj = ResourceManager.GetObject("PMProResourceSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap PortGeneratorLarge {
            get {
                object obj = ResourceManager.GetObject("PortGeneratorLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap PortGeneratorSmall {
            get {
                object obj = ResourceManager.GetObject("PortGeneratorSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ProgressRoller {
            get {
                object obj = ResourceManager.GetObject("ProgressRoller", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap PuttyLarge {
            get {
                object obj = ResourceManager.GetObject("PuttyLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap PuttySmall {
            get {
                object obj = ResourceManager.GetObject("PuttySmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap QuickBarEditSmall {
            get {
                object obj = ResourceManager.GetObject("QuickBarEditSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap QuickBarLockSmall {
            get {
                object obj = ResourceManager.GetObject("QuickBarLockSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap QuickBarNewSmall {
            get {
                object obj = ResourceManager.GetObject("QuickBarNewSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap QuickBarQuickConnectSmall {
            get {
                object obj = ResourceManager.GetObject("QuickBarQuickConnectSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap QuickBarRefreshSmall {
            get {
                object obj = ResourceManager.GetObject("QuickBarRefreshSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap QuickBarSearchSmall {
            get {
                object obj = ResourceManager.GetObject("QuickBarSearchSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap QuickConnectLarge {
            get {
                object obj = ResourceManager.GetObject("QuickConnectLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap QuickConnectSmall {
            get {
                object obj = ResourceManager.GetObject("QuickConnectSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RadminLarge {
            get {
                object obj = ResourceManager.GetObject("RadminLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RDCMLarge {
            get {
                object obj = ResourceManager.GetObject("RDCMLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RDCMSmall {
            get {
                object obj = ResourceManager.GetObject("RDCMSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RDMALarge {
            get {
                object obj = ResourceManager.GetObject("RDMALarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RDMASmall {
            get {
                object obj = ResourceManager.GetObject("RDMASmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RDMO48x48 {
            get {
                object obj = ResourceManager.GetObject("RDMO48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RDMOBackup48x48 {
            get {
                object obj = ResourceManager.GetObject("RDMOBackup48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RDMOBackupExecuteLarge {
            get {
                object obj = ResourceManager.GetObject("RDMOBackupExecuteLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RDMOBackupExecuteSmall {
            get {
                object obj = ResourceManager.GetObject("RDMOBackupExecuteSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RDMOBackupHistoryLarge {
            get {
                object obj = ResourceManager.GetObject("RDMOBackupHistoryLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RDMOBackupHistorySmall {
            get {
                object obj = ResourceManager.GetObject("RDMOBackupHistorySmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RDMOBackupInfoLarge {
            get {
                object obj = ResourceManager.GetObject("RDMOBackupInfoLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RDMOBackupInfoSmall {
            get {
                object obj = ResourceManager.GetObject("RDMOBackupInfoSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RDMOBackupLarge {
            get {
                object obj = ResourceManager.GetObject("RDMOBackupLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RDMOBackupRestoreLarge {
            get {
                object obj = ResourceManager.GetObject("RDMOBackupRestoreLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RDMOBackupRestoreSmall {
            get {
                object obj = ResourceManager.GetObject("RDMOBackupRestoreSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RDMOBackupSmall {
            get {
                object obj = ResourceManager.GetObject("RDMOBackupSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RDMOCreateAccountLarge {
            get {
                object obj = ResourceManager.GetObject("RDMOCreateAccountLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RDMOCreateAccountSmall {
            get {
                object obj = ResourceManager.GetObject("RDMOCreateAccountSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RDMOEditAccountLarge {
            get {
                object obj = ResourceManager.GetObject("RDMOEditAccountLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RDMOEditAccountSmall {
            get {
                object obj = ResourceManager.GetObject("RDMOEditAccountSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RDMS48x48 {
            get {
                object obj = ResourceManager.GetObject("RDMS48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RecordStartLarge {
            get {
                object obj = ResourceManager.GetObject("RecordStartLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string RemoteDesktopManager {
            get {
                return ResourceManager.GetString("RemoteDesktopManager", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap ReportCredentialUsageLarge {
            get {
                object obj = ResourceManager.GetObject("ReportCredentialUsageLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ReportCredentialUsageSmall {
            get {
                object obj = ResourceManager.GetObject("ReportCredentialUsageSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ReportEntryInformationLarge {
            get {
                object obj = ResourceManager.GetObject("ReportEntryInformationLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ReportEntryInformationSmall {
            get {
                object obj = ResourceManager.GetObject("ReportEntryInformationSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ReportEntryListLarge {
            get {
                object obj = ResourceManager.GetObject("ReportEntryListLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ReportEntryListSmall {
            get {
                object obj = ResourceManager.GetObject("ReportEntryListSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ReportEntryStatusLarge {
            get {
                object obj = ResourceManager.GetObject("ReportEntryStatusLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ReportEntryStatusSmall {
            get {
                object obj = ResourceManager.GetObject("ReportEntryStatusSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ReportExpiredEntryLarge {
            get {
                object obj = ResourceManager.GetObject("ReportExpiredEntryLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ReportExpiredEntrySmall {
            get {
                object obj = ResourceManager.GetObject("ReportExpiredEntrySmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ReportExpiredLarge {
            get {
                object obj = ResourceManager.GetObject("ReportExpiredLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ReportExpiredPassportLarge {
            get {
                object obj = ResourceManager.GetObject("ReportExpiredPassportLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ReportExpiredPassportSmall {
            get {
                object obj = ResourceManager.GetObject("ReportExpiredPassportSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ReportExpiredSmall {
            get {
                object obj = ResourceManager.GetObject("ReportExpiredSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ReportExpiredSoftwareLarge {
            get {
                object obj = ResourceManager.GetObject("ReportExpiredSoftwareLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ReportExpiredSoftwareSmall {
            get {
                object obj = ResourceManager.GetObject("ReportExpiredSoftwareSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ReportExpiredWarrantyLarge {
            get {
                object obj = ResourceManager.GetObject("ReportExpiredWarrantyLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ReportExpiredWarrantySmall {
            get {
                object obj = ResourceManager.GetObject("ReportExpiredWarrantySmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ReportSecurityGroupLarge {
            get {
                object obj = ResourceManager.GetObject("ReportSecurityGroupLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ReportSecurityGroupSmall {
            get {
                object obj = ResourceManager.GetObject("ReportSecurityGroupSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ReportSharedConnectionLogLarge {
            get {
                object obj = ResourceManager.GetObject("ReportSharedConnectionLogLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ReportSharedConnectionLogSmall {
            get {
                object obj = ResourceManager.GetObject("ReportSharedConnectionLogSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ReportVPNUsageLarge {
            get {
                object obj = ResourceManager.GetObject("ReportVPNUsageLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ReportVPNUsageSmall {
            get {
                object obj = ResourceManager.GetObject("ReportVPNUsageSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonAboutLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonAboutLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonAboutSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonAboutSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonActiveDirectoryConsoleLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonActiveDirectoryConsoleLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonActiveDirectoryConsoleSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonActiveDirectoryConsoleSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonAddonManagerLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonAddonManagerLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonAddonManagerSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonAddonManagerSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonAdvancedSearchLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonAdvancedSearchLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonAdvancedSearchSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonAdvancedSearchSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonAllEntriesLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonAllEntriesLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonAllEntriesSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonAllEntriesSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonArrangeCascadeLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonArrangeCascadeLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonArrangeCascadeSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonArrangeCascadeSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonArrangeIconsLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonArrangeIconsLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonArrangeIconsSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonArrangeIconsSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonArrangeTileHorizontalLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonArrangeTileHorizontalLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonArrangeTileHorizontalSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonArrangeTileHorizontalSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonArrangeTileVerticalLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonArrangeTileVerticalLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonArrangeTileVerticalSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonArrangeTileVerticalSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonAttachmentLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonAttachmentLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonAttachmentSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonAttachmentSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonBackupLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonBackupLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonBackupSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonBackupSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonBackwardSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonBackwardSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonBookmarkLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonBookmarkLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonBookmarkSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonBookmarkSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonCertificateLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonCertificateLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonCertificateSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonCertificateSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonChangeHistoryLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonChangeHistoryLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonChangeHistorySmall {
            get {
                object obj = ResourceManager.GetObject("RibbonChangeHistorySmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonChangePasswordLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonChangePasswordLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonChangePasswordSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonChangePasswordSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonCheckVersionLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonCheckVersionLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonCheckVersionSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonCheckVersionSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonChocolateyLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonChocolateyLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonChocolateySmall {
            get {
                object obj = ResourceManager.GetObject("RibbonChocolateySmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonClipboardLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonClipboardLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonClipboardSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonClipboardSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonCloseAllExceptLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonCloseAllExceptLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonCloseAllExceptSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonCloseAllExceptSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonCloseAllLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonCloseAllLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonCloseAllSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonCloseAllSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonCloseLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonCloseLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonCloseSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonCloseSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonCollapseAllLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonCollapseAllLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonCollapseAllSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonCollapseAllSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonCompareSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonCompareSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonComputerManagementLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonComputerManagementLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonComputerManagementSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonComputerManagementSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonConnectCustomLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonConnectCustomLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonConnectCustomSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonConnectCustomSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonConnectLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonConnectLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonConnectSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonConnectSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonContactLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonContactLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonContactSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonContactSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonContinuousPingLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonContinuousPingLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonContinuousPingSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonContinuousPingSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonConvertCredentialsLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonConvertCredentialsLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonConvertCredentialsSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonConvertCredentialsSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonConvertDataEntryLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonConvertDataEntryLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonConvertDataEntrySmall {
            get {
                object obj = ResourceManager.GetObject("RibbonConvertDataEntrySmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonConvertWebLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonConvertWebLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonConvertWebSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonConvertWebSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonCopyConnectionStringLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonCopyConnectionStringLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonCopyConnectionStringSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonCopyConnectionStringSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonCopyDomainLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonCopyDomainLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonCopyDomainSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonCopyDomainSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonCopyHostLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonCopyHostLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonLocalSpecificSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonLocalSpecificSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonLockLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonLockLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonLockSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonLockSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonLoginLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonLoginLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonLoginSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonLoginSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonLogOffLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonLogOffLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonLogOffSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonLogOffSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonMacroManagerLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonMacroManagerLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonMacroManagerSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonMacroManagerSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonMacroScriptLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonMacroScriptLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonMacroScriptSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonMacroScriptSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonMailLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonMailLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonMailSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonMailSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonMapLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonMapLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonMapSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonMapSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonMoveFolderLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonMoveFolderLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonMoveFolderSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonMoveFolderSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonMRULarge {
            get {
                object obj = ResourceManager.GetObject("RibbonMRULarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonMRUSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonMRUSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonMstscLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonMstscLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonMstscSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonMstscSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonMyAccountInfoLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonMyAccountInfoLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonMyAccountInfoSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonMyAccountInfoSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonMyDataSourceInfoLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonMyDataSourceInfoLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonMyDataSourceInfoSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonMyDataSourceInfoSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonMyPersonalCredentialsLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonMyPersonalCredentialsLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonMyPersonalCredentialsSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonMyPersonalCredentialsSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonMyPersonalPrivateKeyLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonMyPersonalPrivateKeyLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonMyPersonalPrivateKeySmall {
            get {
                object obj = ResourceManager.GetObject("RibbonMyPersonalPrivateKeySmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonNavigationLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonNavigationLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonNavigationSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonNavigationSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonNetStatLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonNetStatLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonNetStatSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonNetStatSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonNewLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonNewLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonNewSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonNewSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonNotificationLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonNotificationLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonNotificationSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonNotificationSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonOnlineHelpLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonOnlineHelpLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonOnlineHelpSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonOnlineHelpSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonOpenedLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonOpenedLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonOpenedSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonOpenedSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonOpenHostLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonOpenHostLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonOpenHostSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonOpenHostSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonOpenWebLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonOpenWebLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonOpenWebSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonOpenWebSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonOptionsLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonOptionsLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonOptionsSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonOptionsSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonPasswordAnalyserLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonPasswordAnalyserLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonPasswordAnalyserSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonPasswordAnalyserSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonPasswordGeneratorLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonPasswordGeneratorLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonPasswordGeneratorSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonPasswordGeneratorSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonPasswordHistoryLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonPasswordHistoryLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonPasswordHistorySmall {
            get {
                object obj = ResourceManager.GetObject("RibbonPasswordHistorySmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonPasteLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonPasteLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonPasteSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonPasteSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonPersonalConnectionLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonPersonalConnectionLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonPersonalConnectionSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonPersonalConnectionSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonPingLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonPingLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonPingSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonPingSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonPinLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonPinLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonPinSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonPinSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonPlayListLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonPlayListLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonPlayListNewLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonPlayListNewLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonPlayListNewSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonPlayListNewSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonPlayListSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonPlayListSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonPortGeneratorLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonPortGeneratorLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonPortGeneratorSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonPortGeneratorSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonPortScanLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonPortScanLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonPortScanSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonPortScanSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonPowerShellLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonPowerShellLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonPowerShellSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonPowerShellSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonPrintSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonPrintSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonPrivateKeyLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonPrivateKeyLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonProfilerLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonProfilerLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonProfilerSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonProfilerSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonQuickConnectLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonQuickConnectLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonQuickConnectSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonQuickConnectSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonRDMALarge {
            get {
                object obj = ResourceManager.GetObject("RibbonRDMALarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonRDMASmall {
            get {
                object obj = ResourceManager.GetObject("RibbonRDMASmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonRDMOLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonRDMOLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonRDMOSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonRDMOSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonRDMSLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonRDMSLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonRDMSSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonRDMSSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonRDPLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonRDPLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonRDPSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonRDPSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonReconnectLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonReconnectLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonReconnectSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonReconnectSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonRecordStartLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonRecordStartLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonRecordStartSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonRecordStartSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonRecordStopLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonRecordStopLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonRecordStopSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonRecordStopSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonRefactorTemplateLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonRefactorTemplateLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonRefactorTemplateSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonRefactorTemplateSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonRefactorUnParentLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonRefactorUnParentLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonRefreshLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonRefreshLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonRefreshSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonRefreshSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonRegisterVersionLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonRegisterVersionLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonRegisterVersionSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonRegisterVersionSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonRemoteAppManagerLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonRemoteAppManagerLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonRemoteAppManagerSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonRemoteAppManagerSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonRenameLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonRenameLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonRenameSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonRenameSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonReorderSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonReorderSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonReportsLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonReportsLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonReportsSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonReportsSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonResetLayoutLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonResetLayoutLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonResetLayoutSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonResetLayoutSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonResetTerminalLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonResetTerminalLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonResetTerminalSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonResetTerminalSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonRestartLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonRestartLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonRestartSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonRestartSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonRevertSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonRevertSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonRolesLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonRolesLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonRolesSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonRolesSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonRunLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonRunLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonRunSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonRunSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonSaveAsLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonSaveAsLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonSaveAsSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonSaveAsSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonSaveAsTemplateLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonSaveAsTemplateLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonSaveAsTemplateSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonSaveAsTemplateSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonScreenshotClipboardLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonScreenshotClipboardLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonScreenshotClipboardSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonScreenshotClipboardSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonScreenshotLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonScreenshotLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonScreenshotOpenLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonScreenshotOpenLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonScreenshotOpenSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonScreenshotOpenSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonScreenshotSaveLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonScreenshotSaveLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonScreenshotSaveSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonScreenshotSaveSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonScreenshotSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonScreenshotSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonSearchLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonSearchLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonSearchSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonSearchSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonSecurityGroupLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonSecurityGroupLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonSecurityGroupSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonSecurityGroupSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonSecurityProviderLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonSecurityProviderLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonSecurityProviderSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonSecurityProviderSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonSecuritySmall {
            get {
                object obj = ResourceManager.GetObject("RibbonSecuritySmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonServerLogLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonServerLogLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonServerLogSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonServerLogSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonServicesLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonServicesLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonServicesSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonServicesSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonSessionLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonSessionLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonSessionSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonSessionSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonSessionToolLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonSessionToolLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonSessionToolSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonSessionToolSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonSharedLogLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonSharedLogLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonSharedLogSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonSharedLogSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonShareLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonShareLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonShareSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonShareSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonShortcutSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonShortcutSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonShutdownLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonShutdownLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonShutdownSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonShutdownSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonSNMPLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonSNMPLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonSNMPSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonSNMPSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonSortLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonSortLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonSortSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonSortSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonSSHGeneratorLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonSSHGeneratorLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonSSHGeneratorSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonSSHGeneratorSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonStatusLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonStatusLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonStatusSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonStatusSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonStopSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonStopSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonSubConnectionLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonSubConnectionLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonSubConnectionSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonSubConnectionSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonSyncLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonSyncLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonSyncSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonSyncSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonTabbedEntriesPaneLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonTabbedEntriesPaneLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonTabbedEntriesPaneSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonTabbedEntriesPaneSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonTemplateLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonTemplateLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonTemplateSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonTemplateSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonTerminalPlaybackLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonTerminalPlaybackLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonTerminalPlaybackSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonTerminalPlaybackSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonTerminalServicesLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonTerminalServicesLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonTerminalServicesSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonTerminalServicesSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonTodoLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonTodoLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonTodoSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonTodoSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonToolsLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonToolsLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonToolsSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonToolsSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonTopPaneLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonTopPaneLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonTopPaneSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonTopPaneSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonTraceRouteLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonTraceRouteLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonTraceRouteSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonTraceRouteSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonTranslationManagerLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonTranslationManagerLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonTranslationManagerSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonTranslationManagerSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonTrashLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonTrashLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonTrashSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonTrashSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonUndockLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonUndockLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonUndockSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonUndockSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonUnlockSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonUnlockSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonUpdateDocumentLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonUpdateDocumentLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonUpdateDocumentSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonUpdateDocumentSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonUpgradeLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonUpgradeLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonUpgradeSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonUpgradeSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonUsersLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonUsersLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonUserSpecificLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonUserSpecificLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonUserSpecificSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonUserSpecificSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonUsersSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonUsersSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonVariableSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonVariableSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonViewApplicationLogLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonViewApplicationLogLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonViewApplicationLogSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonViewApplicationLogSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonViewGroupLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonViewGroupLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonViewGroupSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonViewGroupSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonViewLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonViewLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonViewPasswordLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonViewPasswordLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonViewPasswordSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonViewPasswordSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonViewSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonViewSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonViewTreeIconLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonViewTreeIconLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonViewTreeIconSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonViewTreeIconSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonVMWareLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonVMWareLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonVMWareSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonVMWareSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonVNCSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonVNCSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonVPNCloseLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonVPNCloseLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonVPNCloseSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonVPNCloseSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonVPNLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonVPNLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonVPNNoLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonVPNNoLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonVPNNoSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonVPNNoSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonVPNOpenLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonVPNOpenLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonVPNOpenSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonVPNOpenSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonVPNSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonVPNSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonWakeOnLanLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonWakeOnLanLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonWakeOnLanSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonWakeOnLanSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonWebLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonWebLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonWebSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonWebSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonWhatsNewLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonWhatsNewLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonWhatsNewSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonWhatsNewSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonWindowSwitchLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonWindowSwitchLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonWindowSwitchSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonWindowSwitchSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonWorkAreaLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonWorkAreaLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonWorkAreaSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonWorkAreaSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonXenServerLarge {
            get {
                object obj = ResourceManager.GetObject("RibbonXenServerLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RibbonXenServerSmall {
            get {
                object obj = ResourceManager.GetObject("RibbonXenServerSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RoboFormLarge {
            get {
                object obj = ResourceManager.GetObject("RoboFormLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap StatusWarningLarge {
            get {
                object obj = ResourceManager.GetObject("StatusWarningLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap StatusWarningSmall {
            get {
                object obj = ResourceManager.GetObject("StatusWarningSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap StickyPasswordsLarge {
            get {
                object obj = ResourceManager.GetObject("StickyPasswordsLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap StickyPasswordsSmall {
            get {
                object obj = ResourceManager.GetObject("StickyPasswordsSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap SyncLarge {
            get {
                object obj = ResourceManager.GetObject("SyncLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap SyncSmall {
            get {
                object obj = ResourceManager.GetObject("SyncSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TeamViewerLarge {
            get {
                object obj = ResourceManager.GetObject("TeamViewerLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TeamViewerSmall {
            get {
                object obj = ResourceManager.GetObject("TeamViewerSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TemplateDefaultTypeLarge {
            get {
                object obj = ResourceManager.GetObject("TemplateDefaultTypeLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TemplateDefaultTypeSmall {
            get {
                object obj = ResourceManager.GetObject("TemplateDefaultTypeSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TemplateGroupLarge {
            get {
                object obj = ResourceManager.GetObject("TemplateGroupLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TemplateGroupSmall {
            get {
                object obj = ResourceManager.GetObject("TemplateGroupSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TerminalsLarge {
            get {
                object obj = ResourceManager.GetObject("TerminalsLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TerminalsSmall {
            get {
                object obj = ResourceManager.GetObject("TerminalsSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TheGreenBowVPNLarge {
            get {
                object obj = ResourceManager.GetObject("TheGreenBowVPNLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TheGreenBowVPNSmall {
            get {
                object obj = ResourceManager.GetObject("TheGreenBowVPNSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ToolsLarge {
            get {
                object obj = ResourceManager.GetObject("ToolsLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ToolsSmall {
            get {
                object obj = ResourceManager.GetObject("ToolsSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TransparentSmall {
            get {
                object obj = ResourceManager.GetObject("TransparentSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TrayNotifier {
            get {
                object obj = ResourceManager.GetObject("TrayNotifier", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TrayNotifierClose {
            get {
                object obj = ResourceManager.GetObject("TrayNotifierClose", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TrayNotifierPVM {
            get {
                object obj = ResourceManager.GetObject("TrayNotifierPVM", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TsxLarge {
            get {
                object obj = ResourceManager.GetObject("TsxLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TsxSmall {
            get {
                object obj = ResourceManager.GetObject("TsxSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TwitterLarge {
            get {
                object obj = ResourceManager.GetObject("TwitterLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TwitterSmall {
            get {
                object obj = ResourceManager.GetObject("TwitterSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap UltraVNCLarge {
            get {
                object obj = ResourceManager.GetObject("UltraVNCLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap UpdateLabelLarge {
            get {
                object obj = ResourceManager.GetObject("UpdateLabelLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap UpdateLabelSmall {
            get {
                object obj = ResourceManager.GetObject("UpdateLabelSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap VCardLarge {
            get {
                object obj = ResourceManager.GetObject("VCardLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap VCardSmall {
            get {
                object obj = ResourceManager.GetObject("VCardSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ViewDetailsIconLarge {
            get {
                object obj = ResourceManager.GetObject("ViewDetailsIconLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ViewDetailsIconSmall {
            get {
                object obj = ResourceManager.GetObject("ViewDetailsIconSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ViewLargeIconLarge {
            get {
                object obj = ResourceManager.GetObject("ViewLargeIconLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ViewLargeIconSmall {
            get {
                object obj = ResourceManager.GetObject("ViewLargeIconSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ViewListIconLarge {
            get {
                object obj = ResourceManager.GetObject("ViewListIconLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ViewListIconSmall {
            get {
                object obj = ResourceManager.GetObject("ViewListIconSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ViewTileIconLarge {
            get {
                object obj = ResourceManager.GetObject("ViewTileIconLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ViewTileIconSmall {
            get {
                object obj = ResourceManager.GetObject("ViewTileIconSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap VisionAppLarge {
            get {
                object obj = ResourceManager.GetObject("VisionAppLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap VisionAppSmall {
            get {
                object obj = ResourceManager.GetObject("VisionAppSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap VMwareVmrcConsoleLarge {
            get {
                object obj = ResourceManager.GetObject("VMwareVmrcConsoleLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap VMwareVmrcConsoleSmall {
            get {
                object obj = ResourceManager.GetObject("VMwareVmrcConsoleSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap VPNExistingLarge {
            get {
                object obj = ResourceManager.GetObject("VPNExistingLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap VPNExistingSmall {
            get {
                object obj = ResourceManager.GetObject("VPNExistingSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap WarningLarge {
            get {
                object obj = ResourceManager.GetObject("WarningLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap WarningSmall {
            get {
                object obj = ResourceManager.GetObject("WarningSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap WindowNextLarge {
            get {
                object obj = ResourceManager.GetObject("WindowNextLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap WindowNextSmall {
            get {
                object obj = ResourceManager.GetObject("WindowNextSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap WindowsExplorerLarge {
            get {
                object obj = ResourceManager.GetObject("WindowsExplorerLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap WindowsExplorerSmall {
            get {
                object obj = ResourceManager.GetObject("WindowsExplorerSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap WindowsRunLarge {
            get {
                object obj = ResourceManager.GetObject("WindowsRunLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap WindowsRunSmall {
            get {
                object obj = ResourceManager.GetObject("WindowsRunSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap YoutubeLarge {
            get {
                object obj = ResourceManager.GetObject("YoutubeLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap YoutubeSmall {
            get {
                object obj = ResourceManager.GetObject("YoutubeSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap SessionCitrixLarge {
            get {
                object obj = ResourceManager.GetObject("SessionCitrixLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap SessionCitrixSmall {
            get {
                object obj = ResourceManager.GetObject("SessionCitrixSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap SessionVirtualPCLarge {
            get {
                object obj = ResourceManager.GetObject("SessionVirtualPCLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap SessionVirtualPCSmall {
            get {
                object obj = ResourceManager.GetObject("SessionVirtualPCSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap SessionXWindowLarge {
            get {
                object obj = ResourceManager.GetObject("SessionXWindowLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap SessionXWindowSmall {
            get {
                object obj = ResourceManager.GetObject("SessionXWindowSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap SessionPCAnywhereLarge {
            get {
                object obj = ResourceManager.GetObject("SessionPCAnywhereLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap SessionPCAnywhereSmall {
            get {
                object obj = ResourceManager.GetObject("SessionPCAnywhereSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap SessionRemoteAssistanceLarge {
            get {
                object obj = ResourceManager.GetObject("SessionRemoteAssistanceLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap SessionRemoteAssistanceSmall {
            get {
                object obj = ResourceManager.GetObject("SessionRemoteAssistanceSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap SessionVirtualBoxLarge {
            get {
                object obj = ResourceManager.GetObject("SessionVirtualBoxLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap SessionVirtualBoxSmall {
            get {
                object obj = ResourceManager.GetObject("SessionVirtualBoxSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap SessionComputerLarge {
            get {
                object obj = ResourceManager.GetObject("SessionComputerLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap SessionComputerSmall {
            get {
                object obj = ResourceManager.GetObject("SessionComputerSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap SessionHpRgsLarge {
            get {
                object obj = ResourceManager.GetObject("SessionHpRgsLarge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap SessionHpRgsSmall {
            get {
                object obj = ResourceManager.GetObject("SessionHpRgsSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap AzureTableStorageSmall {
            get {
                object obj = ResourceManager.GetObject("AzureTableStorageSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CredentialPasswordSafeSmall {
            get {
                object obj = ResourceManager.GetObject("CredentialPasswordSafeSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap CredentialPrivateKeySmall {
            get {
                object obj = ResourceManager.GetObject("CredentialPrivateKeySmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap RadminSmall {
            get {
                object obj = ResourceManager.GetObject("RadminSmall", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
