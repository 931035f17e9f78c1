using System;
using System.Diagnostics;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Facts about the Windows session the program runs in.
    /// </summary>
    public static class TerminalServicesHelper
    {
        /// <summary>
        /// The ID of this process's session, or -1 when it cannot be read.
        /// </summary>
        public static int GetTerminalServicesSessionID
        {
            get
            {
                try
                {
                    return Process.GetCurrentProcess().SessionId;
                }
                catch (Exception)
                {
                    return -1;
                }
            }
        }
    }
}
