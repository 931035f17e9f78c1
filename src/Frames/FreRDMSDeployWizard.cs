using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Base of the steps of the server deployment and upgrade wizards: each step shows its part of
    /// the server instance, checks it and writes it back before the wizard moves on.
    /// </summary>
    public class FreRDMSDeployWizard : FreBase
    {
        /// <summary>
        /// The step edits the settings of an existing server instead of a new deployment.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool EditMode { get; set; }

        public virtual void LoadDataInControls(RDMSServerInstanceBase instance)
        {
            SetControlStates();
        }

        public virtual void SaveDataFromControls(RDMSServerInstanceBase instance)
        {
        }

        public virtual void SetControlStates()
        {
        }

        /// <summary>
        /// True when the step's fields allow moving to the next step.
        /// </summary>
        public virtual bool ValidateData()
        {
            return true;
        }
    }
}
