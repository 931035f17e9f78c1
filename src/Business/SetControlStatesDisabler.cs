/*
 * Suspends UIManager control-state updates for the span of a using block: the constructor disables
 * them and Dispose turns them back on.
 */
using System;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class SetControlStatesDisabler : IDisposable
    {
        public SetControlStatesDisabler()
        {
            UIManager.DisableSetControlStates();
        }

        public void Dispose()
        {
           UIManager.EnableSetControlStates();
        }
    }
}
