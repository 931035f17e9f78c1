using System;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using System.Threading;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// This class is used to disable the redirection folder on wow64 system
    /// Creating this object disables the redirection; call End() (or Dispose()) with same instance to restore the redirection.
    /// </summary>
    public class Wow64RedirectionDisabler : IDisposable
    {
        private readonly System.IntPtr ptr;
        private bool isWow64FsRedirectionDisabled;

        /// <summary>
        /// A Wow64RedirectionDisabler with a 100ms sleep
        /// </summary>
        /// <param name="sleep">Pause the current execution in order to let the Wow64 setting apply to any call from the current thread before disabling the redirectioon</param>
        public Wow64RedirectionDisabler(int sleep = 100)
        {
            // On a non-WOW64 process nothing is disabled and End() becomes a no-op.
            if (!SystemUtils.IsWow64()) return;
            // Redirection is disabled for the calling thread only, so End() must run on that same
            // thread; ptr keeps the old state for the revert.
            isWow64FsRedirectionDisabled = WinAPI.Wow64DisableWow64FsRedirection(ref ptr);
            if (sleep > 0)
                Thread.Sleep(sleep);

        }

        public void Dispose()
        {
            End();
        }

        public bool End()
        {
            if (!SystemUtils.IsWow64()) return true;
            // The guard makes repeated End or Dispose calls harmless once the revert has
            // succeeded.
            if (!isWow64FsRedirectionDisabled) return true;

            if (WinAPI.Wow64RevertWow64FsRedirection(ptr))
            {
                isWow64FsRedirectionDisabled = false;
                return true;
            }
            else
            {
                // On failure the flag stays set, so a later call can try the revert again.
                return false;
            }
        }
    }
}
