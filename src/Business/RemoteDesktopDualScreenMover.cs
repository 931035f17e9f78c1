/*
 * Waits for a started process's main window to appear and then moves it to a chosen display
 * monitor. Each instance adds itself to the static List when constructed and starts a 300 ms
 * timer. On each tick the timer is stopped. It is restarted only while the window is shorter than
 * 250 pixels, so the move happens at most once. An instance removes itself from List only when it
 * finds the process has exited; after a successful move it stays listed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Management.Automation;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
	public class RemoteDesktopDualScreenMover : IDisposable
	{
		static List<RemoteDesktopDualScreenMover> list = new List<RemoteDesktopDualScreenMover>();
		readonly Process process;
		private readonly DisplayMonitor displayMonitor;
		private readonly Timer timer = new Timer();
		
		public RemoteDesktopDualScreenMover(Process process, DisplayMonitor displayMonitor)
		{
			this.process = process;
			this.displayMonitor = displayMonitor;

			timer.Interval = 300;
			timer.Tick += this.Check;
			list.Add(this);

			timer.Start();
		}

		public static List<RemoteDesktopDualScreenMover> List
		{
			get { return list; }
			set { list = value; }
		}

		public void Dispose()
		{
			
		}

		private void Check(object sender, EventArgs e)
		{
			// The timer is stopped first so that a slow check cannot overlap the next tick. An
			// exception also leaves it stopped.
			timer.Stop();

			try
			{
				this.process.Refresh();


				if (BusinessHelper.HasExited(this.process))
				{
					list.Remove(this);
					return;
				}

				WinAPI.RECT rect;
				WinAPI.GetWindowRect(this.process.MainWindowHandle, out rect);

				// A window under 250 pixels tall is treated as not yet fully shown, and the check
				// repeats after another interval.
				if (rect.Height < 250)
				{
					timer.Start();
					return;
				}


				ScreenHelper.MoveToDisplayMonitor(this.process, this.displayMonitor);
			}
			catch (Exception)
			{
			}
		}
	}
}
