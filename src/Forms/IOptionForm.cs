using System;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// The options window of the program (full list or vault options).
    /// </summary>
    public interface IOptionForm : IDisposable
    {
        /// <summary>
        /// True when an option that only applies after a restart was changed.
        /// </summary>
        bool RestartRequired { get; }

        Form ToForm();
    }
}
