/*
 * Builds two menu trees for the session menu: a Favorites menu with shared and local add/remove
 * items, and an Intel AMT menu with open, web, power and remote-reboot actions. Each initializer
 * fills in the item fields' images, names and localized text, attaches them to their parent's
 * DropDownItems and subscribes click handlers. Every menu item field must already hold an instance
 * before these methods run, because each one is dereferenced directly. The Intel AMT tree is
 * configured only when ApplicationManager.IsRemoteDesktopManager is true.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Helpers;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public partial class SessionMenuManager
    {
        #region Favorites

        /// <summary>
        /// Configures the Favorites parent and its four action items. Shared items get ribbon
        /// images as well as standard ones, while local items get only Image and LargeImage.
        /// </summary>
        private void InitFavoriteMenus()
        {
            MnuFavorites.Image = Resources.RibbonFavoritesSmall;
            MnuFavorites.LargeImage = Resources.RibbonFavoritesLarge;
            MnuFavorites.RibbonSmallImage = Resources.RibbonFavoritesSmall;
            MnuFavorites.RibbonLargeImage = Resources.RibbonFavoritesLarge;
            // The parent's Name is the string "MnuAddToFavorites", not its field name, so any
            // lookup by name must use that string.
            MnuFavorites.Name = "MnuAddToFavorites";
            MnuFavorites.Text = UIResources.mnuFavorites;
            // The order in the array is the display order: two shared actions, the SepFavorite
            // divider, then two local actions.
            MnuFavorites.DropDownItems.AddRange(new ToolStripItem[] { MnuAddToSharedFavorites, MnuRemoveFromSharedFavorites, SepFavorite, MnuAddToLocalFavorites, MnuRemoveFromLocalFavorites });

            MnuAddToSharedFavorites.Image = Resources.FavoritesSmall;
            MnuAddToSharedFavorites.LargeImage = Resources.FavoritesLarge;
            MnuAddToSharedFavorites.RibbonSmallImage = Resources.RibbonFavoritesSmall;
            MnuAddToSharedFavorites.RibbonLargeImage = Resources.RibbonFavoritesLarge;
            MnuAddToSharedFavorites.Name = "MnuAddToSharedFavorites";
            MnuAddToSharedFavorites.Text = UIResources.mnuAddToSharedFavorites;
            // Handlers are attached with +=, so running this initializer a second time on the same
            // items would subscribe each handler twice and a single click would run it twice.
            MnuAddToSharedFavorites.Click += MnuAddToSharedFavorites_Click;


            MnuRemoveFromSharedFavorites.Image = Resources.FavoritesSmall;
            MnuRemoveFromSharedFavorites.LargeImage = Resources.FavoritesLarge;
            MnuRemoveFromSharedFavorites.RibbonSmallImage = Resources.RibbonFavoritesSmall;
            MnuRemoveFromSharedFavorites.RibbonLargeImage = Resources.RibbonFavoritesLarge;
            MnuRemoveFromSharedFavorites.Name = "MnuRemoveFromSharedFavorites";
            MnuRemoveFromSharedFavorites.Text = UIResources.mnuRemoveFromSharedFavorites;
            MnuRemoveFromSharedFavorites.Click += MnuRemoveFromSharedFavorites_Click;


            // Local favorite items set no RibbonSmallImage or RibbonLargeImage, unlike the shared
            // ones above.
            MnuAddToLocalFavorites.Image = Resources.FavoritesLocalSmall;
            MnuAddToLocalFavorites.LargeImage = Resources.FavoritesLocalLarge;
            MnuAddToLocalFavorites.Name = "MnuAddToLocalFavorites";
            MnuAddToLocalFavorites.Text = UIResources.mnuAddToLocalFavorites;
            MnuAddToLocalFavorites.Click += MnuAddToLocalFavorites_Click;

            MnuRemoveFromLocalFavorites.Image = Resources.FavoritesLocalSmall;
            MnuRemoveFromLocalFavorites.LargeImage = Resources.FavoritesLocalLarge;
            MnuRemoveFromLocalFavorites.Name = "MnuRemoveFromLocalFavorites";
            MnuRemoveFromLocalFavorites.Text = UIResources.mnuRemoveFromLocalFavorites;
            MnuRemoveFromLocalFavorites.Click += MnuRemoveFromLocalFavorites_Click;



        }
        #endregion

        #region Intel AMT

        /// <summary>
        /// Configures the Intel AMT menu and its nested remote-reboot submenu. It follows the same
        /// one-shot subscription rule as the favorites initializer.
        /// </summary>
        private void InitIntelAMTMenus()
        {
            // When the flag is false, the method returns before anything is set. MnuIntelAMT then
            // keeps no children, and none of its items get text or handlers here.
            if (!ApplicationManager.IsRemoteDesktopManager) return;
            MnuIntelAMT.Image = Daldevel.RemoteDesktopManager.Properties.Resources.IntelAMTSmall;
            MnuIntelAMT.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.IntelAMTLarge;
            MnuIntelAMT.Name = "MnuIntelAMT";
            MnuIntelAMT.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuIntelAMT;

            // Display order: KVM and web interface, the MnuIntelAMTOpenSep divider, the three
            // power actions, then the remote-reboot submenu. The separator is added as is and gets
            // no other setup in this method.
            MnuIntelAMT.DropDownItems.AddRange(new ToolStripItem[] { MnuIntelAMTOpenKVM, MnuIntelAMTWebInterface, MnuIntelAMTOpenSep, MnuIntelAMTReboot, MnuIntelAMTPowerUp, MnuIntelAMTPowerDown, MnuIntelAMTRemoteReboot });

            // OpenKVM gets only Image and LargeImage, with no ribbon images.
            MnuIntelAMTOpenKVM.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonViewSmall;
            MnuIntelAMTOpenKVM.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonViewLarge;
            MnuIntelAMTOpenKVM.Name = "MnuIntelAMTOpenKVM";
            MnuIntelAMTOpenKVM.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuIntelAMTOpenKVM;
            MnuIntelAMTOpenKVM.Click += MnuIntelAMTOpenKVM_Click;

            MnuIntelAMTWebInterface.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonWebSmall;
            MnuIntelAMTWebInterface.LargeImage = Resources.RibbonWebLarge;
            MnuIntelAMTWebInterface.RibbonSmallImage = Resources.RibbonWebSmall;
            MnuIntelAMTWebInterface.RibbonLargeImage = Resources.RibbonWebLarge;
            MnuIntelAMTWebInterface.Name = "MnuIntelAMTWebInterface";
            MnuIntelAMTWebInterface.Text = UIResources.mnuIntelAMTWebInterface;
            MnuIntelAMTWebInterface.Click += MnuIntelAMTWebInterface_Click;


            // menu Restart
            MnuIntelAMTReboot.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonRestartSmall;
            MnuIntelAMTReboot.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonRestartLarge;
            MnuIntelAMTReboot.RibbonSmallImage = Resources.RibbonRestartSmall;
            MnuIntelAMTReboot.RibbonLargeImage = Resources.RibbonRestartLarge;
            MnuIntelAMTReboot.Name = "MnuIntelAMTReboot";
            MnuIntelAMTReboot.Text = UIResources.mnuIntelAMTReboot;
            MnuIntelAMTReboot.Click += MnuIntelAMTReboot_Click;


            // menu Power up
            MnuIntelAMTPowerUp.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonRunSmall;
            MnuIntelAMTPowerUp.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonRunLarge;
            MnuIntelAMTPowerUp.RibbonSmallImage = Resources.RibbonRunSmall;
            MnuIntelAMTPowerUp.RibbonLargeImage = Resources.RibbonRunLarge;
            MnuIntelAMTPowerUp.Name = "MnuIntelAMTPowerUp";
            MnuIntelAMTPowerUp.Text = UIResources.mnuIntelAMTPowerUp;
            MnuIntelAMTPowerUp.Click += MnuIntelAMTPowerUp_Click;

            // menu Power Off
            MnuIntelAMTPowerDown.Image = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonShutdownSmall;
            MnuIntelAMTPowerDown.LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonShutdownLarge;
            MnuIntelAMTPowerDown.Name = "MnuIntelAMTPowerDown";
            MnuIntelAMTPowerDown.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuIntelAMTPowerDown;
            MnuIntelAMTPowerDown.Click += MnuIntelAMTPowerDown_Click;


            // This item is a submenu parent. It gets only a name, text and six children, with no
            // images and no Click handler here.
            MnuIntelAMTRemoteReboot.Name = "MnuIntelAMTRemoteReboot";
            MnuIntelAMTRemoteReboot.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuIntelAMTRemoteReboot;
            // The six children are listed in display order. The first one repeats the parent's
            // action without a boot target.
            MnuIntelAMTRemoteReboot.DropDownItems.AddRange(new ToolStripItem[] { MnuIntelAMTRemoteReboot2, MnuIntelAMTRemoteRebootToBIOS, MnuIntelAMTRemoteRebootToRedirectFloppy, MnuIntelAMTRemoteRebootToRedirectCD, MnuIntelAMTRemoteRebootToPXE, MnuIntelAMTRemoteRebootToDiagnostics });

            // Uses the same text resource as its parent, mnuIntelAMTRemoteReboot, and carries the
            // plain remote-reboot handler, MnuIntelAMTRemoteReboot_Click.
            MnuIntelAMTRemoteReboot2.Name = "MnuIntelAMTRemoteReboot2";
            MnuIntelAMTRemoteReboot2.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuIntelAMTRemoteReboot;
            MnuIntelAMTRemoteReboot2.Click += MnuIntelAMTRemoteReboot_Click;


            // Each remaining child has its own handler for one boot target: BIOS, floppy redirect,
            // CD redirect, PXE or diagnostics. None of these children get images.
            MnuIntelAMTRemoteRebootToBIOS.Name = "MnuIntelAMTRemoteRebootToBIOS";
            MnuIntelAMTRemoteRebootToBIOS.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuIntelAMTRemoteRebootToBIOS;
            MnuIntelAMTRemoteRebootToBIOS.Click += MnuIntelAMTRemoteRebootToBIOS_Click;

            MnuIntelAMTRemoteRebootToRedirectFloppy.Name = "MnuIntelAMTRemoteRebootToRedirectFloppy";
            MnuIntelAMTRemoteRebootToRedirectFloppy.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuIntelAMTRemoteRebootToRedirectFloppy;
            MnuIntelAMTRemoteRebootToRedirectFloppy.Click += MnuIntelAMTRemoteRebootToRedirectFloppy_Click;

            MnuIntelAMTRemoteRebootToRedirectCD.Name = "MnuIntelAMTRemoteRebootToRedirectCD";
            MnuIntelAMTRemoteRebootToRedirectCD.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuIntelAMTRemoteRebootToRedirectCD;
            MnuIntelAMTRemoteRebootToRedirectCD.Click += MnuIntelAMTRemoteRebootToRedirectCD_Click;

            MnuIntelAMTRemoteRebootToPXE.Name = "MnuIntelAMTRemoteRebootToPXE";
            MnuIntelAMTRemoteRebootToPXE.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuIntelAMTRemoteRebootToPXE;
            MnuIntelAMTRemoteRebootToPXE.Click += MnuIntelAMTRemoteRebootToPXE_Click;

            // This is the last child added to the submenu, and it sits at the bottom of the list.
            MnuIntelAMTRemoteRebootToDiagnostics.Name = "MnuIntelAMTRemoteRebootToDiagnostics";
            MnuIntelAMTRemoteRebootToDiagnostics.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.mnuIntelAMTRemoteRebootToDiagnostics;
            MnuIntelAMTRemoteRebootToDiagnostics.Click += MnuIntelAMTRemoteRebootToDiagnostics_Click;
        }

        #endregion
    }
}
