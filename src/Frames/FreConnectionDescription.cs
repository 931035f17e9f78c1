/*
 * Shows an entry's description, which is read-only in view mode unless
 * AllowDescriptionViewModeEdit is set. Saving follows the same rule. Set both flags before
 * LoadConnectionInControls, which applies them, or call SetControlStates after changing them.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Description of an entry in its editor; read only in view mode unless editing the
    /// description there is allowed.
    /// </summary>
    public class FreConnectionDescription : FreBase
    {
        #region Fields

        private TextBox txtDescription;

        #endregion Fields

        #region Properties

        [DefaultValue(false)]
        public bool AllowDescriptionViewModeEdit { get; set; }

        [DefaultValue(false)]
        public bool IsViewMode { get; set; }

        #endregion Properties

        #region Methods

        public void LoadConnectionInControls(Connection connection)
        {
            // A null entry clears the box.
            this.txtDescription.Text = connection == null ? string.Empty : connection.Description;
            SetControlStates();
        }

        public void SaveConnectionFromControls(Connection connection)
        {
            // This is the same condition that leaves the box editable, so a read-only box never
            // overwrites the description. The entry must not be null here.
            if (!IsViewMode || AllowDescriptionViewModeEdit)
            {
                connection.Description = this.txtDescription.Text;
            }
        }

        public void SetControlStates()
        {
            // For example, IsViewMode true with edit allowed leaves the box editable, but
            // IsViewMode true without it makes the box read-only.
            this.txtDescription.ReadOnly = IsViewMode && !AllowDescriptionViewModeEdit;
        }

        protected override void DoInitializeComponent()
        {
            this.txtDescription = new TextBox();
            SuspendLayout();
            this.txtDescription.AcceptsReturn = true;
            this.txtDescription.Dock = DockStyle.Fill;
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ScrollBars = ScrollBars.Vertical;
            this.txtDescription.Tag = "[Value]";
            Controls.Add(this.txtDescription);
            Height = 80;
            ResumeLayout(false);
        }

        #endregion Methods
    }
}
