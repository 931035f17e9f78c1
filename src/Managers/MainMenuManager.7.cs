/*
 * Builds three parts of the main menu: the RDMO account and installer menu, the refactoring menu
 * and the tools menu. The fixed menus take items that already exist as fields of the partial class
 * and add them to their parent dropdowns in display order. Each item then gets its images, a Name
 * key, localized text from UIResources and a Click handler. The refactoring menu is instead
 * generated at runtime from RefactoringManager.Actions, filtered by which product is running.
 * Nothing guards against repeated calls: a second call would add the items and handler
 * subscriptions again, so each method should run once per menu instance.
 */
#region Using

using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Helpers;

#endregion

namespace Daldevel.RemoteDesktopManager.Managers
{
    public partial class MainMenuManager
    {
        /// <summary>
        /// Fills the MnuRDMO dropdown and configures each of its children, including the nested
        /// MnuRDMOTools submenu. The children are attached first and configured afterwards. The
        /// collection holds references to the same field objects, so setting properties after
        /// AddRange still affects the items shown in the menu.
        /// </summary>
        private void InitRDMOMenus()
        {
            // The array order is the order the items appear in the dropdown. The separator fields
            // split the entries into visual groups: login and logout, then account, then custom
            // installer, then serial vault and tools.
            this.MnuRDMO.DropDownItems.AddRange(new ToolStripItem[] { this.MnuRDMOLogin, this.MnuRDMOLogout, this.sepRDMO, this.MnuRDMOCreateAccount, this.MnuRDMOEditAccount, this.sepAccount2, this.sepCustomInstaller, this.MnuRDMOCustomInstallerPackager, this.MnuRDMOCustomInstallerManager, this.MnuRDMOCustomInstallerViewSubscription, this.sepCustomInstaller, this.MnuRDMOSerialVaultManager, this.MnuRDMOTools });
            // MnuRDMO carries separate image properties for menu, ribbon and dashboard
            // presentation. Each surface of ToolStripAdvancedMenuItem reads its own property, so
            // every one that is used must be assigned.
            this.MnuRDMO.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonRDMOSmall;
            this.MnuRDMO.LargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonRDMOSmall;
            this.MnuRDMO.RibbonSmallImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonRDMOSmall;
            this.MnuRDMO.RibbonLargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonRDMOLarge;
            this.MnuRDMO.DashboardSmallImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardRDMOSmall;
            this.MnuRDMO.Name = "MnuRDMO";
            // The label comes from the generated UIResources class rather than a literal. It is
            // resolved when this line runs, using the resources' current UI culture, so the
            // culture must already be set before initialization.
            this.MnuRDMO.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuRDMO;
            this.MnuRDMOTools.Name = "MnuRDMOTools";
            this.MnuRDMOTools.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuTools;
            // MnuRDMOTools is a second-level submenu holding the two import entries. Its two
            // children are configured at the end of this method.
            this.MnuRDMOTools.DropDownItems.AddRange(new ToolStripItem[] { this.MnuRDMOImportRegistration, this.MnuRDMOImportDataSources });
            this.MnuRDMOLogin.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonLoginSmall;
            this.MnuRDMOLogin.LargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonLoginLarge;
            this.MnuRDMOLogin.Name = "MnuRDMOLogin";
            this.MnuRDMOLogin.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuRDMOLogin;
            // The += adds a subscription each time it runs. Calling this method twice would make
            // one click raise MnuRdmoLoginOnClick twice.
            this.MnuRDMOLogin.Click += new EventHandler(this.MnuRdmoLoginOnClick);
            this.MnuRDMOLogout.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonLogOffSmall;
            this.MnuRDMOLogout.LargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonLogOffLarge;
            this.MnuRDMOLogout.Name = "MnuRDMOLogout";
            this.MnuRDMOLogout.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuRDMOLogout;
            this.MnuRDMOLogout.Click += new EventHandler(this.MnuRdmoLogoutOnClick);
            this.MnuRDMOCreateAccount.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RDMOCreateAccountSmall;
            this.MnuRDMOCreateAccount.LargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RDMOCreateAccountLarge;
            this.MnuRDMOCreateAccount.Name = "MnuRDMOCreateAccount";
            this.MnuRDMOCreateAccount.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuRDMOCreateAccount;
            // The account-creation and account-edit entries form their own group between sepRDMO
            // and the following separators. Each gets a distinct handler, so the two actions stay
            // independent.
            this.MnuRDMOCreateAccount.Click += new EventHandler(this.MnuRDMOCreateAccountOnClick);
            this.MnuRDMOEditAccount.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RDMOEditAccountSmall;
            this.MnuRDMOEditAccount.LargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RDMOEditAccountLarge;
            this.MnuRDMOEditAccount.Name = "MnuRDMOEditAccount";
            this.MnuRDMOEditAccount.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuRDMOEditAccount;
            this.MnuRDMOEditAccount.Click += new EventHandler(this.MnuRDMOEditAccountOnClick);
            // The three custom installer entries (packager, manager, view subscription) share a
            // naming and image pattern. Each is wired to its own handler.
            this.MnuRDMOCustomInstallerPackager.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.CustomInstallerPackagerSmall;
            this.MnuRDMOCustomInstallerPackager.LargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.CustomInstallerPackagerLarge;
            this.MnuRDMOCustomInstallerPackager.Name = "MnuRDMOCustomInstallerPackager";
            this.MnuRDMOCustomInstallerPackager.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuRDMOCustomInstallerPackager;
            this.MnuRDMOCustomInstallerPackager.Click += new EventHandler(this.MnuRDMOCustomInstallerPackagerOnClick);
            this.MnuRDMOCustomInstallerManager.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.CustomInstallerManagerSmall;
            this.MnuRDMOCustomInstallerManager.LargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.CustomInstallerManagerLarge;
            this.MnuRDMOCustomInstallerManager.Name = "MnuRDMOCustomInstallerManager";
            this.MnuRDMOCustomInstallerManager.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuRDMOCustomInstallerManager;
            this.MnuRDMOCustomInstallerManager.Click += new EventHandler(this.MnuRDMOCustomInstallerManagerOnClick);
            this.MnuRDMOCustomInstallerViewSubscription.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.CustomInstallerViewSubscriptionSmall;
            this.MnuRDMOCustomInstallerViewSubscription.LargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.CustomInstallerViewSubscriptionLarge;
            this.MnuRDMOCustomInstallerViewSubscription.Name = "MnuRDMOCustomInstallerViewSubscription";
            this.MnuRDMOCustomInstallerViewSubscription.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuRDMOCustomInstallerViewSubscription;
            this.MnuRDMOCustomInstallerViewSubscription.Click += new EventHandler(this.MnuRDMOCustomInstallerViewSubscriptionOnClick);
            // The serial vault manager entry sits after the installer group in the dropdown order
            // set above. Its Click goes to the handler named exactly as written here.
            this.MnuRDMOSerialVaultManager.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.SerialVaultManagerSmall;
            this.MnuRDMOSerialVaultManager.LargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.SerialVaultManagerLarge;
            this.MnuRDMOSerialVaultManager.Name = "MnuRDMOSerialVaultManager";
            this.MnuRDMOSerialVaultManager.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuRDMOSerialVaultManager;
            this.MnuRDMOSerialVaultManager.Click += new EventHandler(this.MMnuRDMOSerialVaultManagerOnClick);
            // The two import entries belong to MnuRDMOTools, not directly to MnuRDMO, because they
            // were attached through the submenu's AddRange earlier in this method.
            this.MnuRDMOImportDataSources.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonDataSourceImportSmall;
            this.MnuRDMOImportDataSources.LargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonDataSourceImportLarge;
            this.MnuRDMOImportDataSources.Name = "MnuRDMOImportDataSources";
            this.MnuRDMOImportDataSources.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuRDMOImportDataSources;
            this.MnuRDMOImportDataSources.Click += new EventHandler(this.MnuRDMOImportDataSourcesOnClick);
            // The registration import entry uses the generic ribbon import images, while the data
            // source entry above uses the data-source-specific ones.
            this.MnuRDMOImportRegistration.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonImportSmall;
            this.MnuRDMOImportRegistration.LargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonImportLarge;
            this.MnuRDMOImportRegistration.Name = "MnuRDMOImportRegistration";
            this.MnuRDMOImportRegistration.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuRDMOImportRegistration;
            // This is the last handler subscription in the method. After it, every item added to
            // MnuRDMO and MnuRDMOTools has text, a Name and, where it is a command, a Click
            // handler.
            this.MnuRDMOImportRegistration.Click += new EventHandler(this.MnuRDMOImportRegistrationOnClick);
        }

        /// <summary>
        /// Generates one menu item per applicable refactoring action instead of using prebuilt
        /// fields, then fills MnuRefactoring in a single AddRange. All generated items share
        /// mnuRefactoringAction_Click. The handler tells them apart by the action stored in each
        /// item's Tag.
        /// </summary>
        private void InitRefactorMenus()
        {
            // Items are collected in this list and added in one batch after the loop. That keeps
            // the action order from RefactoringManager.Actions and touches the dropdown collection
            // only once.
            var lstMnu = new System.Collections.Generic.List<ToolStripItem>();
            foreach (Daldevel.RemoteDesktopManager.Business.RefactoringAction refactoringAction in RefactoringManager.Actions)
            {
                // The action is skipped in the Remote Desktop Manager build unless it is flagged
                // IsForRDM. Any other build lets it through this test. For example, with
                // IsRemoteDesktopManager true and IsForRDM false, the action gets no item.
                if (!ApplicationManager.IsRemoteDesktopManager || refactoringAction.IsForRDM)
                {
                    // A second, independent filter for the vault build requires IsForPVM. An
                    // action must pass both tests. If IsRemoteDesktopManager and IsVault were both
                    // true, only actions flagged for both would appear. If neither is true, every
                    // action is listed.
                    if (!ApplicationManager.IsVault || refactoringAction.IsForPVM)
                    {
                        // A separator is added only for actions that survive both filters. A
                        // filtered-out action with IsNewGroup adds none. If the first included
                        // action starts a group, the dropdown begins with a separator.
                        if (refactoringAction.IsNewGroup)
                        {
                            lstMnu.Add(new ToolStripSeparator());
                        }
                        // Name concatenates "Mnu", the group name and the action name. For
                        // GroupName "Host" and Name "Rename" that gives "MnuHostRename". The
                        // result is unique only if no two actions share the same group and name
                        // pair.
                        var mnu = new ToolStripAdvancedMenuItem
                                      {
                                          Image = refactoringAction.SmallImage,
                                          LargeImage = refactoringAction.LargeImage,
                                          Name = "Mnu" + refactoringAction.GroupName + refactoringAction.Name,
                                          Text = refactoringAction.Text,
                                          TextRibbon = refactoringAction.TextRibbon,
                                          Tag = refactoringAction
                                      };
                        // Every generated item uses this one handler. Tag, set just above to the
                        // RefactoringAction, is what lets the handler know which action was
                        // clicked.
                        mnu.Click += mnuRefactoringAction_Click;
                        lstMnu.Add(mnu);
                    }
                }
            }
            // If no action passes the filters, the array is empty and the dropdown gets no items
            // from this method.
            this.MnuRefactoring.DropDownItems.AddRange(lstMnu.ToArray());
            // The Name string here is set independently of the field name MnuRefactoring. Lookups
            // by name must use "MnuRefactor".
            this.MnuRefactoring.Name = "MnuRefactor";
            this.MnuRefactoring.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuRefactoring;
        }

        /// <summary>
        /// Fills MnuTools with the existing tool item fields and then configures each one. It
        /// follows the same attach-then-configure pattern as the RDMO menu, and each item gets its
        /// own Click handler.
        /// </summary>
        private void InitToolsMenus()
        {
            // This array fixes the display order of the tools dropdown. The sepTools separators
            // divide it into groups: managers, consoles, generators, analyzers and agents, and the
            // remote desktop entries. sepTools2 is the final element.
            this.MnuTools.DropDownItems.AddRange(new ToolStripItem[] { this.MnuAddOnManager, this.MnuExtensionsManager, this.MnuSessionScriptToolManager, this.MnuTranslationManager, this.sepTools5, this.MnuPowerShellCmdLet, this.MnuRDMS, this.MnuChocolateyConsole, this.sepTools1, this.MnuPasswordGenerator, this.MnuSshKeyGenerator, this.MnuCertificateGenerator, this.MnuPortGenerator, this.sepTools3, this.MnuPasswordAnalyzer, this.MnuRDMAgent, this.MnuPuttyManager, this.MnuAnsiPlayer, this.sepTools4, this.MnuOpenRemoteDesktop, this.MnuRemoteDesktopConfig, this.MnuRemoteAppMMC, this.MnuRemoteApp, this.sepTools2 });
            this.MnuTools.Name = "mnuTools";
            this.MnuTools.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuTools;
            // MnuRDMS sets both the menu images and the ribbon images, using the same small and
            // large resources for each pair.
            this.MnuRDMS.Name = "MnuRDMS";
            this.MnuRDMS.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonRDMSSmall;
            this.MnuRDMS.LargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonRDMSLarge;
            this.MnuRDMS.RibbonSmallImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonRDMSSmall;
            this.MnuRDMS.RibbonLargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonRDMSLarge;
            this.MnuRDMS.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuRDMS;
            this.MnuRDMS.Click += new EventHandler(MnuRDMS_Click);
            this.MnuChocolateyConsole.Name = "MnuChocolateyConsole";
            this.MnuChocolateyConsole.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonChocolateySmall;
            this.MnuChocolateyConsole.LargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonChocolateyLarge;
            this.MnuChocolateyConsole.RibbonSmallImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonChocolateySmall;
            this.MnuChocolateyConsole.RibbonLargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonChocolateyLarge;
            this.MnuChocolateyConsole.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuChocolateyConsole;
            this.MnuChocolateyConsole.Click += new EventHandler(MnuChocolateyConsole_Click);
            // MnuRemoteApp and MnuRemoteAppMMC, configured next, share the RemoteApp manager
            // artwork. They are distinguished by their text and handlers.
            this.MnuRemoteApp.Name = "MnuRemoteApp";
            this.MnuRemoteApp.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonRemoteAppManagerSmall;
            this.MnuRemoteApp.LargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonRemoteAppManagerSmall;
            this.MnuRemoteApp.RibbonSmallImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonRemoteAppManagerSmall;
            this.MnuRemoteApp.RibbonLargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonRemoteAppManagerLarge;
            this.MnuRemoteApp.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuRemoteApp;
            this.MnuRemoteApp.Click += new EventHandler(MnuRemoteApp_Click);
            this.MnuRemoteAppMMC.Name = "MnuRemoteAppMMC";
            this.MnuRemoteAppMMC.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonRemoteAppManagerSmall;
            this.MnuRemoteAppMMC.LargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonRemoteAppManagerSmall;
            this.MnuRemoteAppMMC.RibbonSmallImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonRemoteAppManagerSmall;
            this.MnuRemoteAppMMC.RibbonLargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonRemoteAppManagerSmall;
            this.MnuRemoteAppMMC.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuRemoteAppMMC;
            this.MnuRemoteAppMMC.Click += new EventHandler(MnuRemoteAppMMC_Click);
            // MnuRemoteDesktopConfig and MnuOpenRemoteDesktop both use the Mstsc images. Only
            // their text and Click handlers tell them apart.
            this.MnuRemoteDesktopConfig.Name = "MnuRemoteDesktopConfig";
            this.MnuRemoteDesktopConfig.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonMstscSmall;
            this.MnuRemoteDesktopConfig.LargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonMstscLarge;
            this.MnuRemoteDesktopConfig.RibbonSmallImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonMstscSmall;
            this.MnuRemoteDesktopConfig.RibbonLargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonMstscLarge;
            this.MnuRemoteDesktopConfig.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuRemoteDesktopConfig;
            this.MnuRemoteDesktopConfig.Click += new EventHandler(MnuRemoteDesktopConfig_Click);
            // Several tool items get Name strings that start with a lowercase "mnu", while the
            // fields start with "Mnu". Code that finds items by Name must match these strings
            // exactly.
            this.MnuPasswordGenerator.Name = "mnuPasswordGenerator";
            this.MnuPasswordGenerator.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.PasswordGeneratorSmall;
            this.MnuPasswordGenerator.LargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.PasswordGeneratorLarge;
            // For the password generator, the ribbon image properties point to Ribbon-prefixed
            // resources that differ from the menu images assigned just above.
            this.MnuPasswordGenerator.RibbonSmallImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonPasswordGeneratorSmall;
            this.MnuPasswordGenerator.RibbonLargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonPasswordGeneratorLarge;
            this.MnuPasswordGenerator.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuPasswordGenerator;
            this.MnuPasswordGenerator.Click += new EventHandler(MnuPasswordGenerator_Click);
            this.MnuCertificateGenerator.Name = "mnuCertificateGenerator";
            this.MnuCertificateGenerator.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonCertificateSmall;
            this.MnuCertificateGenerator.LargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonCertificateLarge;
            this.MnuCertificateGenerator.RibbonSmallImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonCertificateSmall;
            this.MnuCertificateGenerator.RibbonLargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonCertificateLarge;
            this.MnuCertificateGenerator.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuCertificateGenerator;
            this.MnuCertificateGenerator.Click += new EventHandler(MnuCertificateGenerator_Click);
            this.MnuPasswordAnalyzer.Name = "mnuPasswordAnalyzer";
            this.MnuPasswordAnalyzer.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonPasswordAnalyserSmall;
            this.MnuPasswordAnalyzer.LargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonPasswordAnalyserLarge;
            this.MnuPasswordAnalyzer.RibbonSmallImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonPasswordAnalyserSmall;
            this.MnuPasswordAnalyzer.RibbonLargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonPasswordAnalyserLarge;
            this.MnuPasswordAnalyzer.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuPasswordAnalyzer;
            this.MnuPasswordAnalyzer.Click += new EventHandler(mnuPasswordAnalyzer_Click);
            // MnuRDMAgent sets only Image and LargeImage, not the ribbon image properties that
            // most neighbouring tool items receive.
            this.MnuRDMAgent.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RDMASmall;
            this.MnuRDMAgent.LargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RDMALarge;
            this.MnuRDMAgent.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonRDMASmall;
            this.MnuRDMAgent.LargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonRDMALarge;
            this.MnuRDMAgent.Name = "MnuRDMAgent";
            this.MnuRDMAgent.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuRDMAgent;
            this.MnuRDMAgent.Click += new EventHandler(mnuRDMAgent_Click);
            this.MnuPortGenerator.Name = "mnuPortGenerator";
            this.MnuPortGenerator.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.PortGeneratorSmall;
            this.MnuPortGenerator.LargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.PortGeneratorLarge;
            this.MnuPortGenerator.RibbonSmallImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonPortGeneratorSmall;
            this.MnuPortGenerator.RibbonLargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonPortGeneratorLarge;
            this.MnuPortGenerator.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuPortGenerator;
            this.MnuPortGenerator.Click += new EventHandler(MnuPortGenerator_Click);
            // The SSH key generator uses the same ribbon resources for menu and ribbon images.
            this.MnuSshKeyGenerator.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonSSHGeneratorSmall;
            this.MnuSshKeyGenerator.LargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonSSHGeneratorLarge;
            this.MnuSshKeyGenerator.RibbonSmallImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonSSHGeneratorSmall;
            this.MnuSshKeyGenerator.RibbonLargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonSSHGeneratorLarge;
            this.MnuSshKeyGenerator.Name = "mnuSshKeyGenerator";
            this.MnuSshKeyGenerator.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuSshKeyGenerator;
            this.MnuSshKeyGenerator.Click += new EventHandler(MnuSshKeyGenerator_Click);
            this.MnuOpenRemoteDesktop.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonMstscSmall;
            this.MnuOpenRemoteDesktop.LargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonMstscLarge;
            this.MnuOpenRemoteDesktop.RibbonSmallImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonMstscSmall;
            this.MnuOpenRemoteDesktop.RibbonLargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonMstscLarge;
            this.MnuOpenRemoteDesktop.Name = "mnuOpenRemoteDesktop";
            this.MnuOpenRemoteDesktop.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuOpenRemoteDesktop;
            this.MnuOpenRemoteDesktop.Click += new EventHandler(mnuOpenRemoteDesktop_Click);
            // The PowerShell cmdlet entry is placed in the second group of the dropdown, after
            // sepTools5, by the order set earlier.
            this.MnuPowerShellCmdLet.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonPowerShellSmall;
            this.MnuPowerShellCmdLet.LargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonPowerShellLarge;
            this.MnuPowerShellCmdLet.RibbonSmallImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonPowerShellSmall;
            this.MnuPowerShellCmdLet.RibbonLargeImage = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonPowerShellLarge;
            this.MnuPowerShellCmdLet.Name = "mnuPowerShellCmdLet";
            this.MnuPowerShellCmdLet.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuPowerShellCmdLet;
            // This is the final subscription of the tools menu. As with the other handlers,
            // running this method again would add a duplicate subscription.
            this.MnuPowerShellCmdLet.Click += new EventHandler(mnuPowerShellCmdLet_Click);
        }
    }
}
