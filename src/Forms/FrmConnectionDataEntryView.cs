/*
 * Shows a data entry connection read-only: website, host, employee, keywords, description,
 * information and one tab per data entry type the connection has selected. DoInitializeComponent
 * builds the layout, then RegisterDescriptors has AddConnectionType wrap each type's viewer in a
 * tab kept in tabPages. On Load, LoadConnectionInControls fills the fields, gives each viewer its
 * type info, collects the viewers in dataEntries and calls RebuildTabControl to show only the
 * selected types. Pressing Close appends every viewer's audit entries to ViewLogMessage, and
 * closing the form empties both lists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmConnectionDataEntryView : FrmConnectionBase, IFreEmbeddedView
    {
        /// <summary>
        /// When true, SetControlStates hides the Close button panel; the parameterless constructor
        /// leaves it false.
        /// </summary>
        private readonly bool isEmbedded;
        /// <summary>
        /// Holds one page per descriptor that produced a viewer, in display order; each page's
        /// first control is that viewer, which later code reads back through Controls[0].
        /// </summary>
        private readonly List<TabPage> tabPages;
        private System.ComponentModel.IContainer components;
        private Button butClose;
        private Panel pnlContainer;
        private TabControl tcCommon;
        private TabPage tpGeneral;
        private TabPage tpMore;
        private Label lblWebsite;
        private TextBox txtUrl;
        private TabPage tpInformation;
        private TabControl tabControl;
        private GroupBox gbKeywordsTags;
        private TextBox txtKeywords;
        private Label lblEmployee;
        private TextBox txtEmployee;
        private Label lblMachineName;
        private TextBox txtHost;
        private Panel panelButton;
        private Panel panel;
        private Button butNavigate;
        /// <summary>
        /// Filled by LoadConnectionInControls and read by butOk_Click to build the audit log.
        /// </summary>
        private List<Frames.FreBaseDataEntrySettings> dataEntries;
        private Daldevel.RemoteDesktopManager.Frames.FreConnectionDescription freConnectionDescription;
        private Daldevel.RemoteDesktopManager.Frames.FreInformation freInformation;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;

        public FrmConnectionDataEntryView()
        {
            dataEntries = new List<Frames.FreBaseDataEntrySettings>();
            tabPages = new List<TabPage>();
        }

        public FrmConnectionDataEntryView(Connection connection, bool isEmbedded)
        {
            dataEntries = new List<Frames.FreBaseDataEntrySettings>();
            tabPages = new List<TabPage>();
            Connection = connection;
            this.isEmbedded = isEmbedded;
            // Seed text that butOk_Click extends with each viewer's audit entries.
            ViewLogMessage = "Viewed the data entry";
        }

        protected override void AddConnectionType(IConnectionTypeDescriptor typeDescriptor)
        {
            DataEntryConnectionTypeDescriptor descriptor = typeDescriptor as DataEntryConnectionTypeDescriptor;
            // Descriptors of other connection kinds add no tab.
            if (descriptor == null)
            {
                return;
            }

            Frames.FreBaseDataEntrySettings settings = descriptor.CreateViewer();
            // A descriptor without a viewer adds no tab.
            if (settings != null)
            {
                LocalizationManager.TranslateFrame(settings);
                var tabPage = new TabPage(descriptor.Name);
                settings.Dock = DockStyle.Fill;
                tabPage.Controls.Add(settings);
                tabPage.UseVisualStyleBackColor = true;
                // Inserting at the front undoes the reversal in RegisterDescriptors: sorted
                // [A,B,C] is reversed to [C,B,A], and inserting each at index 0 yields [A,B,C].
                tabPages.Insert(0, tabPage);
            }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.InitializeComponent();
            this.freWizardHeader.Image = Resources.DashboardDataEntryLarge;
            this.RegisterDescriptors();
        }

        protected override void LoadConnectionInControls(Connection connectionToLoad)
        {
            this.freWizardHeader.Image = ImageManager.GetDefaultLargeImage(connectionToLoad.DataEntry);
            this.freInformation.LoadConnectionInControls(connectionToLoad);
            this.txtUrl.Text = connectionToLoad.DataEntry.Url;
            this.txtKeywords.Text = connectionToLoad.MetaInformation.Keywords;
            this.txtHost.Text = connectionToLoad.DataEntry.Host;
            this.txtEmployee.Text = connectionToLoad.DataEntry.Employee;

            this.freConnectionDescription.LoadConnectionInControls(connectionToLoad);

            foreach (TabPage tabPage in tabPages)
            {
                // Relies on AddConnectionType having placed the viewer as the page's only control.
                var baseDataEntrySettings = tabPage.Controls[0] as Frames.FreBaseDataEntrySettings;
                if (baseDataEntrySettings != null)
                {
                    dataEntries.Add(baseDataEntrySettings);
                    DataEntryConnectionTypeInfo tinfo = connectionToLoad.DataEntry.Find(baseDataEntrySettings.ConnectionTypeDescriptor);
                    // A type with no stored info leaves its viewer unloaded, but the viewer is
                    // still collected for auditing; whether its tab shows is decided later by
                    // IsSelected.
                    if (tinfo != null)
                    {
                        baseDataEntrySettings.LoadConnectionInControls(connectionToLoad, tinfo, null);
                    }
                }
            }

            // Must run after the loop, because it reads the loaded connection's selection to
            // choose the visible tabs.
            this.RebuildTabControl();
        }

        protected override void RegisterDescriptors()
        {
            DataEntryConnectionTypeDescriptor[] descriptors = DataEntryConnectionTypeManager.Descriptors;
            // Sorting relies on the descriptors' own comparison; see AddConnectionType for why the
            // order is reversed here.
            Array.Sort(descriptors);
            Array.Reverse(descriptors);
            foreach (DataEntryConnectionTypeDescriptor descriptor in descriptors)
            {
                this.AddConnectionType(descriptor);
            }
        }

        protected override void SaveConnectionFromControls(Connection connectionToSave)
        {
            // Nothing to do as it is in view mode
        }

        protected override void SetControlStates()
        {
            // View mode is set before each frame's SetControlStates so the frames apply it.
            this.freInformation.IsViewMode = true;
            this.freConnectionDescription.IsViewMode = true;
            this.freInformation.SetControlStates();
            this.freConnectionDescription.SetControlStates();
            this.panelButton.Visible = !this.isEmbedded;
        }

        private void FrmConnectionDataEntry_FormClosed(object sender, FormClosedEventArgs e)
        {
            foreach (TabPage tabPage in tabPages)
            {
                tabPage.Tag = null;
            }
            this.tabPages.Clear();
            this.dataEntries.Clear();
        }

        /// <summary>
        /// Forces a repaint on every resize.
        /// </summary>
        private void FrmConnectionDataEntry_SizeChanged(object sender, EventArgs e)
        {
            this.Refresh();
        }

        private void FrmConnection_Load(object sender, EventArgs e)
        {
            // Controls are loaded before their states are set, as the frames' states follow their
            // contents.
            this.LoadConnectionInControls(this.Connection);
            this.SetControlStates();
        }

        private void RebuildTabControl()
        {
            List<TabPage> pages = new List<TabPage>();
            foreach (TabPage tabPage in this.tabPages)
            {
                var expressionDataEntrySettings = tabPage.Controls[0] as Frames.FreBaseDataEntrySettings;
                // Pages of unselected types stay in tabPages but are left out of the visible
                // control.
                if (expressionDataEntrySettings != null && this.Connection.DataEntry.IsSelected(expressionDataEntrySettings.ConnectionTypeDescriptor))
                {
                    pages.Add(tabPage);
                }
            }

            // Clearing first makes the visible tabs match the filtered list exactly, with no
            // leftovers from an earlier rebuild.
            this.tabControl.TabPages.Clear();
            this.tabControl.TabPages.AddRange(pages.ToArray());
        }

        private void butNavigate_Click(object sender, EventArgs e)
        {
            WebBrowserConnector.OpenBrowser(this.txtUrl.Text);
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            foreach (Frames.FreBaseDataEntrySettings dataEntrySetting in dataEntries)
            {
                foreach (string auditEntry in dataEntrySetting.AuditEntries)
                {
                    // Entries are joined with ";" and a line break, each tagged with its type
                    // name: "Viewed the data entry" plus audit "Opened" for type "Bank" becomes
                    // "Viewed the data entry;\r\n Opened [Bank]". An empty message gets no leading
                    // separator.
                    ViewLogMessage = string.Format("{0}{1}{2} [{3}]", ViewLogMessage, string.IsNullOrEmpty(ViewLogMessage) ? string.Empty : ";\r\n ", auditEntry, dataEntrySetting.ConnectionTypeDescriptor.Name);
                }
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

        #region Code généré par le Concepteur Windows Form

		/// <summary>
		/// Close serves as both accept and cancel button, returns DialogResult.OK and runs
		/// butOk_Click; all text fields are read-only.
		/// </summary>
		private void InitializeComponent()
		{
            this.butClose = new System.Windows.Forms.Button();
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.butNavigate = new System.Windows.Forms.Button();
            this.lblEmployee = new System.Windows.Forms.Label();
            this.txtEmployee = new System.Windows.Forms.TextBox();
            this.lblMachineName = new System.Windows.Forms.Label();
            this.txtHost = new System.Windows.Forms.TextBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.lblWebsite = new System.Windows.Forms.Label();
            this.txtUrl = new System.Windows.Forms.TextBox();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.tcCommon = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.tpMore = new System.Windows.Forms.TabPage();
            this.gbKeywordsTags = new System.Windows.Forms.GroupBox();
            this.txtKeywords = new System.Windows.Forms.TextBox();
            this.freConnectionDescription = new Daldevel.RemoteDesktopManager.Frames.FreConnectionDescription();
            this.tpInformation = new System.Windows.Forms.TabPage();
            this.freInformation = new Daldevel.RemoteDesktopManager.Frames.FreInformation();
            this.panelButton = new System.Windows.Forms.Panel();
            this.panel = new System.Windows.Forms.Panel();
            this.pnlContainer.SuspendLayout();
            this.tcCommon.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tpMore.SuspendLayout();
            this.gbKeywordsTags.SuspendLayout();
            this.tpInformation.SuspendLayout();
            this.panelButton.SuspendLayout();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // butClose
            // 
            this.butClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butClose.Location = new System.Drawing.Point(474, 3);
            this.butClose.Name = "butClose";
            this.butClose.Size = new System.Drawing.Size(135, 26);
            this.butClose.TabIndex = 1;
            this.butClose.Text = "Close";
            this.butClose.UseVisualStyleBackColor = true;
            this.butClose.Click += new System.EventHandler(this.butOk_Click);
            // 
            // pnlContainer
            // 
            this.pnlContainer.Controls.Add(this.butNavigate);
            this.pnlContainer.Controls.Add(this.lblEmployee);
            this.pnlContainer.Controls.Add(this.txtEmployee);
            this.pnlContainer.Controls.Add(this.lblMachineName);
            this.pnlContainer.Controls.Add(this.txtHost);
            this.pnlContainer.Controls.Add(this.tabControl);
            this.pnlContainer.Controls.Add(this.lblWebsite);
            this.pnlContainer.Controls.Add(this.txtUrl);
            this.pnlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContainer.Location = new System.Drawing.Point(3, 3);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(593, 431);
            this.pnlContainer.TabIndex = 0;
            // 
            // butNavigate
            // 
            this.butNavigate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butNavigate.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonWebSmall;
            this.butNavigate.Location = new System.Drawing.Point(552, 9);
            this.butNavigate.Name = "butNavigate";
            this.butNavigate.Size = new System.Drawing.Size(28, 24);
            this.butNavigate.TabIndex = 40;
            this.butNavigate.UseVisualStyleBackColor = true;
            this.butNavigate.Click += new System.EventHandler(this.butNavigate_Click);
            // 
            // lblEmployee
            // 
            this.lblEmployee.AutoSize = true;
            this.lblEmployee.Location = new System.Drawing.Point(329, 44);
            this.lblEmployee.Name = "lblEmployee";
            this.lblEmployee.Size = new System.Drawing.Size(53, 13);
            this.lblEmployee.TabIndex = 39;
            this.lblEmployee.Text = "Employee";
            // 
            // txtEmployee
            // 
            this.txtEmployee.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEmployee.Location = new System.Drawing.Point(423, 40);
            this.txtEmployee.MaximumSize = new System.Drawing.Size(300, 0);
            this.txtEmployee.Name = "txtEmployee";
            this.txtEmployee.ReadOnly = true;
            this.txtEmployee.Size = new System.Drawing.Size(157, 21);
            this.txtEmployee.TabIndex = 38;
            // 
            // lblMachineName
            // 
            this.lblMachineName.AutoSize = true;
            this.lblMachineName.Location = new System.Drawing.Point(7, 44);
            this.lblMachineName.Name = "lblMachineName";
            this.lblMachineName.Size = new System.Drawing.Size(75, 13);
            this.lblMachineName.TabIndex = 37;
            this.lblMachineName.Text = "Machine name";
            // 
            // txtHost
            // 
            this.txtHost.Location = new System.Drawing.Point(150, 40);
            this.txtHost.Name = "txtHost";
            this.txtHost.ReadOnly = true;
            this.txtHost.Size = new System.Drawing.Size(157, 21);
            this.txtHost.TabIndex = 36;
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Location = new System.Drawing.Point(10, 67);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(574, 361);
            this.tabControl.TabIndex = 35;
            // 
            // lblWebsite
            // 
            this.lblWebsite.AutoSize = true;
            this.lblWebsite.Location = new System.Drawing.Point(7, 15);
            this.lblWebsite.Name = "lblWebsite";
            this.lblWebsite.Size = new System.Drawing.Size(46, 13);
            this.lblWebsite.TabIndex = 23;
            this.lblWebsite.Text = "Website";
            // 
            // txtUrl
            // 
            this.txtUrl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUrl.Location = new System.Drawing.Point(150, 11);
            this.txtUrl.Name = "txtUrl";
            this.txtUrl.ReadOnly = true;
            this.txtUrl.Size = new System.Drawing.Size(397, 21);
            this.txtUrl.TabIndex = 21;
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardDataEntryLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(619, 61);
            this.freWizardHeader.SubTitle = "Manage any data entry properties";
            this.freWizardHeader.TabIndex = 3;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Data Entry";
            // 
            // tcCommon
            // 
            this.tcCommon.Controls.Add(this.tpGeneral);
            this.tcCommon.Controls.Add(this.tpMore);
            this.tcCommon.Controls.Add(this.tpInformation);
            this.tcCommon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcCommon.Location = new System.Drawing.Point(6, 6);
            this.tcCommon.Name = "tcCommon";
            this.tcCommon.SelectedIndex = 0;
            this.tcCommon.Size = new System.Drawing.Size(607, 463);
            this.tcCommon.TabIndex = 0;
            this.tcCommon.TabStop = false;
            this.tcCommon.Tag = "[Value]";
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.pnlContainer);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(599, 437);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // tpMore
            // 
            this.tpMore.Controls.Add(this.gbKeywordsTags);
            this.tpMore.Controls.Add(this.freConnectionDescription);
            this.tpMore.Location = new System.Drawing.Point(4, 22);
            this.tpMore.Name = "tpMore";
            this.tpMore.Padding = new System.Windows.Forms.Padding(3);
            this.tpMore.Size = new System.Drawing.Size(599, 437);
            this.tpMore.TabIndex = 1;
            this.tpMore.Text = "More";
            this.tpMore.UseVisualStyleBackColor = true;
            // 
            // gbKeywordsTags
            // 
            this.gbKeywordsTags.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbKeywordsTags.Controls.Add(this.txtKeywords);
            this.gbKeywordsTags.Location = new System.Drawing.Point(7, 171);
            this.gbKeywordsTags.Name = "gbKeywordsTags";
            this.gbKeywordsTags.Size = new System.Drawing.Size(583, 260);
            this.gbKeywordsTags.TabIndex = 2;
            this.gbKeywordsTags.TabStop = false;
            this.gbKeywordsTags.Text = "Keywords / Tags";
            // 
            // txtKeywords
            // 
            this.txtKeywords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtKeywords.Location = new System.Drawing.Point(6, 20);
            this.txtKeywords.Multiline = true;
            this.txtKeywords.Name = "txtKeywords";
            this.txtKeywords.ReadOnly = true;
            this.txtKeywords.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtKeywords.Size = new System.Drawing.Size(571, 229);
            this.txtKeywords.TabIndex = 0;
            // 
            // freConnectionDescription
            // 
            this.freConnectionDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.freConnectionDescription.BackColor = System.Drawing.Color.Transparent;
            this.freConnectionDescription.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freConnectionDescription.IsViewMode = false;
            this.freConnectionDescription.Location = new System.Drawing.Point(7, 3);
            this.freConnectionDescription.Margin = new System.Windows.Forms.Padding(0);
            this.freConnectionDescription.Name = "freConnectionDescription";
            this.freConnectionDescription.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.freConnectionDescription.Size = new System.Drawing.Size(588, 164);
            this.freConnectionDescription.TabIndex = 0;
            // 
            // tpInformation
            // 
            this.tpInformation.Controls.Add(this.freInformation);
            this.tpInformation.Location = new System.Drawing.Point(4, 22);
            this.tpInformation.Name = "tpInformation";
            this.tpInformation.Padding = new System.Windows.Forms.Padding(3);
            this.tpInformation.Size = new System.Drawing.Size(599, 437);
            this.tpInformation.TabIndex = 2;
            this.tpInformation.Text = "Information";
            this.tpInformation.UseVisualStyleBackColor = true;
            // 
            // freInformation
            // 
            this.freInformation.ContactLinkID = Daldevel.RemoteDesktopManager.Properties.MsgResources._;
            this.freInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.freInformation.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freInformation.HideContact = false;
            this.freInformation.IsEditComputer = true;
            this.freInformation.IsEditContactAddress = true;
            this.freInformation.IsEditContactBase = true;
            this.freInformation.IsEditContactCommunication = true;
            this.freInformation.IsEditCustomFields = true;
            this.freInformation.IsEditHardware = true;
            this.freInformation.IsEditNote = false;
            this.freInformation.IsEditPurchase = true;
            this.freInformation.IsEditWarranty = true;
            this.freInformation.IsViewMode = false;
            this.freInformation.Location = new System.Drawing.Point(3, 3);
            this.freInformation.MinimumSize = new System.Drawing.Size(606, 506);
            this.freInformation.Name = "freInformation";
            this.freInformation.Size = new System.Drawing.Size(606, 506);
            this.freInformation.TabIndex = 1;
            // 
            // panelButton
            // 
            this.panelButton.Controls.Add(this.butClose);
            this.panelButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButton.Location = new System.Drawing.Point(0, 530);
            this.panelButton.Name = "panelButton";
            this.panelButton.Size = new System.Drawing.Size(619, 32);
            this.panelButton.TabIndex = 4;
            // 
            // panel
            // 
            this.panel.Controls.Add(this.tcCommon);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 61);
            this.panel.Name = "panel";
            this.panel.Padding = new System.Windows.Forms.Padding(6, 6, 6, 0);
            this.panel.Size = new System.Drawing.Size(619, 469);
            this.panel.TabIndex = 5;
            // 
            // FrmConnectionDataEntryView
            // 
            this.AcceptButton = this.butClose;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.CancelButton = this.butClose;
            this.ClientSize = new System.Drawing.Size(619, 562);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.panelButton);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(635, 600);
            this.Name = "FrmConnectionDataEntryView";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmConnectionDataEntry_FormClosed);
            this.Load += new System.EventHandler(this.FrmConnection_Load);
            this.SizeChanged += new System.EventHandler(this.FrmConnectionDataEntry_SizeChanged);
            this.pnlContainer.ResumeLayout(false);
            this.pnlContainer.PerformLayout();
            this.tcCommon.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpMore.ResumeLayout(false);
            this.gbKeywordsTags.ResumeLayout(false);
            this.gbKeywordsTags.PerformLayout();
            this.tpInformation.ResumeLayout(false);
            this.panelButton.ResumeLayout(false);
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
    }
}
