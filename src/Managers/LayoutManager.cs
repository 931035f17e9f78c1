/*
 * Restores and saves the docking layout through XML files named by FileManager, and writes a
 * default layout file from the dock manager on first load. Restore and save failures are only
 * logged.
 */
using System;
using System.IO;
using Daldevel.RemoteDesktopManager.Decorators;
using Daldevel.RemoteDesktopManager.Properties;
using DevExpress.XtraBars.Docking;

namespace Daldevel.RemoteDesktopManager.Managers
{
	public static class LayoutManager
	{
	    /// <summary>
	    /// A null dock manager does nothing, including no toolbar layout load. The default file is
	    /// written before any restore, so it captures the layout as built rather than a saved one.
	    /// </summary>
	    public static void LoadLayout(DockManager dockManager)
	    {
	        if (dockManager == null)
	        {
	            return;
	        }

            if (!File.Exists(FileManager.DefaultLayoutFileName))
            {
                FileManager.SaveDefaultLayout(dockManager);
            }

            if (File.Exists(FileManager.CurrentOptionLayoutFileName))
            {
                try
                {
                    dockManager.RestoreFromXml(FileManager.CurrentOptionLayoutFileName);
                }
                catch (Exception exc)
                {
                    LogManager.LogSilentError(exc, true);
                }
            }
            else
            {
                // Without a saved current layout, the panes handled by HideDefaultPanes start
                // hidden.
                HideDefaultPanes();
            }

            DecoratorManager.RibbonControlDecorator.LoadQuickToolbarLayout();
	    }

	    /// <summary>
	    /// Any exception is caught and logged, including one raised when dockManager is null.
	    /// </summary>
	    public static void SaveLayout(DockManager dockManager)
	    {
            try
            {
                dockManager.SaveLayoutToXml(FileManager.CurrentOptionLayoutFileName);
            }
            catch (Exception exc)
            {
                LogManager.LogSilentError(exc, true);
            }
	    }

		static void HideDefaultPanes()
		{
		    // Only the DockHyperV pane is hidden here.
		    DecoratorManager.DockingControlDecorator.DockHyperV.Visible = false;
		}
       
	}
}
