/*
 * Provides a browser-style toolbar whose buttons, and the Enter key in the address box, pass every
 * action to an IWebBrowserToolbarController assigned from outside. The click handlers return
 * quietly while Controller is null. ExecuteTypingMacro and SetControlStates use Controller
 * directly, so it must be set before either is called. The owner pushes display state in through
 * Favicon, StatusImage, Url and the context menu. It calls SetControlStates to match button
 * enablement to the controller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    public partial class FreWebBrowserToolBar : UserControl
    {
        public FreWebBrowserToolBar()
        {
            InitializeComponent();

            // Images are assigned here, after InitializeComponent has created the buttons; before
            // that call the button fields are still null.
            butBack.Image = Properties.Resources.RibbonBackwardSmall;
            butStop.Image = Properties.Resources.RibbonStopSmall;
            butRefresh.Image = Properties.Resources.RibbonRefreshSmall;
            butForward.Image = Properties.Resources.RibbonForwardSmall;
            butFillLogin.Image = Properties.Resources.RibbonCredentialsSmall;
            butTypingMacro.Image = Properties.Resources.RibbonExecuteMacroSmall;
        }

        public IWebBrowserToolbarController Controller { get; set; }

        public Image Favicon
        {
            get
            {
                // When no favicon is set, or after null has been assigned, the getter returns the
                // generic web icon, so callers never receive null from it.
                if (picFavicon.Image == null) return Properties.Resources.RibbonWebSmall;
                return picFavicon.Image;
            }

            set { picFavicon.Image = value; }
        }

        public Image StatusImage
        {
            set { picStatus.Image = value; }
        }

        public ContextMenuStrip ToolbarContextMenuStrip
        {
            set
            {
                // The same menu is attached to both the status picture and the panel, so
                // right-clicking either of them opens it.
                picStatus.ContextMenuStrip = value;
                panel1.ContextMenuStrip = value;
            }
        }

        public string Url
        {
            get { return txtUrl.Text; }

            set { txtUrl.Text = value; }
        }

        public void ExecuteTypingMacro()
        {
            Controller.ExecuteTypingMacro();
        }

        public void SetControlStates()
        {
            // The four flags are read fresh from the controller on each call and nothing is
            // cached, so the buttons keep stale states until this is called again.
            butFillLogin.Enabled = Controller.SupportAutoFillLogin;
            butTypingMacro.Enabled = Controller.SupportTypingMacro;
            butBack.Enabled = Controller.CanGoBack;
            butForward.Enabled = Controller.CanGoForward;
        }

        public void StartProgressRoller()
        {
            // This writes the same picture box as StatusImage, so the next StatusImage assignment
            // replaces the roller.
            picStatus.Image = Properties.Resources.ProgressRoller;
        }

        private void butFillLogin_Click(object sender, EventArgs e)
        {
            if (Controller == null) return;
            bool foo;
            // Passes false and throws away the out value, so nothing the controller reports back
            // reaches the button.
            Controller.FillAutoLogin(false, out foo);
        }

        private void butGo_Click(object sender, EventArgs e)
        {
            if (Controller == null) return;
            Controller.Navigate();
        }

        private void butForward_Click(object sender, EventArgs e)
        {
            if (Controller == null) return;
            Controller.GoForward();
        }

        private void butPrevious_Click(object sender, EventArgs e)
        {
            if (Controller == null) return;
            Controller.GoBack();
        }

        private void butRefresh_Click(object sender, EventArgs e)
        {
            if (Controller == null) return;
            Controller.RefreshPage();
        }

        private void butStop_Click(object sender, EventArgs e)
        {
            if (Controller == null) return;
            Controller.Stop();
        }

        private void butTypingMacro_Click(object sender, EventArgs e)
        {
            ExecuteTypingMacro();
        }

        private void txtUrl_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter with a controller present starts navigation; marking the key handled
            // stops the text box from processing that Enter any further.
            if (e.KeyCode != Keys.Enter || this.Controller == null) return;

            Controller.Navigate();
            e.Handled = true;
        }
    }
}
