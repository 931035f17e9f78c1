/*
 * Pairs UIManager.BeginUpdate with UIManager.EndUpdate for use in a using block, passing the
 * checkOnline flag to the end call.
 */
using System;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public class UIBeginUpdate : IDisposable
    {
        private readonly bool checkOnline;

        public UIBeginUpdate() : this(false)
        {}

        public UIBeginUpdate(bool checkOnline)
        {
            this.checkOnline = checkOnline;

            UIManager.BeginUpdate();
        }

        /// <summary>
        /// Each Dispose calls EndUpdate again, so an instance should be disposed exactly once.
        /// </summary>
        public void Dispose()
        {
            UIManager.EndUpdate(checkOnline);
        }
    }
}
