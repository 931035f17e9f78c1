using System;
using System.Drawing;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Frames.Embedded;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// A window that hosts the view of an opened entry: a tab of the main window or an undocked
    /// window.
    /// </summary>
    public interface IFormConnectionContainer : IForm
    {
        event EventHandler TitleChanged;

        bool CanClose { get; }

        Connection Connection { get; }

        FreEmbeddedView EmbeddedView { get; }

        FrmUndockedContainer FrmUndockedContainer { get; }

        string GroupTab { get; set; }

        Image Image { get; set; }

        bool IsConnected { get; set; }

        string Title { get; set; }

        void RefreshToolTip(bool force = false);
    }
}
