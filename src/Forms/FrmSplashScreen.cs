/*
 * Borderless start-up window, always on top and centered on the screen. The constructor fills it
 * with the application's large image, its name in bold 14-point type and the assembly version,
 * taken from ApplicationManager and SystemManager. Because the window has no border, OnPaint draws
 * a solid frame around the client area.
 */
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Window shown while the program starts: its image, name and version on a plain panel.
    /// </summary>
    public class FrmSplashScreen : Form
    {
        #region Constructors

        public FrmSplashScreen()
        {
            // With no border or title bar the window has no edge of its own, so OnPaint draws it.
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            BackColor = SystemColors.Window;
            ClientSize = new Size(400, 140);

            PictureBox pbLogo = new PictureBox();
            pbLogo.Location = new Point(20, 30);
            pbLogo.Size = new Size(80, 80);
            pbLogo.SizeMode = PictureBoxSizeMode.Zoom;
            pbLogo.Image = ApplicationManager.Descriptor.ApplicationLarge;

            Label lblApplicationName = new Label();
            lblApplicationName.AutoSize = true;
            lblApplicationName.Font = new Font(SystemFonts.DefaultFont.FontFamily, 14F, FontStyle.Bold);
            lblApplicationName.Location = new Point(115, 40);
            lblApplicationName.Text = ApplicationManager.ApplicationName;

            Label lblVersion = new Label();
            lblVersion.AutoSize = true;
            lblVersion.Location = new Point(117, 80);
            lblVersion.Text = SystemManager.AssemblyVersion;

            Controls.Add(pbLogo);
            Controls.Add(lblApplicationName);
            Controls.Add(lblVersion);
        }

        #endregion Constructors

        #region Methods

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The frame is drawn after the base painting so the background does not cover it.
            // ClientRectangle spans the whole window because there is no border.
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        #endregion Methods
    }
}
