/*
 * Lists the names of the machine's network interfaces, preselects the given name and returns the
 * selected name, or an empty string when none is selected.
 */
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Picks one of this machine's network adapters by name.
    /// </summary>
    public class FrmSelectNetworkAdapter : FrmPromptBase
    {
        private ListBox lbAdapters;

        public FrmSelectNetworkAdapter(string adapterName)
        {
            foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                this.lbAdapters.Items.Add(networkInterface.Name);
            }

            // A null name or one missing from the list leaves no selection.
            this.lbAdapters.SelectedItem = adapterName;
        }

        public string AdapterName
        {
            get { return this.lbAdapters.SelectedItem as string ?? string.Empty; }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.lbAdapters = new ListBox();
            this.lbAdapters.Dock = DockStyle.Fill;
            this.lbAdapters.DoubleClick += (sender, e) => DialogResult = DialogResult.OK;
            Controls.Add(this.lbAdapters);
            this.lbAdapters.BringToFront();
            ClientSize = new System.Drawing.Size(ClientSize.Width, 240);
            Name = "FrmSelectNetworkAdapter";
            Text = "Network Adapter";
        }
    }
}
