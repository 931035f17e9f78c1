using System.ComponentModel;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.AddOn.Controls
{
    /// <summary>
    /// Text box that masks its text as a password and can reveal it on demand.
    /// </summary>
    public class PasswordTextBox : TextBox
    {
        #region Fields

        private bool isRevealed;
        private char maskChar;
        private bool useSystemMask = true;

        #endregion Fields

        #region Constructors

        public PasswordTextBox()
        {
            base.UseSystemPasswordChar = true;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Whether passwords may be revealed at all (a data source setting); false keeps every
        /// password box masked.
        /// </summary>
        public static bool AllowRevealPassword { get; set; } = true;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsRevealed
        {
            get { return this.isRevealed; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Password
        {
            get { return Text; }
            set { Text = value; }
        }

        [DefaultValue('\0')]
        public new char PasswordChar
        {
            get { return this.maskChar; }
            set
            {
                this.maskChar = value;
                ApplyMask();
            }
        }

        [DefaultValue(true)]
        public new bool UseSystemPasswordChar
        {
            get { return this.useSystemMask; }
            set
            {
                this.useSystemMask = value;
                ApplyMask();
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Shows the text in clear when reveal is true, masks it again otherwise.
        /// </summary>
        public void ForceReveal(bool reveal)
        {
            this.isRevealed = reveal && AllowRevealPassword;
            ApplyMask();
        }

        private void ApplyMask()
        {
            if (this.isRevealed)
            {
                base.UseSystemPasswordChar = false;
                base.PasswordChar = '\0';
                return;
            }

            base.UseSystemPasswordChar = this.useSystemMask;
            base.PasswordChar = this.maskChar;
        }

        #endregion Methods
    }
}
