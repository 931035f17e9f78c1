/*
 * Shows a modal picker of variables grouped into tabs: one FreVariables frame per scope plus an
 * environment frame. The chosen entry on the active tab is exposed through VariableName. The
 * constructor records which optional scopes to show. On Load, each included frame is filled and
 * each excluded tab is removed and disposed, while the Session and Environment tabs always stay.
 * DoInitializeComponent must run before VariableName is read, because it replaces the designer's
 * tab Tags with the integers the getter switches on. The buttons carry DialogResult values (OK,
 * Yes, Cancel) that the caller inspects after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmSelectVariable : FrmBorder
    {
        #region fields
        private IContainer components;
        private Button butCopyToClipboard;
        private Button butClose;
        private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel1;
        private Button butOk;
        /// <summary>
        /// Each index constant equals the Tag that DoInitializeComponent gives the matching tab
        /// page and the case literal used in VariableName, so changing one means changing all
        /// three.
        /// </summary>
        private const int COMPANY_INDEX = 5;
        private const int COMPUTER_INDEX = 3;
        private const int CUSTOMER_INDEX = 6;
        private const int DATABASE_INDEX = 8;
        private const int DOMAIN_INDEX = 9;
        private const int ENVIRONMENT_INDEX = 2;
        private const int IDENTITY_INDEX = 7;
        private const int PARENT_INDEX = 1;
        private const int SESSION_INDEX = 0;
        private const int SITE_INDEX = 4;
        private TabControl tabControl;
        private TabPage tpSessionVariables;
        private TabPage tpEnvironmentVariables;
        private TabPage tpSiteVariables;
        private TabPage tpComputerVariables;
        private TabPage tpParentVariables;
        private TabPage tpIdentityVariables;
        private TabPage tpCompanyVariables;
        private TabPage tpDatabaseVariables;
        private TabPage tpCustomerVariables;
        private TabPage tpDomainVariables;
        private Daldevel.RemoteDesktopManager.Frames.FreVariables freCompanyVariables;
        private Daldevel.RemoteDesktopManager.Frames.FreVariables freComputerVariables;
        private Daldevel.RemoteDesktopManager.Frames.FreVariables freCustomerVariables;
        private Daldevel.RemoteDesktopManager.Frames.FreVariables freDatabaseVariables;
        private Daldevel.RemoteDesktopManager.Frames.FreVariables freDomainVariables;
        private Daldevel.RemoteDesktopManager.Frames.FreEnvironmentVariables freEnvironmentVariables;
        private Daldevel.RemoteDesktopManager.Frames.FreVariables freIdentityVariables;
        private Daldevel.RemoteDesktopManager.Frames.FreVariables freParentVariables;
        private FreVariables freSessionVariables;
        private Daldevel.RemoteDesktopManager.Frames.FreVariables freSiteVariables;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;
        #endregion

        #region constructors

        /// <summary>
        /// Leaves every Include flag false, so Load removes all optional tabs and keeps only
        /// Session and Environment, with the session frame loaded using false.
        /// </summary>
        public FrmSelectVariable()
        {
        }

        /// <summary>
        /// Arguments come in the order session, parent, site, computer, identity, customer,
        /// company, database, domain, which differs from the order of the assignments below. There
        /// is no Environment flag because that tab is never removed.
        /// </summary>
        public FrmSelectVariable(bool includeSession, bool includeParent, bool includeSite, bool includeComputer, bool includeIdentity, bool includeCustomer, bool includeCompany, bool includeDatabase, bool includeDomain)
        {
            IncludeSession = includeSession;
            IncludeParent = includeParent;
            IncludeSite = includeSite;
            IncludeComputer = includeComputer;
            IncludeIdentity = includeIdentity;
            IncludeCustomer = includeCustomer;
            IncludeDatabase = includeDatabase;
            IncludeCompany = includeCompany;
            IncludeDomain = includeDomain;
        }

        #endregion

        #region properties

        public string VariableName
        {
            get
            {
                // After DoInitializeComponent each Tag is a boxed int, so ToString and Parse
                // round-trip it. For example, with the Computer tab active, Tag 3 becomes "3",
                // then 3, then freComputerVariables. A page with no Tag would make ToString throw.
                switch (int.Parse(this.tabControl.SelectedTab.Tag.ToString()))
                {
                    case 0:
                        return this.freSessionVariables.VariableName;
                    case 1:
                        return this.freParentVariables.VariableName;
                    case 3:
                        return this.freComputerVariables.VariableName;
                    case 5:
                        return this.freCompanyVariables.VariableName;
                    case 8:
                        return this.freDatabaseVariables.VariableName;
                    case 9:
                        return this.freDomainVariables.VariableName;
                    case 4:
                        return this.freSiteVariables.VariableName;
                    case 7:
                        return this.freIdentityVariables.VariableName;
                    case 6:
                        return this.freCustomerVariables.VariableName;
                }
                // Reached for Tag 2, the Environment tab, and for any number not matched above.
                return this.freEnvironmentVariables.VariableName;
            }
        }

        protected override string PlacementID
        {
            get { return DefaultPlacementID; }
        }

        /// <summary>
        /// These flags are read only in FrmVariables_Load, so they must be set before the form
        /// loads. Changing them afterwards adds or removes no tabs.
        /// </summary>
        private bool IncludeCompany
        {
            get;
            set;
        }

        private bool IncludeComputer
        {
            get;
            set;
        }

        private bool IncludeCustomer
        {
            get;
            set;
        }

        private bool IncludeDatabase
        {
            get;
            set;
        }

        private bool IncludeIdentity
        {
            get;
            set;
        }

        private bool IncludeParent
        {
            get;
            set;
        }

        private bool IncludeSession
        {
            get;
            set;
        }

        private bool IncludeSite
        {
            get;
            set;
        }

        private bool IncludeDomain
        {
            get;
            set;
        }
        #endregion

        #region methods

        /// <summary>
        /// The integer Tags written here overwrite the string Tags set inside InitializeComponent.
        /// Several of those differ (Environment is "5" there, Computer "2"), and Company, Domain,
        /// Customer and Database have none. VariableName depends on these values, so this must run
        /// after InitializeComponent.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.InitializeComponent();

            this.tpSessionVariables.Tag = 0;
            this.tpParentVariables.Tag = 1;
            this.tpEnvironmentVariables.Tag = 2;
            this.tpComputerVariables.Tag = 3;
            this.tpSiteVariables.Tag = 4;
            this.tpCompanyVariables.Tag = 5;
            this.tpIdentityVariables.Tag = 7;
            this.tpCustomerVariables.Tag = 6;
            this.tpDatabaseVariables.Tag = 8;
            this.tpDomainVariables.Tag = 9;
        }

        private void FrmVariables_Load(object sender, EventArgs e)
        {
            // The session frame is loaded unconditionally. IncludeSession is passed as the second
            // argument to every LoadVariables call rather than deciding whether this tab is shown.
            this.freSessionVariables.LoadVariables(VariableMode.Default, this.IncludeSession);
            if (this.IncludeParent)
            {
                this.freParentVariables.LoadVariables(VariableMode.Parent, this.IncludeSession);
            }
            else
            {
                // Removing the page detaches it from the tab control, and disposing it also
                // disposes the frame it contains. A removed page can never be the SelectedTab, so
                // VariableName never reaches a disposed frame.
                this.tabControl.TabPages.Remove(this.tpParentVariables);
                this.tpParentVariables.Dispose();
            }
            if (this.IncludeDatabase)
            {
                this.freDatabaseVariables.LoadVariables(VariableMode.Database, this.IncludeSession);
            }
            else
            {
                this.tabControl.TabPages.Remove(this.tpDatabaseVariables);
                this.tpDatabaseVariables.Dispose();
            }
            if (this.IncludeDomain)
            {
                this.freDomainVariables.LoadVariables(VariableMode.Domain, this.IncludeSession);
            }
            else
            {
                this.tabControl.TabPages.Remove(this.tpDomainVariables);
                this.tpDomainVariables.Dispose();
            }
            if (this.IncludeCompany)
            {
                this.freCompanyVariables.LoadVariables(VariableMode.Company, this.IncludeSession);
            }
            else
            {
                this.tabControl.TabPages.Remove(this.tpCompanyVariables);
                this.tpCompanyVariables.Dispose();
            }
            if (this.IncludeSite)
            {
                this.freSiteVariables.LoadVariables(VariableMode.Site, this.IncludeSession);
            }
            else
            {
                this.tabControl.TabPages.Remove(this.tpSiteVariables);
                this.tpSiteVariables.Dispose();
            }
            if (this.IncludeComputer)
            {
                this.freComputerVariables.LoadVariables(VariableMode.Workstation, this.IncludeSession);
            }
            else
            {
                this.tabControl.TabPages.Remove(this.tpComputerVariables);
                this.tpComputerVariables.Dispose();
            }
            if (this.IncludeIdentity)
            {
                this.freIdentityVariables.LoadVariables(VariableMode.Identity, this.IncludeSession);
            }
            else
            {
                this.tabControl.TabPages.Remove(this.tpIdentityVariables);
                this.tpIdentityVariables.Dispose();
            }
            // The customer check comes last, so its include branch can return early. Any check
            // added below it would be skipped whenever customers are included.
            if (this.IncludeCustomer)
            {
                this.freCustomerVariables.LoadVariables(VariableMode.Customer, this.IncludeSession);
                return;
            }
            this.tabControl.TabPages.Remove(this.tpCustomerVariables);
            this.tpCustomerVariables.Dispose();
        }

        private void butCopyToClipboard_Click(object sender, EventArgs e)
        {
            // A null or empty name leaves the clipboard untouched. The button's DialogResult of
            // Yes still applies either way.
            if (string.IsNullOrEmpty(this.VariableName))
            {
                return;
            }
            ClipboardManager.SetText(this.VariableName);
        }

        /// <summary>
        /// Double-clicking any frame acts like OK, so the dialog closes with DialogResult.OK and
        /// the caller can read VariableName from the tab still selected.
        /// </summary>
        private void freVariables_DoubleClick(object sender, EventArgs e)
        {
            this.butOk.PerformClick();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this sets the results the caller sees: OK returns OK, and Close returns
        /// Cancel and is the CancelButton. Copy to Clipboard returns Yes and is the AcceptButton,
        /// so Enter copies and closes. Every frame's DoubleClick is routed to
        /// freVariables_DoubleClick.
        /// </summary>
        private void InitializeComponent()
        {
            this.freSessionVariables = new FreVariables();
            this.butCopyToClipboard = new System.Windows.Forms.Button();
            this.butClose = new System.Windows.Forms.Button();
            this.butOk = new System.Windows.Forms.Button();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpSessionVariables = new System.Windows.Forms.TabPage();
            this.tpParentVariables = new System.Windows.Forms.TabPage();
            this.freParentVariables = new Daldevel.RemoteDesktopManager.Frames.FreVariables();
            this.tpEnvironmentVariables = new System.Windows.Forms.TabPage();
            this.freEnvironmentVariables = new Daldevel.RemoteDesktopManager.Frames.FreEnvironmentVariables();
            this.tpComputerVariables = new System.Windows.Forms.TabPage();
            this.freComputerVariables = new Daldevel.RemoteDesktopManager.Frames.FreVariables();
            this.tpSiteVariables = new System.Windows.Forms.TabPage();
            this.freSiteVariables = new Daldevel.RemoteDesktopManager.Frames.FreVariables();
            this.tpCompanyVariables = new System.Windows.Forms.TabPage();
            this.freCompanyVariables = new Daldevel.RemoteDesktopManager.Frames.FreVariables();
            this.tpDomainVariables = new System.Windows.Forms.TabPage();
            this.freDomainVariables = new Daldevel.RemoteDesktopManager.Frames.FreVariables();
            this.tpCustomerVariables = new System.Windows.Forms.TabPage();
            this.freCustomerVariables = new Daldevel.RemoteDesktopManager.Frames.FreVariables();
            this.tpIdentityVariables = new System.Windows.Forms.TabPage();
            this.freIdentityVariables = new Daldevel.RemoteDesktopManager.Frames.FreVariables();
            this.tpDatabaseVariables = new System.Windows.Forms.TabPage();
            this.freDatabaseVariables = new Daldevel.RemoteDesktopManager.Frames.FreVariables();
            this.horizontalPanel1.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tpSessionVariables.SuspendLayout();
            this.tpParentVariables.SuspendLayout();
            this.tpEnvironmentVariables.SuspendLayout();
            this.tpComputerVariables.SuspendLayout();
            this.tpSiteVariables.SuspendLayout();
            this.tpCompanyVariables.SuspendLayout();
            this.tpDomainVariables.SuspendLayout();
            this.tpCustomerVariables.SuspendLayout();
            this.tpIdentityVariables.SuspendLayout();
            this.tpDatabaseVariables.SuspendLayout();
            this.SuspendLayout();
            // 
            // freSessionVariables
            // 
            this.freSessionVariables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.freSessionVariables.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freSessionVariables.Location = new System.Drawing.Point(3, 3);
            this.freSessionVariables.Name = "freSessionVariables";
            this.freSessionVariables.Size = new System.Drawing.Size(735, 374);
            this.freSessionVariables.TabIndex = 0;
            this.freSessionVariables.DoubleClick += new System.EventHandler(this.freVariables_DoubleClick);
            // 
            // butCopyToClipboard
            // 
            this.butCopyToClipboard.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.butCopyToClipboard.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.butCopyToClipboard.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonClipboardSmall;
            this.butCopyToClipboard.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butCopyToClipboard.Location = new System.Drawing.Point(423, 6);
            this.butCopyToClipboard.Name = "butCopyToClipboard";
            this.butCopyToClipboard.Size = new System.Drawing.Size(171, 25);
            this.butCopyToClipboard.TabIndex = 1;
            this.butCopyToClipboard.Text = "Copy to Clipboard";
            this.butCopyToClipboard.UseVisualStyleBackColor = true;
            this.butCopyToClipboard.Click += new System.EventHandler(this.butCopyToClipboard_Click);
            // 
            // butClose
            // 
            this.butClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.butClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butClose.Location = new System.Drawing.Point(681, 6);
            this.butClose.Name = "butClose";
            this.butClose.Size = new System.Drawing.Size(75, 26);
            this.butClose.TabIndex = 3;
            this.butClose.Text = "Close";
            this.butClose.UseVisualStyleBackColor = true;
            // 
            // butOk
            // 
            this.butOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(600, 6);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 2;
            this.butOk.Text = "OK";
            this.butOk.UseVisualStyleBackColor = true;
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardVariableLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(764, 61);
            this.freWizardHeader.SubTitle = "Select a variable to use in your session settings";
            this.freWizardHeader.TabIndex = 4;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Session variables";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butClose);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Controls.Add(this.butCopyToClipboard);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 479);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(764, 38);
            this.horizontalPanel1.TabIndex = 19;
            // 
            // tabControl
            // 
            this.tabControl.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.tabControl.Controls.Add(this.tpSessionVariables);
            this.tabControl.Controls.Add(this.tpParentVariables);
            this.tabControl.Controls.Add(this.tpEnvironmentVariables);
            this.tabControl.Controls.Add(this.tpComputerVariables);
            this.tabControl.Controls.Add(this.tpSiteVariables);
            this.tabControl.Controls.Add(this.tpCompanyVariables);
            this.tabControl.Controls.Add(this.tpDomainVariables);
            this.tabControl.Controls.Add(this.tpCustomerVariables);
            this.tabControl.Controls.Add(this.tpIdentityVariables);
            this.tabControl.Controls.Add(this.tpDatabaseVariables);
            this.tabControl.Location = new System.Drawing.Point(7, 67);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(749, 406);
            this.tabControl.TabIndex = 20;
            // 
            // tpSessionVariables
            // 
            this.tpSessionVariables.Controls.Add(this.freSessionVariables);
            this.tpSessionVariables.Location = new System.Drawing.Point(4, 22);
            this.tpSessionVariables.Name = "tpSessionVariables";
            this.tpSessionVariables.Padding = new System.Windows.Forms.Padding(3);
            this.tpSessionVariables.Size = new System.Drawing.Size(741, 380);
            this.tpSessionVariables.TabIndex = 0;
            this.tpSessionVariables.Tag = "0";
            this.tpSessionVariables.Text = "Session Variables";
            this.tpSessionVariables.UseVisualStyleBackColor = true;
            // 
            // tpParentVariables
            // 
            this.tpParentVariables.Controls.Add(this.freParentVariables);
            this.tpParentVariables.Location = new System.Drawing.Point(4, 22);
            this.tpParentVariables.Name = "tpParentVariables";
            this.tpParentVariables.Padding = new System.Windows.Forms.Padding(3);
            this.tpParentVariables.Size = new System.Drawing.Size(741, 380);
            this.tpParentVariables.TabIndex = 4;
            this.tpParentVariables.Tag = "1";
            this.tpParentVariables.Text = "Parent Variables";
            this.tpParentVariables.UseVisualStyleBackColor = true;
            // 
            // freParentVariables
            // 
            this.freParentVariables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.freParentVariables.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freParentVariables.Location = new System.Drawing.Point(3, 3);
            this.freParentVariables.Name = "freParentVariables";
            this.freParentVariables.Size = new System.Drawing.Size(735, 374);
            this.freParentVariables.TabIndex = 1;
            this.freParentVariables.DoubleClick += new System.EventHandler(this.freVariables_DoubleClick);
            // 
            // tpEnvironmentVariables
            // 
            this.tpEnvironmentVariables.Controls.Add(this.freEnvironmentVariables);
            this.tpEnvironmentVariables.Location = new System.Drawing.Point(4, 22);
            this.tpEnvironmentVariables.Name = "tpEnvironmentVariables";
            this.tpEnvironmentVariables.Padding = new System.Windows.Forms.Padding(3);
            this.tpEnvironmentVariables.Size = new System.Drawing.Size(741, 380);
            this.tpEnvironmentVariables.TabIndex = 1;
            this.tpEnvironmentVariables.Tag = "5";
            this.tpEnvironmentVariables.Text = "Environment";
            this.tpEnvironmentVariables.UseVisualStyleBackColor = true;
            // 
            // freEnvironmentVariables
            // 
            this.freEnvironmentVariables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.freEnvironmentVariables.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freEnvironmentVariables.Location = new System.Drawing.Point(3, 3);
            this.freEnvironmentVariables.Name = "freEnvironmentVariables";
            this.freEnvironmentVariables.Size = new System.Drawing.Size(735, 374);
            this.freEnvironmentVariables.TabIndex = 0;
            this.freEnvironmentVariables.DoubleClick += new System.EventHandler(this.freVariables_DoubleClick);
            // 
            // tpComputerVariables
            // 
            this.tpComputerVariables.Controls.Add(this.freComputerVariables);
            this.tpComputerVariables.Location = new System.Drawing.Point(4, 22);
            this.tpComputerVariables.Name = "tpComputerVariables";
            this.tpComputerVariables.Padding = new System.Windows.Forms.Padding(3);
            this.tpComputerVariables.Size = new System.Drawing.Size(741, 380);
            this.tpComputerVariables.TabIndex = 3;
            this.tpComputerVariables.Tag = "2";
            this.tpComputerVariables.Text = "Computer Variables";
            this.tpComputerVariables.UseVisualStyleBackColor = true;
            // 
            // freComputerVariables
            // 
            this.freComputerVariables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.freComputerVariables.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freComputerVariables.Location = new System.Drawing.Point(3, 3);
            this.freComputerVariables.Name = "freComputerVariables";
            this.freComputerVariables.Size = new System.Drawing.Size(735, 374);
            this.freComputerVariables.TabIndex = 1;
            this.freComputerVariables.DoubleClick += new System.EventHandler(this.freVariables_DoubleClick);
            // 
            // tpSiteVariables
            // 
            this.tpSiteVariables.Controls.Add(this.freSiteVariables);
            this.tpSiteVariables.Location = new System.Drawing.Point(4, 22);
            this.tpSiteVariables.Name = "tpSiteVariables";
            this.tpSiteVariables.Padding = new System.Windows.Forms.Padding(3);
            this.tpSiteVariables.Size = new System.Drawing.Size(741, 380);
            this.tpSiteVariables.TabIndex = 2;
            this.tpSiteVariables.Tag = "3";
            this.tpSiteVariables.Text = "Site Variables";
            this.tpSiteVariables.UseVisualStyleBackColor = true;
            // 
            // freSiteVariables
            // 
            this.freSiteVariables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.freSiteVariables.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freSiteVariables.Location = new System.Drawing.Point(3, 3);
            this.freSiteVariables.Name = "freSiteVariables";
            this.freSiteVariables.Size = new System.Drawing.Size(735, 374);
            this.freSiteVariables.TabIndex = 1;
            this.freSiteVariables.DoubleClick += new System.EventHandler(this.freVariables_DoubleClick);
            // 
            // tpCompanyVariables
            // 
            this.tpCompanyVariables.Controls.Add(this.freCompanyVariables);
            this.tpCompanyVariables.Location = new System.Drawing.Point(4, 22);
            this.tpCompanyVariables.Name = "tpCompanyVariables";
            this.tpCompanyVariables.Padding = new System.Windows.Forms.Padding(3);
            this.tpCompanyVariables.Size = new System.Drawing.Size(741, 380);
            this.tpCompanyVariables.TabIndex = 6;
            this.tpCompanyVariables.Text = "Company";
            this.tpCompanyVariables.UseVisualStyleBackColor = true;
            // 
            // freCompanyVariables
            // 
            this.freCompanyVariables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.freCompanyVariables.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freCompanyVariables.Location = new System.Drawing.Point(3, 3);
            this.freCompanyVariables.Name = "freCompanyVariables";
            this.freCompanyVariables.Size = new System.Drawing.Size(735, 374);
            this.freCompanyVariables.TabIndex = 1;
            this.freCompanyVariables.DoubleClick += new System.EventHandler(this.freVariables_DoubleClick);
            // 
            // tpDomainVariables
            // 
            this.tpDomainVariables.Controls.Add(this.freDomainVariables);
            this.tpDomainVariables.Location = new System.Drawing.Point(4, 22);
            this.tpDomainVariables.Name = "tpDomainVariables";
            this.tpDomainVariables.Padding = new System.Windows.Forms.Padding(3);
            this.tpDomainVariables.Size = new System.Drawing.Size(741, 380);
            this.tpDomainVariables.TabIndex = 9;
            this.tpDomainVariables.Text = "Domain";
            this.tpDomainVariables.UseVisualStyleBackColor = true;
            // 
            // freDomainVariables
            // 
            this.freDomainVariables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.freDomainVariables.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freDomainVariables.Location = new System.Drawing.Point(3, 3);
            this.freDomainVariables.Name = "freDomainVariables";
            this.freDomainVariables.Size = new System.Drawing.Size(735, 374);
            this.freDomainVariables.TabIndex = 2;
            this.freDomainVariables.DoubleClick += new System.EventHandler(this.freVariables_DoubleClick);
            // 
            // tpCustomerVariables
            // 
            this.tpCustomerVariables.Controls.Add(this.freCustomerVariables);
            this.tpCustomerVariables.Location = new System.Drawing.Point(4, 22);
            this.tpCustomerVariables.Name = "tpCustomerVariables";
            this.tpCustomerVariables.Padding = new System.Windows.Forms.Padding(3);
            this.tpCustomerVariables.Size = new System.Drawing.Size(741, 380);
            this.tpCustomerVariables.TabIndex = 8;
            this.tpCustomerVariables.Text = "Customers Variables";
            this.tpCustomerVariables.UseVisualStyleBackColor = true;
            // 
            // freCustomerVariables
            // 
            this.freCustomerVariables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.freCustomerVariables.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freCustomerVariables.Location = new System.Drawing.Point(3, 3);
            this.freCustomerVariables.Name = "freCustomerVariables";
            this.freCustomerVariables.Size = new System.Drawing.Size(735, 374);
            this.freCustomerVariables.TabIndex = 3;
            this.freCustomerVariables.DoubleClick += new System.EventHandler(this.freVariables_DoubleClick);
            // 
            // tpIdentityVariables
            // 
            this.tpIdentityVariables.Controls.Add(this.freIdentityVariables);
            this.tpIdentityVariables.Location = new System.Drawing.Point(4, 22);
            this.tpIdentityVariables.Name = "tpIdentityVariables";
            this.tpIdentityVariables.Padding = new System.Windows.Forms.Padding(3);
            this.tpIdentityVariables.Size = new System.Drawing.Size(741, 380);
            this.tpIdentityVariables.TabIndex = 5;
            this.tpIdentityVariables.Tag = "4";
            this.tpIdentityVariables.Text = "Identity Variables";
            this.tpIdentityVariables.UseVisualStyleBackColor = true;
            // 
            // freIdentityVariables
            // 
            this.freIdentityVariables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.freIdentityVariables.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freIdentityVariables.Location = new System.Drawing.Point(3, 3);
            this.freIdentityVariables.Name = "freIdentityVariables";
            this.freIdentityVariables.Size = new System.Drawing.Size(735, 374);
            this.freIdentityVariables.TabIndex = 2;
            this.freIdentityVariables.DoubleClick += new System.EventHandler(this.freVariables_DoubleClick);
            // 
            // tpDatabaseVariables
            // 
            this.tpDatabaseVariables.Controls.Add(this.freDatabaseVariables);
            this.tpDatabaseVariables.Location = new System.Drawing.Point(4, 22);
            this.tpDatabaseVariables.Name = "tpDatabaseVariables";
            this.tpDatabaseVariables.Padding = new System.Windows.Forms.Padding(3);
            this.tpDatabaseVariables.Size = new System.Drawing.Size(741, 380);
            this.tpDatabaseVariables.TabIndex = 7;
            this.tpDatabaseVariables.Text = "Database";
            this.tpDatabaseVariables.UseVisualStyleBackColor = true;
            // 
            // freDatabaseVariables
            // 
            this.freDatabaseVariables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.freDatabaseVariables.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freDatabaseVariables.Location = new System.Drawing.Point(3, 3);
            this.freDatabaseVariables.Name = "freDatabaseVariables";
            this.freDatabaseVariables.Size = new System.Drawing.Size(735, 374);
            this.freDatabaseVariables.TabIndex = 1;
            this.freDatabaseVariables.DoubleClick += new System.EventHandler(this.freVariables_DoubleClick);
            // 
            // FrmSelectVariable
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AcceptButton = this.butCopyToClipboard;
            this.CancelButton = this.butClose;
            this.ClientSize = new System.Drawing.Size(764, 517);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.horizontalPanel1);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(560, 300);
            this.Name = "FrmSelectVariable";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.Load += new System.EventHandler(this.FrmVariables_Load);
            this.horizontalPanel1.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tpSessionVariables.ResumeLayout(false);
            this.tpParentVariables.ResumeLayout(false);
            this.tpEnvironmentVariables.ResumeLayout(false);
            this.tpComputerVariables.ResumeLayout(false);
            this.tpSiteVariables.ResumeLayout(false);
            this.tpCompanyVariables.ResumeLayout(false);
            this.tpDomainVariables.ResumeLayout(false);
            this.tpCustomerVariables.ResumeLayout(false);
            this.tpIdentityVariables.ResumeLayout(false);
            this.tpDatabaseVariables.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
