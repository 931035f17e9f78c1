/*
 * Represents a session reached through a parent connection result and driven by messages to the
 * parent's embedded RDP view. It reports closed when either it or its parent is closed. Focus
 * brings the parent forward and sends a Focus message tagged with the jump command ID; closing
 * sends a SessionClose message instead of ending a process. When the parent is not an
 * EmbededConnectionResult or its view is not a FreEmbeddedRDP, Focus and Close do nothing.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Forms;

namespace Daldevel.RemoteDesktopManager.Business.Connectors.Results
{
    public class JumpedConnectionResult : ConnectionResult
    {
        public JumpedConnectionResult(ConnectionType connectionType, Connection connection, OpenConnectionMode openConnectionMode, ConnectionResult parent)
            : base(connectionType, connection, openConnectionMode, Managers.SystemManager.Process)
        {
            Parent = parent;
        }

        public override bool IsClosed
        {
            get { return base.IsClosed || Parent.IsClosed; }
            set { base.IsClosed = value; }
        }

        public ConnectionResult Parent { get; private set; }

        public override bool IsOpenedEmbedded { get { return true; } }

        public override void Focus()
        {
            Action action = null;

            var embededView = GetEmbeddedView();

            if (embededView == null)
            {
                return;
            }

            // Records whether this connection was the main form's current one before focusing; if
            // focusing changed that, reselection is queued through ThreadManager.Push with a value
            // of 100.
            var select = (Managers.UIManager.FrmMain).CurrentConnection == Connection;

            if (Parent is EmbededConnectionResult)
            {
               (Parent as EmbededConnectionResult).Focus();
            }

            embededView.SendMessage("RDMCmd", Connection.JumpCommand.ID, JumpMessageType.Focus);

            if (select && (Managers.UIManager.FrmMain).CurrentConnection != Connection)
            {
                if (action == null)
                {
                    action = () => { ((IConnectionSource)Managers.UIManager.FrmMain).SelectConnection(Connection); };
                }

                Managers.ThreadManager.Push(action, 100);
            }
        }

        protected override void DoClose()
        {
            var embeddedView = GetEmbeddedView();

            if (embeddedView == null)
            {
                return;
            }

            // Unlike the base DoClose, no after-close notification is sent and hasClosed is not
            // set here.
            embeddedView.SendMessage("RDMCmd", Connection.JumpCommand.ID, JumpMessageType.SessionClose);
        }

        private Frames.Embedded.FreEmbeddedRDP GetEmbeddedView()
        {
            var parent = (Parent as EmbededConnectionResult);

            if (parent == null)
            {
                return null;
            }

            return (parent.Container.EmbeddedView as Frames.Embedded.FreEmbeddedRDP);
        }

    }
}
