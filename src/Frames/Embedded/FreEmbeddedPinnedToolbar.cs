/*
 * Offers a single Close button filling a 120 by 30 frame. Clicking it closes the container form
 * held in FrmEmbeddedContainer, and does nothing while that property is null.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Forms;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Shown in a pinned tab whose session was closed: a button to close the tab.
    /// </summary>
    public class FreEmbeddedPinnedToolbar : FreBase
    {
        private Button butClose;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FrmEmbeddedContainer FrmEmbeddedContainer { get; set; }

        protected override void DoInitializeComponent()
        {
            this.butClose = new Button();
            this.butClose.Dock = DockStyle.Fill;
            this.butClose.Name = "butClose";
            this.butClose.Text = "Close";
            this.butClose.Click += (sender, e) =>
            {
                if (FrmEmbeddedContainer != null)
                {
                    FrmEmbeddedContainer.Close();
                }
            };
            Controls.Add(this.butClose);
            Size = new System.Drawing.Size(120, 30);
        }
    }
}
