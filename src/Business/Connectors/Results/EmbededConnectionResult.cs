/*
 * Tracks a connection opened inside an embedded container in the main window. Each time it is
 * read, the Container property finds the live container by scanning the main form's MDI children
 * for a connected container with this connection's ID. The undock flags, the view, Focus and
 * DoClose all go through that lookup, and fall back to false, null or doing nothing when no
 * container matches. Closed state is kept in a private flag that only Disconnect sets.
 */
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Managers;
using System.Diagnostics;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Business.Connectors.Results
{
    public class EmbededConnectionResult : ConnectionResult
    {
        /// <summary>
        /// Set only by Disconnect, and never cleared. IsClosed reports this flag rather than the
        /// container's state.
        /// </summary>
        private bool disconnected;

        /// <summary>
        /// The base result starts with SystemManager.Process as its process; AssignProcess can
        /// later replace it.
        /// </summary>
        public EmbededConnectionResult(ConnectionType connectionType, Connection connection, OpenConnectionMode openConnectionMode) : base(connectionType, connection, openConnectionMode, SystemManager.Process)
        {
        }

        public FrmEmbeddedContainer Container
        {
            get
            {
                // The direct cast requires every MDI child to be a FrmEmbeddedContainer. The first
                // connected container with a matching ID is returned, and a disconnected container
                // for the same ID is skipped.
                foreach (Form child in UIManager.FrmMain.MdiChildren)
                {
                    var frmEmbeddedContainer = (FrmEmbeddedContainer)child;

                    var conn = frmEmbeddedContainer.Connection;

                    if (conn != null && (conn.ID == Connection.ID && frmEmbeddedContainer.IsConnected))
                    {
                        return frmEmbeddedContainer;
                    }
                }

                return null;
            }
        }

        public override bool IsClosed
        {
            get
            {
                if (IsOpenedEmbedded) 
                {
                    var container = Container; 
                }
                return disconnected;
            }
        }

        public override bool IsOpenedEmbedded
        {
            get
            {
                return true;
            }
        }

        public override bool IsUndocked
        {
            get
            {
                var frm = Container;

                if (frm == null)
                {
                    return false;
                }

                return frm.IsUndocked;
            }
        }

        public override bool IsUndockedFullWorkAreaScreen
        {
            get
            {
                var frm = Container;

                if (frm == null)
                {
                    return false;
                }

                return frm.IsUndockedFullWorkAreaScreen;
            }
        }

        public FreEmbeddedView View
        {
            get
            {
                var frm = Container;

                if (frm == null)
                {
                    return null;
                }

                return frm.EmbeddedView;
            }
        }

        public void AssignProcess(Process process)
        {
            Process = process;
        }

        /// <summary>
        /// The flag is set before NotifyAfterClose, so handlers run by that notification already
        /// see IsClosed as true.
        /// </summary>
        public void Disconnect()
        {
            disconnected = true;
            NotifyAfterClose();
        }

        public override void Focus()
        {
            var frm = Container;

            if (frm == null)
            {
                return;
            }

            // A minimized main form is restored first, so the activated child becomes visible.
            if (UIManager.FrmMain.WindowState == FormWindowState.Minimized)
            {
                UIManager.RestoreApplication(UIManager.FrmMain, false);
            }

            UIManager.FrmMain.ActivateMdiChild(frm);
        }

        /// <summary>
        /// The container is looked up on the calling thread. Only the close call is sent through
        /// ThreadManager.Invoke, and nothing happens when no connected container matches.
        /// </summary>
        protected override void DoClose()
        {
            var frm = Container;

            if (frm == null)
            {
                return;
            }

            ThreadManager.Invoke(
                new MethodInvoker(
                    () =>
                    {
                        EmbeddedViewManager.Close(frm);
                        return;
                    }));
        }
    }
}
