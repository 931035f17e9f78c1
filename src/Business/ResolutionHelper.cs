using System.Collections.Generic;
using System.Drawing;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Business
{
	/// <summary>
	/// Contains screen resolution helper
	/// </summary>
	public static class ResolutionHelper
	{
		/// <summary>
		/// Gets all the available resolutions.
		/// </summary>
		/// <value>The resolutions.</value>
		public static Size[] Resolutions
		{
			get
			{
                WinAPI.DEVMODE devMode = new WinAPI.DEVMODE();
				int count = 0;
				List<Size> resolutions = new List<Size>();
                // Asks for display mode indexes 0, 1, 2 and so on until EnumDisplaySettings
                // returns false. A null device name means the current display. The same size can
                // be listed more than once, once for each colour depth or refresh rate.
                while (WinAPI.EnumDisplaySettings(null, count, ref devMode))
				{
					resolutions.Add(new Size(devMode.dmPelsWidth, devMode.dmPelsHeight));

					count++;
				}

				return resolutions.ToArray();
			}
		}
	}
}
