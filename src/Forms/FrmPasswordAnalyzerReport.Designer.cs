using System;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmPasswordAnalyzerReport : FrmBorder
    {
        private readonly SortableBindingList<PasswordAnalyzeInfo> session = new SortableBindingList<PasswordAnalyzeInfo>();
        private readonly SortableBindingList<PasswordAnalyzeInfo> dataEntry = new SortableBindingList<PasswordAnalyzeInfo>();
        private readonly SortableBindingList<PasswordAnalyzeInfo> credential = new SortableBindingList<PasswordAnalyzeInfo>();

        public Connection CurrentConnection
        {
            get
            {
                var current = this.CurrentPasswordAnalyzeInfo;
                return current == null ? null : current.Connection;
            }
        }

        public DataGridView CurrentDataGridView
        {
            get
            {
                var current = this.tabControl.SelectedTab;
                if (current == this.tpSession)
                    return this.dgSession;
                if (current == this.tpDataEntry)
                    return this.dgDataEntry;
                if (current == this.tpCredential)
                    return this.dgCredential;
                return null;
            }
        }

        public PasswordAnalyzeInfo CurrentPasswordAnalyzeInfo
        {
            get
            {
                var dataGridView = this.CurrentDataGridView;
                if (dataGridView.CurrentRow == null)
                    return null;
                if (dataGridView.CurrentRow.DataBoundItem == null)
                    return null;
                var item = dataGridView.CurrentRow.DataBoundItem;
                var pai = item as PasswordAnalyzeInfo;
                if (pai != null)
                    return pai;
                return null;
            }
        }


        /// <summary>
        /// Used to update cell without rebuilding the entire list every time something change 
        /// </summary>
        public void NotifyCurrentConnectionListChanged()
        {
            var current = this.CurrentPasswordAnalyzeInfo;
            if (current == null)
                return;
            var connection = ConnectionManager.Connections.Where(c => c.ID == current.Connection.ID).FirstOrDefault();
            current.Update(connection);

            var dataGridView = this.CurrentDataGridView;
            if (dataGridView == null)
                return;
            if (dataGridView.CurrentRow == null)
                return;

            dataGridView.InvalidateRow(dataGridView.CurrentRow.Index);
        }
    }
}
