/*
 * Builds a drop-down list bound to a table of security groups, with a "None" row of Guid.Empty
 * inserted first. When there is no table, an empty one with ID and Name columns is used. The
 * SecurityGroup getter reads the ID of the selected row, and its setter stores the value and
 * selects the matching row. The row is selected again once the form is shown.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Picks the security group given to every entry of a batch edit; "None" is Guid.Empty.
    /// Users who are not administrators see the groups of their own account only.
    /// </summary>
    public class FrmBatchEditSecurityGroup : FrmPromptBase
    {
        private ComboBox cbSecurityGroup;
        private Guid securityGroup;

        public Guid SecurityGroup
        {
            get
            {
                // With no selected value the stored Guid is returned; otherwise the ID is
                // converted through its string form.
                return this.cbSecurityGroup.SelectedValue == null ? this.securityGroup : StringUtils.ToGuid(this.cbSecurityGroup.SelectedValue.ToString());
            }

            set
            {
                this.securityGroup = value;
                // The combo box already exists here, because DoInitializeComponent runs from the
                // base constructor.
                this.SelectSecurityGroup();
            }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(12, 15);
            label.Name = "lblSecurityGroup";
            label.Text = "Security group";
            this.cbSecurityGroup = new ComboBox();
            this.cbSecurityGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSecurityGroup.Location = new Point(130, 12);
            this.cbSecurityGroup.Name = "cbSecurityGroup";
            this.cbSecurityGroup.Size = new Size(260, 21);
            Controls.Add(label);
            Controls.Add(this.cbSecurityGroup);
            ClientSize = new Size(ClientSize.Width, 92);

            DataTable groupInfos = SecurityManager.UserInfoID.HasValue && !SecurityManager.IsAdministrator
                ? SecurityManager.GetGroupInfos(SecurityManager.UserInfoID.Value)
                : SecurityManager.GetAllGroupInfos();
            if (groupInfos == null)
            {
                groupInfos = new DataTable();
                groupInfos.Columns.Add("ID", typeof(Guid));
                groupInfos.Columns.Add("Name", typeof(string));
            }

            DataRow noneRow = groupInfos.NewRow();
            noneRow["ID"] = Guid.Empty;
            noneRow["Name"] = BusinessResources.ComboItemNone;
            groupInfos.Rows.InsertAt(noneRow, 0);
            this.cbSecurityGroup.BindingContext = new BindingContext();
            this.cbSecurityGroup.DisplayMember = "Name";
            this.cbSecurityGroup.ValueMember = "ID";
            this.cbSecurityGroup.DataSource = groupInfos;

            Name = "FrmBatchEditSecurityGroup";
            Text = "Security Group";
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The selection is repeated once the form is shown, using the value stored in
            // securityGroup.
            this.SelectSecurityGroup();
        }

        private void SelectSecurityGroup()
        {
            DataTable groupInfos = (DataTable)this.cbSecurityGroup.DataSource;
            for (int index = 0; index < groupInfos.Rows.Count; index++)
            {
                // Rows are compared by converted ID; when no row matches, the selection stays as
                // it was.
                if (StringUtils.ToGuid(groupInfos.Rows[index]["ID"].ToString()) == this.securityGroup)
                {
                    this.cbSecurityGroup.SelectedIndex = index;
                    return;
                }
            }
        }
    }
}
