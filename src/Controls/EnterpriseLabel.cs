/*
 * Red notice label that is visible only while a license is missing. Mode chooses both the message
 * and the check: Jump licensing for Jump, Enterprise edition otherwise.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Controls
{
    public class EnterpriseLabel : Label
    {
        public enum EnterpriseLabelMode
        {
            Default,
            Jump
        }

        private EnterpriseLabelMode _mode = EnterpriseLabelMode.Default;

        public EnterpriseLabelMode Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }
        /// <summary>
        /// Setting Text does nothing, so designer or caller values cannot replace the message;
        /// InitLayout writes it through base.Text.
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set { }
        }

        public void SetControlStates()
        {
            Visible = !IsRegistered();
        }

        /// <summary>
        /// Mode must be set before layout starts, since the message and first visibility are chosen
        /// here.
        /// </summary>
        protected override void InitLayout()
        {
            base.InitLayout();

            switch (Mode)
            {
                case EnterpriseLabelMode.Jump:
                    base.Text = UIResources.lblRequiresRemoteDesktopManagerJumpLicensing;
                    break;
                default:
                    base.Text = string.Format(UIResources.lblOnlyAvailableInTheXEdition, RegistrationManager.EnterpriseLabel);
                    break;
            }
            ForeColor = System.Drawing.Color.Red;
            // The label is also shown while UIManager is not initialized; SetControlStates later
            // re-checks only the license.
            Visible = !IsRegistered() || !UIManager.Initialized;
        }

        private bool IsRegistered()
        {
            switch (Mode)
            {
                case EnterpriseLabelMode.Jump:
                    return RegistrationManager.IsRegisteredJump;

                default:
                    return RegistrationManager.IsEnterpriseEdition;
            }

        }
    }
}
