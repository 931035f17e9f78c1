/*
 * Shows a list of strings in a single-column grid and lets the user pick one. The paths
 * constructor loads the strings into a DataTable bound to dgList. The Ok button, a double-click
 * and Enter all confirm the choice, and Escape cancels. After an OK result, the caller reads
 * CurrentRow to get the chosen entry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmSelectInstallationPathFromList : FrmBorder
    {
        private System.ComponentModel.IContainer components;
        private Button butOk;
        private Button butCancel;
        private DataGridView dgList;
        private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel1;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;

        public FrmSelectInstallationPathFromList()
        {
        }
        /// <summary>
        /// dgList must already exist here, so InitializeComponent, which DoInitializeComponent
        /// calls, has to have run before this body. Each path becomes one row in the "path" column,
        /// and an empty sequence leaves the grid empty.
        /// </summary>
        public FrmSelectInstallationPathFromList(IEnumerable<string> paths)
        {
            var dt = new DataTable();
            dt.Columns.Add("path", typeof(string));
            foreach (var path in paths)
            {
                dt.Rows.Add(path);
            }
            dgList.DataSource = dt;
        }

        /// <summary>
        /// The row is a DataRowView because the grid is bound to a DataTable. Returns null when the
        /// grid has no current row.
        /// </summary>
        public DataRowView CurrentRow
        {
            get
            {
                if (dgList.CurrentRow != null)
                {
                    return dgList.CurrentRow.DataBoundItem as DataRowView;
                }
                return null;
            }
        }

        public DataGridView DataGridView
        {
            get { return dgList; }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.InitializeComponent();
            UIManager.InitializeSelectInstallationPathDataGridView(dgList);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Masking with Keys.KeyCode drops modifier bits, so Shift+Enter or Ctrl+Escape also
            // match. Returning true marks the key as handled.
            if ((keyData & Keys.KeyCode) == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
                return true;
            }

            if ((keyData & Keys.KeyCode) == Keys.Return)
            {
                this.DialogResult = DialogResult.OK;
                return true;
            }

            return base.ProcessDialogKey(keyData);
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            // butOk carries DialogResult.OK, so this click would close the dialog. When no row is
            // current, CancelClose is called instead.
            if (CurrentRow == null)
            {
                CancelClose();
            }
        }

        private void dgList_DoubleClick(object sender, EventArgs e)
        {
            this.butOk.PerformClick();
        }

        private void dgList_KeyDown(object sender, KeyEventArgs e)
        {
            // The exact match on KeyData means Enter with any modifier is ignored here. Setting
            // Handled stops the grid from also handling Enter.
            if (e.KeyData == Keys.Return)
            {
                butOk.PerformClick();
                e.Handled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.butOk = new Button();
            this.butCancel = new Button();
            this.dgList = new DataGridView();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            ((System.ComponentModel.ISupportInitialize)this.dgList).BeginInit();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            this.butOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butOk.DialogResult = DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(424, 6);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 6;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new EventHandler(this.butOk_Click);
            this.butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(502, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 7;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            this.dgList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgList.Location = new System.Drawing.Point(7, 71);
            this.dgList.Name = "dgList";
            this.dgList.Size = new System.Drawing.Size(570, 263);
            this.dgList.TabIndex = 9;
            this.dgList.DoubleClick += new EventHandler(this.dgList_DoubleClick);
            this.dgList.KeyDown += new KeyEventHandler(this.dgList_KeyDown);
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = ImageLayout.Stretch;
            this.freWizardHeader.Dock = DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25f);
            this.freWizardHeader.Image = Resources.DashboardOptionsLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(584, 61);
            this.freWizardHeader.SubTitle = "Select the version your want to use for the connection";
            this.freWizardHeader.TabIndex = 10;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Application version selector";
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 344);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(584, 38);
            this.horizontalPanel1.TabIndex = 19;
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(584, 382);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.dgList);
            this.Controls.Add(this.horizontalPanel1);
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "FrmSelectInstallationPathFromList";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            ((System.ComponentModel.ISupportInitialize)this.dgList).EndInit();
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
