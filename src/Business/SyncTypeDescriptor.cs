/*
 * Base for synchronizer type descriptors. It stores a SyncConnectionType as the base class's type
 * value and builds the type ID from that type and the sub type through Managers.SyncManager. It
 * matches entries by type and by an optional sub type, and each subclass implements Sync to fill a
 * result for a connection.
 */
using System.Drawing;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Base for the descriptors of synchronizer types; each fills the result of a synchronization run.
    /// </summary>
    public abstract class SyncTypeDescriptor : BaseConnectionTypeDescriptor
    {
        #region Constructors

        protected SyncTypeDescriptor(string name, SyncConnectionType connectionType, Image smallImage, Image largeImage)
            : base(name, connectionType, smallImage, largeImage)
        {
        }

        #endregion

        #region Properties

        public SyncConnectionType ConnectionType
        {
            // The base keeps the type as a general value; the cast back holds because the only
            // constructor passes a SyncConnectionType to the base.
            get { return (SyncConnectionType)this.TypeValue; }
        }

        public override string TypeID
        {
            get { return Managers.SyncManager.GetTypeID(this.ConnectionType, this.SubType); }
        }

        public abstract void Sync(SyncConnectionResult result, Connection connection);

        #endregion

        #region Methods

        public virtual bool IsOfType(SyncConnectionType connectionType, string connectionSubType)
        {
            if (connectionType != this.ConnectionType)
            {
                return false;
            }

            // A null or empty sub type on the descriptor matches any sub type; otherwise the two
            // must be equal ignoring case, so "Abc" matches "abc".
            return string.IsNullOrEmpty(this.SubType) || string.Equals(this.SubType, connectionSubType, System.StringComparison.OrdinalIgnoreCase);
        }

        public override bool IsOfType(object connectionType, string connectionSubType)
        {
            // Any other kind of object, null included, gives false before the cast is reached, so
            // the cast cannot throw.
            return connectionType is SyncConnectionType && this.IsOfType((SyncConnectionType)connectionType, connectionSubType);
        }

        #endregion
    }
}
