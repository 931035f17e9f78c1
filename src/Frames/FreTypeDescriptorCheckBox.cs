using System;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// A type in a list where several may be chosen: a click checks or unchecks it.
    /// </summary>
    public class FreTypeDescriptorCheckBox : FreTypeDescriptorSelection
    {
        /// <summary>
        /// The data entry frame made for this type, once it was chosen.
        /// </summary>
        public FreBaseDataEntrySettings Frame
        {
            get { return FrameUserControl as FreBaseDataEntrySettings; }
            set { FrameUserControl = value; }
        }

        protected override void Choose()
        {
            if (DisableChangeTypes || !AllowChangeType)
            {
                return;
            }

            Selected = !Selected;
            OnSelectedChanged(EventArgs.Empty);
        }
    }
}
