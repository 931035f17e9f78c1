using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Asks for the host name given to every entry of a batch edit.
    /// </summary>
    public class FrmBatchEditChangeHostName : FrmPromptBase
    {
        private TextBox txtHostName;

        public string HostName
        {
            get { return this.txtHostName.Text; }
            set { this.txtHostName.Text = value; }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.txtHostName = AddTextField("txtHostName", "Host");
            Name = "FrmBatchEditChangeHostName";
            Text = "Change Host";
        }
    }
}
