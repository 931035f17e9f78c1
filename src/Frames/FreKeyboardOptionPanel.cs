/*
 * Keyboard options page with three check boxes stacked in a scrolling top-down panel. Each check
 * box mirrors one boolean of the Option object. DoInitializeComponent creates the boxes, so it
 * must run before LoadOptionInControls or SaveOptionFromControls. Those two copy the values
 * between Option and the boxes, one for one.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Options;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Keyboard options page.
    /// </summary>
    public class FreKeyboardOptionPanel : FreBaseOptionPanel
    {
        #region Fields

        private FlowLayoutPanel pnlOptions;
        private CheckBox chkGrabInput;
        private CheckBox chkDisableEscapeCloseHotKey;
        private CheckBox chkDisableOpenOnEnterKey;

        #endregion Fields

        #region Methods

        public override void LoadOptionInControls(Option option)
        {
            this.chkGrabInput.Checked = option.GrabInput;
            this.chkDisableEscapeCloseHotKey.Checked = option.DisableEscapeCloseHotKey;
            this.chkDisableOpenOnEnterKey.Checked = option.DisableOpenOnEnterKey;
        }

        public override void SaveOptionFromControls(Option option)
        {
            option.GrabInput = this.chkGrabInput.Checked;
            option.DisableEscapeCloseHotKey = this.chkDisableEscapeCloseHotKey.Checked;
            option.DisableOpenOnEnterKey = this.chkDisableOpenOnEnterKey.Checked;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.pnlOptions = new FlowLayoutPanel { AutoScroll = true, Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Name = "pnlOptions", WrapContents = false };
            this.chkGrabInput = this.AddCheckBox("Grab the keyboard input in embedded sessions", "chkGrabInput");
            this.chkDisableEscapeCloseHotKey = this.AddCheckBox("Disable closing with the Escape key", "chkDisableEscapeCloseHotKey");
            this.chkDisableOpenOnEnterKey = this.AddCheckBox("Disable opening with the Enter key", "chkDisableOpenOnEnterKey");
            this.Controls.Add(this.pnlOptions);
            this.Name = "FreKeyboardOptionPanel";
        }

        /// <summary>
        /// Appends to pnlOptions, so pnlOptions must already exist. The order of the calls sets the
        /// top-to-bottom order of the boxes.
        /// </summary>
        private CheckBox AddCheckBox(string text, string name)
        {
            var checkBox = new CheckBox { AutoSize = true, Name = name, Text = text };
            this.pnlOptions.Controls.Add(checkBox);
            return checkBox;
        }

        #endregion Methods
    }
}
