/*
 * Abstract record of one open session: the constructor sets its ID, connection ID, type, subtype,
 * title, opened mode and start time, and none of these can change afterwards. Subclasses must
 * supply how the session is closed and focused.
 */
using System;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public abstract class OpenedConnection
    {
        protected OpenedConnection(string id, Guid connectionId, ConnectionType connectionType, string connectionSubType, string title, OpenedMode openedMode, DateTime startTime)
        {
            ID = id;
            ConnectionID = connectionId;
            ConnectionType = connectionType;
            Title = title;
            StartTime = startTime;
            ConnectionSubType = connectionSubType;
            OpenedMode = openedMode;
        }

        public string ConnectionSubType { get; private set; }

        public ConnectionType ConnectionType { get; private set; }

        public string ID { get; private set; }

        public Guid ConnectionID { get; private set; }

        /// <summary>
        /// Uses the default small icon for this type and subtype; subclasses may override it to
        /// show their own image.
        /// </summary>
        public virtual System.Drawing.Image Image
        {
            get
            {
                return ImageManager.GetDefaultSmallImage(ConnectionType, ConnectionSubType);
            }
        }

        public OpenedMode OpenedMode { get; private set; }

        public DateTime StartTime { get; private set; }

        public string Title { get; private set; }

        public abstract void Close();
        public abstract void Focus();
    }
}
