/*
 * After the base setup, builds the controls and then fills the title and labels from the
 * application managers.
 */
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// About box: the program's image, name and version.
    /// </summary>
    public class FrmAbout : FrmBorder
    {
        #region Fields

        private Button butOk;
        private Label lblApplicationName;
        private Label lblVersion;
        private PictureBox pbLogo;

        #endregion Fields

        #region Methods

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            InitializeComponent();

            Text = ApplicationManager.ApplicationName;
            this.lblApplicationName.Text = ApplicationManager.ApplicationName;
            this.lblVersion.Text = SystemManager.AssemblyVersion;
            this.pbLogo.Image = ApplicationManager.Descriptor.ApplicationLarge;
        }

        /// <summary>
        /// OK is both the accept and the cancel button, so Enter and Escape each close the box with
        /// an OK result.
        /// </summary>
        private void InitializeComponent()
        {
            this.pbLogo = new PictureBox();
            this.lblApplicationName = new Label();
            this.lblVersion = new Label();
            this.butOk = new Button();
            SuspendLayout();

            this.pbLogo.Location = new Point(12, 12);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new Size(64, 64);
            this.pbLogo.SizeMode = PictureBoxSizeMode.Zoom;

            this.lblApplicationName.AutoSize = true;
            this.lblApplicationName.Font = new Font(SystemFonts.DefaultFont.FontFamily, 12F, FontStyle.Bold);
            this.lblApplicationName.Location = new Point(90, 16);
            this.lblApplicationName.Name = "lblApplicationName";
            this.lblApplicationName.Tag = "[Value]";

            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new Point(92, 48);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Tag = "[Value]";

            this.butOk.DialogResult = DialogResult.OK;
            this.butOk.Location = new Point(277, 92);
            this.butOk.Name = "butOk";
            this.butOk.Size = new Size(75, 23);
            this.butOk.Text = "OK";

            AcceptButton = this.butOk;
            CancelButton = this.butOk;
            ClientSize = new Size(364, 127);
            Controls.Add(this.pbLogo);
            Controls.Add(this.lblApplicationName);
            Controls.Add(this.lblVersion);
            Controls.Add(this.butOk);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmAbout";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion Methods
    }
}
