/*
 * A thin bar for a full-screen session: a centred caption label filling the width and a
 * right-docked Restore button that asks the linked FrmUndockedContainer to toggle full screen.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Forms;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Bar shown on top of a session in full screen: its caption and a button to leave full
    /// screen.
    /// </summary>
    public class FreEmbeddedFullscreenToolbar : FreBase
    {
        private Button butRestore;
        private Label lblCaption;

        [DefaultValue("")]
        public string Caption
        {
            get { return this.lblCaption.Text; }
            set { this.lblCaption.Text = value; }
        }

        [DefaultValue(false)]
        public bool Pinned { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FrmUndockedContainer UndockedContainer { get; set; }

        /// <summary>
        /// Restore does nothing while UndockedContainer is unset.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            this.lblCaption = new Label();
            this.butRestore = new Button();
            SuspendLayout();

            this.lblCaption.Dock = DockStyle.Fill;
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Tag = "[Value]";
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.butRestore.Dock = DockStyle.Right;
            this.butRestore.Name = "butRestore";
            this.butRestore.Text = "Restore";
            this.butRestore.Click += (sender, e) =>
            {
                if (UndockedContainer != null)
                {
                    UndockedContainer.ToggleFullScreen();
                }
            };

            Controls.Add(this.lblCaption);
            Controls.Add(this.butRestore);
            Height = 24;
            ResumeLayout(false);
        }
    }
}
