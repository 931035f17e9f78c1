using System.Drawing;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Base for the descriptors of data entry types.
    /// </summary>
    public abstract class DataEntryConnectionTypeDescriptor : BaseConnectionTypeDescriptor, IConnectionTypeDescriptor<DataEntryConnectionType, FreBaseDataEntrySettings>
    {
        #region Constructors

        protected DataEntryConnectionTypeDescriptor(string name, DataEntryConnectionType connectionType, Image smallImage, Image largeImage)
            : base(name, connectionType, smallImage, largeImage)
        {
        }

        #endregion

        #region Properties

        public DataEntryConnectionType ConnectionType
        {
            get { return (DataEntryConnectionType)this.TypeValue; }
        }

        public override string TypeID
        {
            get { return Managers.DataEntryConnectionTypeManager.GetTypeID(this.ConnectionType, this.SubType); }
        }

        public bool IsAddOn { get; set; }

        #endregion

        #region Methods

        public virtual FreBaseDataEntrySettings CreateEditor(ConnectionEditMode connectionEditMode)
        {
            return null;
        }

        public virtual bool IsOfType(DataEntryConnectionType connectionType, string connectionSubType)
        {
            if (connectionType != this.ConnectionType)
            {
                return false;
            }

            return string.IsNullOrEmpty(this.SubType) || string.Equals(this.SubType, connectionSubType, System.StringComparison.OrdinalIgnoreCase);
        }

        public override bool IsOfType(object connectionType, string connectionSubType)
        {
            return connectionType is DataEntryConnectionType && this.IsOfType((DataEntryConnectionType)connectionType, connectionSubType);
        }

        #endregion
    }
}
