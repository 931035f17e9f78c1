/*
 * Stores refresh callbacks in static fields, so every MainMenuManager instance shares them.
 */
using System;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public partial class MainMenuManager
    {
        /// <summary>
        /// Takes no arguments, unlike the two EventHandler fields below.
        /// </summary>
        private static Action OnFullRefreshAction;
        private static EventHandler OnTreeRefreshRequestedHandler;
        private static EventHandler OnHubRefreshRequestRequestedHandler;
    }
}
