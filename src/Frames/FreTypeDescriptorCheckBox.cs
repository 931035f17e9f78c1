using System;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// A type in a list where several may be chosen: a click checks or unchecks it.
    /// </summary>
    public class FreTypeDescriptorCheckBox : FreTypeDescriptorSelection
    {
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
