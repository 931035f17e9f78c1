/*
 * Runs Chocolatey install, update and uninstall commands behind a modal runner window, and lists
 * installed packages through a lazily created local helper. Each command method hooks the window
 * to a new PackageService's events, starts the command and then shows the dialog, which is
 * disposed when it closes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers.Chocolatey;

namespace Daldevel.RemoteDesktopManager.Managers
{
	static class ChocolateyManager
	{
		#region Private Member

		private static ChocolateyLocalHelper chocolateyLocalHelper;

		#endregion

		#region Private Property

		/// <summary>
		/// Created on first access and reused for every later Installed call.
		/// </summary>
		private static ChocolateyLocalHelper ChocolateyLocalHelper
		{
			get
			{
				if(chocolateyLocalHelper == null)
				{
					chocolateyLocalHelper = new ChocolateyLocalHelper();
				}

				return chocolateyLocalHelper;
			}
		}

		#endregion

		#region Public Methods

        public static void InstallPackage(string name)
        {
            // A null or empty name returns without showing any window.
            if (string.IsNullOrEmpty(name)) { return; }
            using (FrmChocolateyCommandRunner frm = new FrmChocolateyCommandRunner())
            {
                var Service = new PackageService();
                Service.RunFinshed += frm.RunFinshed;
                Service.LineChanged += frm.LineChanged;
                Service.InstallPackage(name);
                // The command starts before ShowDialog, with the handlers already attached, and
                // the call blocks until the window closes.
                frm.ShowDialog();
            }
        }

	    public static void UpdatePackage(string name)
	    {
            if (string.IsNullOrEmpty(name)) { return; }
            
            using (FrmChocolateyCommandRunner frm = new FrmChocolateyCommandRunner())
			{
                var Service = new PackageService();
                Service.RunFinshed += frm.RunFinshed;
                Service.LineChanged += frm.LineChanged;
                // Unlike install and uninstall, the start message is also routed to LineChanged,
                // so it shows up as an output line.
                Service.RunStarted += frm.LineChanged;
                Service.UpdatePackage(name);
                frm.ShowDialog();
			}
        }

		public static List<ChocolateyPackage> Installed()
		{
			var chocoPackages = ChocolateyLocalHelper.ReloadFromDir(false);
			
			// Sorting by installed version descending, then by name with the stable OrderBy,
			// leaves packages with the same name newest first. Distinct in between uses the
			// package type's own equality.
			return chocoPackages.OrderByDescending(x => x.InstalledVersion, new PackagesSorter()).Distinct().OrderBy(x => x.Name).ToList();
		}

        public static void UninstallPackage(string name)
        {
            if (string.IsNullOrEmpty(name)) { return; }
            using (FrmChocolateyCommandRunner frm = new FrmChocolateyCommandRunner())
            {
                var Service = new PackageService();
                Service.RunFinshed += frm.RunFinshed;
                Service.LineChanged += frm.LineChanged;
                Service.UninstallPackage(name);
                frm.ShowDialog();
            }
		}

		#endregion
	}
}
