/*
 * Represents a session shown inside an embedded container form. It passes a null ID to the base
 * and routes its icon, closing and focusing through that container.
 */
using System;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Image = System.Drawing.Image;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class OpenedConnectionEmbedded : OpenedConnection
    {
        public OpenedConnectionEmbedded(Guid connectionId, ConnectionType connectionType, string connectionSubType, string title, OpenedMode openedMode, DateTime startTime, FrmEmbeddedContainer embeddedContainer)
            : base(null, connectionId, connectionType, connectionSubType, title, openedMode, startTime)
        {
            EmbeddedContainer = embeddedContainer;
        }

        public FrmEmbeddedContainer EmbeddedContainer { get; private set; }

        public override Image Image
        {
            get
            {
                // Prefers the container's own image and falls back to the type default when either
                // the container or its image is null.
                if (EmbeddedContainer != null && EmbeddedContainer.Image != null)
                {
                    return EmbeddedContainer.Image;
                }

                return base.Image;
            }
        }

       
        public override void Close()
        {
            EmbeddedViewManager.Close(EmbeddedContainer);
        }

        public override void Focus()
        {
            // A minimized or hidden main window is restored first, so that activating the child
            // form brings it into view.
            if (UIManager.FrmMain.WindowState == System.Windows.Forms.FormWindowState.Minimized || !UIManager.FrmMain.Visible)
            {
                UIManager.RestoreApplication(UIManager.FrmMain, false);
            }
            UIManager.FrmMain.ActivateMdiChild(this.EmbeddedContainer);
        }
    }
 
}
