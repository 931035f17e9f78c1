/*
 * Lets callers get the base selection's descriptor as a ConnectionTypeDescriptor and its frame as
 * a FreBaseConnectionSettings, while both stay stored in the base members.
 */
using System.ComponentModel;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// A session type in the entry editor, with the settings frame made for it.
    /// </summary>
    public class FreConnectionTypeSelection : FreTypeDescriptorSelection
    {
        #region Properties

        [Browsable(false)]
        public ConnectionTypeDescriptor ConnectionTypeDescriptor
        {
            get { return TypeDescriptor; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FreBaseConnectionSettings Frame
        {
            // The as cast makes a stored frame of any other type read back as null instead of
            // throwing.
            get { return FrameUserControl as FreBaseConnectionSettings; }
            set { FrameUserControl = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new ConnectionTypeDescriptor TypeDescriptor
        {
            // Same rule here: a base descriptor that is not a ConnectionTypeDescriptor reads back
            // as null.
            get { return base.TypeDescriptor as ConnectionTypeDescriptor; }
            set { base.TypeDescriptor = value; }
        }

        #endregion Properties
    }
}
