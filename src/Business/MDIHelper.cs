/*
 * Activates an MDI child by sending WM_MDINEXT to the form's MDI client, starting from a
 * neighbouring child of the target. Window updates on the parent are locked for the switch and
 * unlocked in the finally block, including on the early returns.
 */
using System;
using System.Windows.Forms;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
    public static class MDIHelper
    {
        private const int WM_MDINEXT = 0x0224;

        public static void ActivateMDIChild(Form parent, Form childToActivate)
        {
            WindowUtils.LockWindowUpdate(parent);
            try
            {
                var mdiClient = GetMDIClient(parent);
                var baseControlIndex = mdiClient.Controls.IndexOf(childToActivate);

                // A form that is not among the MDI client's children is just brought to the front.
                if (baseControlIndex < 0)
                {
                    childToActivate.BringToFront();
                    return;
                }


                // The neighbour is the child before the target in the control list, or the second
                // child when the target is first; target index 3 uses index 2, target index 0 uses
                // index 1.
                int controlToSwitch;
                if (baseControlIndex == 0)
                {
                    controlToSwitch = 1;
                }
                else
                {
                    controlToSwitch = baseControlIndex - 1;
                }

                // Only reached with a lone child at index 0, which has no neighbour, so no message
                // is sent.
                if (mdiClient.Controls.Count <= controlToSwitch)
                {
                    return;
                }

                var control = mdiClient.Controls[controlToSwitch];
                // WM_MDINEXT treats a zero lParam as next and nonzero as previous, so from the
                // child after the first the step goes back to it, otherwise forward.
                var param = new IntPtr(baseControlIndex == 0 ? 1 : 0);

                WinAPI.SendMessage(mdiClient.Handle, WM_MDINEXT, control.Handle, param);
                mdiClient.Select();

            }
            finally
            {
                WindowUtils.UnlockWindowUpdate();
            }
        }

        /// <summary>
        /// Returns the first MdiClient among the form's direct controls, or null; ActivateMDIChild
        /// uses the result without a null check, so its parent must be an MDI container.
        /// </summary>
        public static MdiClient GetMDIClient(Form parent)
        {
            foreach (Control control in parent.Controls)
            {
                if (control is MdiClient)
                {
                    return (MdiClient)control;
                }
            }
            return null;
        }
    }
}
