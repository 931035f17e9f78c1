/*
 * Search criterion holding a single yes/no value, edited through one "Yes" check box and stored in
 * SearchItemData.BoolValue.
 */
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Yes/no criterion.
    /// </summary>
    public class FreSearchItemBool : FreBaseSearchItem
    {
        #region Fields

        private CheckBox chkValue;

        #endregion Fields

        #region Methods

        /// <summary>
        /// An unchecked box and false are the same, so there is no empty state.
        /// </summary>
        public override void LoadFromData(SearchItemData data)
        {
            this.chkValue.Checked = data.BoolValue;
        }

        public override void SaveToData(SearchItemData data)
        {
            data.BoolValue = this.chkValue.Checked;
        }

        protected override void DoInitializeComponent()
        {
            this.chkValue = new CheckBox();
            SuspendLayout();
            this.chkValue.AutoSize = true;
            this.chkValue.Location = new Point(0, 4);
            this.chkValue.Name = "chkValue";
            this.chkValue.Text = "Yes";
            Controls.Add(this.chkValue);
            Size = new Size(270, 26);
            ResumeLayout(false);
        }

        #endregion Methods
    }
}
