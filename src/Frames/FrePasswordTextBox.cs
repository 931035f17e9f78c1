/*
 * A 52 by 24 pixel strip of two buttons acting on a separate PasswordTextBox assigned through
 * TextBox. The reveal button toggles whether the password is shown, and the generate button
 * replaces it with a value from FrmPasswordGenerator. SetControlStates recomputes visibility and
 * enabled state from the Can flags, the security settings and the text box's own state. It runs
 * only when TextBox is set and after each reveal, so other changes need an explicit call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Buttons placed beside a password box: one shows or hides the password (when revealing is
    /// allowed), the other fills it from the password generator. Revealing the password of an
    /// entry (TouchConnection) is recorded as a view of it.
    /// </summary>
    public class FrePasswordTextBox : FreBase
    {
        #region Fields

        private Button butGenerate;
        private Button butReveal;
        private PasswordTextBox textBox;

        #endregion Fields

        #region Properties

        [DefaultValue(false)]
        public bool CanGeneratePassword { get; set; }

        [DefaultValue(false)]
        public bool CanRevealPassword { get; set; }

        /// <summary>
        /// Reveal stays possible even where the security settings would refuse it.
        /// </summary>
        [DefaultValue(false)]
        public bool ForceRevealEnabled { get; set; }

        [DefaultValue(null)]
        public PasswordTextBox TextBox
        {
            get { return this.textBox; }
            set
            {
                this.textBox = value;
                SetControlStates();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Connection TouchConnection { get; set; }

        #endregion Properties

        #region Methods

        public void SetControlStates()
        {
            bool hasTextBox = this.textBox != null;
            // Reveal is allowed when forced, or when revealing is not disabled and is allowed by
            // SecurityManager. For example, RevealPasswordDisabled set to true blocks it unless
            // ForceRevealEnabled is set.
            bool revealAllowed = ForceRevealEnabled || (!SecurityManager.RevealPasswordDisabled && SecurityManager.AllowRevealPassword);

            this.butReveal.Visible = CanRevealPassword;
            this.butReveal.Enabled = hasTextBox && revealAllowed && this.textBox.Enabled;
            this.butGenerate.Visible = CanGeneratePassword;
            // Generating also needs a writable box, since it overwrites the password.
            this.butGenerate.Enabled = hasTextBox && this.textBox.Enabled && !this.textBox.ReadOnly;

            if (hasTextBox)
            {
                FrmBase.SetViewButtonText(this.textBox, this.butReveal);
            }
        }

        protected override void DoInitializeComponent()
        {
            this.butReveal = new Button();
            this.butGenerate = new Button();
            SuspendLayout();

            this.butReveal.Image = Resources.RibbonViewSmall;
            this.butReveal.Location = new Point(0, 0);
            this.butReveal.Name = "butReveal";
            this.butReveal.Size = new Size(24, 24);
            this.butReveal.UseVisualStyleBackColor = true;
            this.butReveal.Click += ButRevealClick;

            this.butGenerate.Location = new Point(26, 0);
            this.butGenerate.Name = "butGenerate";
            this.butGenerate.Size = new Size(24, 24);
            this.butGenerate.Text = "...";
            this.butGenerate.UseVisualStyleBackColor = true;
            this.butGenerate.Click += ButGenerateClick;

            Controls.Add(this.butReveal);
            Controls.Add(this.butGenerate);
            Size = new Size(52, 24);
            ResumeLayout(false);
        }

        private void ButGenerateClick(object sender, EventArgs e)
        {
            if (this.textBox == null)
            {
                return;
            }

            using (FrmPasswordGenerator frm = new FrmPasswordGenerator())
            {
                // The password is replaced only on OK with a non-empty value. Cancelling or an
                // empty result leaves it unchanged.
                if (frm.ShowDialog(FindForm()) == DialogResult.OK && !string.IsNullOrEmpty(frm.Value))
                {
                    this.textBox.Password = frm.Value;
                }
            }
        }

        private void ButRevealClick(object sender, EventArgs e)
        {
            if (this.textBox == null)
            {
                return;
            }

            bool reveal = !this.textBox.IsRevealed;
            this.textBox.ForceReveal(reveal);
            // Only revealing is recorded as a view, not hiding, and only when an entry is set.
            if (reveal && TouchConnection != null)
            {
                DataEntryConnectionTypeManager.TouchViewPassword(TouchConnection);
            }

            // Refreshes the buttons after the toggle, so the reveal button reflects the new state.
            SetControlStates();
        }

        #endregion Methods
    }
}
