/*
 * Edits how an entry opens through a jump host: a drop-down holding every JumpType value, a check
 * box that limits the host list to jump hosts, and a kept host entry id. LoadConnectionInControls
 * fills all three, and the properties read them back, falling back to JumpType.Default when
 * nothing of that type is selected.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// How an entry is opened through a jump host: the kind of jump and, for a linked jump, the
    /// entry of the jump host.
    /// </summary>
    public class FreConnectionJump : FreBase
    {
        #region Fields

        private ComboBox cbJumpType;
        private CheckBox chkFilterIsJumpHost;
        private Guid jumpSessionID;

        #endregion Fields

        #region Properties

        public bool JumpFilterIsJumpHost
        {
            get { return this.chkFilterIsJumpHost.Checked; }
        }

        public Guid JumpSessionID
        {
            // The stored id is reported only for a linked jump; any other kind gives Guid.Empty
            // even when an id was loaded.
            get { return JumpType == JumpType.LinkedConnection ? this.jumpSessionID : Guid.Empty; }
        }

        public JumpType JumpType
        {
            get { return this.cbJumpType.SelectedItem is JumpType ? (JumpType)this.cbJumpType.SelectedItem : JumpType.Default; }
        }

        #endregion Properties

        #region Methods

        public void LoadConnectionInControls(Connection connection, JumpType jumpType, Guid jumpConnectionId, bool jumpFilterIsJumpHost)
        {
            this.cbJumpType.SelectedItem = jumpType;
            this.jumpSessionID = jumpConnectionId;
            this.chkFilterIsJumpHost.Checked = jumpFilterIsJumpHost;
        }

        protected override void DoInitializeComponent()
        {
            this.cbJumpType = new ComboBox();
            this.chkFilterIsJumpHost = new CheckBox();
            SuspendLayout();

            this.cbJumpType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbJumpType.Location = new System.Drawing.Point(0, 0);
            this.cbJumpType.Name = "cbJumpType";
            this.cbJumpType.Size = new System.Drawing.Size(200, 21);
            foreach (JumpType value in Enum.GetValues(typeof(JumpType)))
            {
                this.cbJumpType.Items.Add(value);
            }

            this.cbJumpType.SelectedIndex = 0;

            this.chkFilterIsJumpHost.AutoSize = true;
            this.chkFilterIsJumpHost.Location = new System.Drawing.Point(0, 28);
            this.chkFilterIsJumpHost.Name = "chkFilterIsJumpHost";
            this.chkFilterIsJumpHost.Text = "Show only the jump hosts";

            Controls.Add(this.cbJumpType);
            Controls.Add(this.chkFilterIsJumpHost);
            ResumeLayout(false);
        }

        #endregion Methods
    }
}
