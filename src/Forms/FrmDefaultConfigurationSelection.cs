/*
 * Three-choice prompt whose answer is read from DialogResult: OK for Apply, Yes for Registration
 * only, Ignore for Ignore.
 */
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Asks what to do with a new default configuration file: apply it (OK), take only its
    /// registration (Yes, when RegistrationOnlyEnabled) or ignore it (Ignore).
    /// </summary>
    public class FrmDefaultConfigurationSelection : FrmChoiceMessage
    {
        private Button butRegistrationOnly;

        public FrmDefaultConfigurationSelection()
        {
            MessageText = "A new default configuration is available. Do you want to apply it, use only its registration, or ignore it?";
            MessageImage = System.Drawing.SystemIcons.Question.ToBitmap();
        }

        /// <summary>
        /// Passes straight through to the button, so it only works after DoInitializeComponent has
        /// created it.
        /// </summary>
        public bool RegistrationOnlyEnabled
        {
            get { return this.butRegistrationOnly.Enabled; }
            set { this.butRegistrationOnly.Enabled = value; }
        }

        /// <summary>
        /// Escape maps to Ignore and Enter maps to Apply.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            Button butIgnore = AddChoice("butIgnore", "Ignore", DialogResult.Ignore, null);
            this.butRegistrationOnly = AddChoice("butRegistrationOnly", "Registration only", DialogResult.Yes, null);
            AcceptButton = AddChoice("butApply", "Apply", DialogResult.OK, null);
            CancelButton = butIgnore;
            ClientSize = new System.Drawing.Size(450, 160);
            Name = "FrmDefaultConfigurationSelection";
        }
    }
}
