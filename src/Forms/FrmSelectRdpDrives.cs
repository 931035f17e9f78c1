/*
 * Shows a checkbox tree with one root node and a child for each local drive, so the user can
 * choose which drives an RDP connection redirects. The constructor applies UsesAllDrives first and
 * RedirectedDrives second; the RedirectedDrives setter is what adds the drive children. Reading
 * RedirectedDrives turns the boxes back into an array: the single value "True" when the root is
 * checked, otherwise the names of the checked drives. The AfterCheck handler copies a node's state
 * down to its children and clears the root when a child is unchecked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Daldevel;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmSelectRDPDrives : FrmBorder
    {
        /// <summary>
        /// Key of the root node; InitializeComponent assigns it as that node's Name, and every
        /// lookup uses it.
        /// </summary>
        private const string TreeNodeDriveKeyName = "NodeDrives";

        /// <summary>
        /// Re-entry guard. The handler's own Checked changes raise AfterCheck again, and this flag
        /// makes those nested calls return at once.
        /// </summary>
        private bool loading;
        private System.ComponentModel.IContainer components;
        private Controls.TreeViewXP tvDevices;
        private System.Windows.Forms.Button butOk;
        private System.Windows.Forms.Button butCancel;
        private Controls.HorizontalPanel horizontalPanel1;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader1;

        #region Constructor

        public FrmSelectRDPDrives()
        {
        }

        public FrmSelectRDPDrives(bool usesAllDrives, string[] redirectedDrives)
        {
            this.UsesAllDrives = usesAllDrives;
            this.RedirectedDrives = redirectedDrives;
        }

        #endregion

        #region Properties

        public string[] RedirectedDrives
        {
            get
            {
                List<string> nodes = new List<string>();
                // A checked root means all drives are redirected, reported as the single element
                // true.ToString() rather than a list of names.
                if (tvDevices.Nodes[TreeNodeDriveKeyName].Checked)
                {
                    nodes.Add(true.ToString());
                }
                else
                {
                    foreach (TreeNode item in this.tvDevices.Nodes[TreeNodeDriveKeyName].Nodes)
                    {
                        if (item.Checked)
                            nodes.Add(item.Name);
                    }
                }
                return nodes.ToArray();
            }
            set
            {
                // Each drive's display name serves as both text and key of its node. If building
                // one node throws, the error is logged and only that drive is left out.
                foreach (string item in SystemUtils.GetDrivesDisplayName(false))
                {
                    try
                    {
                        TreeNode node = new TreeNode(item);
                        node.Name = item;

                        if (IsRedirected(value, item))
                            node.Checked = true;

                        tvDevices.Nodes[TreeNodeDriveKeyName].Nodes.Add(node);
                    }
                    catch (Exception ex)
                    {
                        LogManager.LogDebugError(ex);
                    }
                }

                // Only the first element is tested for the all-drives marker. Checking the root
                // after the children exist lets AfterCheck check every child too.
                if (!ArrayUtils.IsNullOrEmpty(value))
                {
                    if (value[0] == true.ToString())
                        tvDevices.Nodes[TreeNodeDriveKeyName].Checked = true;
                }

                tvDevices.ExpandAll();
            }
        }

        /// <summary>
        /// Write-only. When called from the constructor no drive children exist yet, so only the
        /// root box changes at that point.
        /// </summary>
        private bool UsesAllDrives
        {
            set
            {
                tvDevices.Nodes[TreeNodeDriveKeyName].Checked = value;
                foreach (TreeNode item in tvDevices.Nodes[TreeNodeDriveKeyName].Nodes)
                {
                    item.Checked = value;
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Nodes[0] is the root created in InitializeComponent, so its text is localized only after
        /// that call.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
            tvDevices.Nodes[0].Text = (Daldevel.RemoteDesktopManager.Managers.LocalizationManager.Resources.FrmSelectRDPDrives_DiskDrives);

            GuiHelper.SetExplorerTheme(tvDevices);
        }

        /// <summary>
        /// Returns false for a null list. Both sides go through GetDriveLetter, so a stored value
        /// matches a display name whenever they yield the same letter.
        /// </summary>
        private static bool IsRedirected(IEnumerable<string> redirectedDrives, string name)
        {
            if (redirectedDrives == null)
                return false;


            foreach (string item in redirectedDrives)
            {
                if (SystemUtils.GetDriveLetter(item) == SystemUtils.GetDriveLetter(name))
                    return true;
            }

            return false;
        }

        #endregion

        #region Events handlers

        void tvDevices_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (loading)
                return;

            loading = true;

            // Checking or unchecking the root sets every drive to the same state, in one level of
            // children.
            if (e.Node.Nodes.Count > 0)
            {
                foreach (TreeNode item in e.Node.Nodes)
                {
                    item.Checked = e.Node.Checked;
                }
            }

            // Unchecking a drive clears the root, so the getter stops reporting all drives.
            // Checking a drive leaves the root as it is.
            if (e.Node.Parent != null)
            {
                if (!e.Node.Checked)
                    e.Node.Parent.Checked = e.Node.Checked;
            }

            loading = false;
        }
        #endregion

        #region Designer
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            TreeNode node1 = new TreeNode("Disk Drives");
            this.tvDevices = new Daldevel.RemoteDesktopManager.Controls.TreeViewXP();
            this.freWizardHeader1 = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.butOk = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvDevices
            // 
            this.tvDevices.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvDevices.CheckBoxes = true;
            this.tvDevices.Location = new System.Drawing.Point(7, 67);
            this.tvDevices.Name = "tvDevices";
            node1.Name = TreeNodeDriveKeyName;
            node1.Text = "Disk Drives";
            this.tvDevices.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            node1});
            this.tvDevices.Size = new System.Drawing.Size(431, 199);
            this.tvDevices.TabIndex = 0;
            this.tvDevices.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvDevices_AfterCheck);
            // 
            // freWizardHeader1
            // 
            this.freWizardHeader1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader1.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardRDPLarge;
            this.freWizardHeader1.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader1.Name = "freWizardHeader1";
            this.freWizardHeader1.Size = new System.Drawing.Size(444, 61);
            this.freWizardHeader1.SubTitle = "Local devices and resources";
            this.freWizardHeader1.TabIndex = 1;
            this.freWizardHeader1.TabStop = false;
            this.freWizardHeader1.Title = "Remote Desktop Connection";
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(285, 7);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 12;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(363, 7);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 13;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 274);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(444, 38);
            this.horizontalPanel1.TabIndex = 19;
            // 
            // FrmSelectRDPDrives
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(444, 312);
            this.Controls.Add(this.freWizardHeader1);
            this.Controls.Add(this.tvDevices);
            this.Controls.Add(this.horizontalPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(460, 350);
            this.Name = "FrmSelectRDPDrives";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Connection";
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
