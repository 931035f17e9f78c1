using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Options;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Confirms the import of options read from a file, and whether the current options are
    /// backed up first.
    /// </summary>
    public class FrmOptionImporter : FrmPromptBase
    {
        private CheckBox chkCreateABackup;

        public bool CreateABackup
        {
            get { return this.chkCreateABackup.Checked; }
        }

        public Option ImportedOptions { get; set; }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.chkCreateABackup = AddCheckBox("chkCreateABackup", "Create a backup of the current options");
            this.chkCreateABackup.Checked = true;
            Name = "FrmOptionImporter";
            Text = "Import Options";
        }
    }
}
