/*
 * Runs a step-by-step import that turns hosts from the network neighborhood, Active Directory or a
 * typed list into connections added through ActionManager. Each source has its own ordered array
 * of step panels. The radio buttons on the first step choose which array CurrentWizard returns,
 * and index points into it. MoveNext and MovePrevious move index and bring the matching panel to
 * the front. SetControlStates recomputes the buttons and the IP options after each relevant
 * change. On Finish, each host goes through GetTemplate, then group, description and name rules
 * are applied before the connection is added.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmImportWizard : FrmBorder
    {
        private Panel[] activeDirectoryWizard;
        /// <summary>
        /// Position in CurrentWizard. pnlType is step 0 in all three arrays and holds the source
        /// radio buttons, so the source can only change at index 0, which stays valid for whichever
        /// array is then chosen.
        /// </summary>
        private int index;
        private Panel[] listWizard;
        private Panel[] networkWizard;
        private IContainer components;
        private Button butPrevious;
        private Button butCancel;
        private Button butNext;
        private Panel pnlType;
        private RadioButton rbNetwork;
        private Panel pnlTemplates;
        private OfficePanel pnlContainer;
        private Panel pnlComputers;
        private FreComputers freComputers;
        private Button butFinish;
        private Label lblImportSessionFrom;
        private RadioButton rbTemplate;
        private RadioButton rbBlank;
        private RadioButton rbList;
        private Panel pnlList;
        private TextBox txtList;
        private Label lblEnterTheHostSeparatedByNewList;
        private CheckBox chkSelectByIP;
        private CheckBox chkEditImportedSession;
        private RadioButton rbActiveDirectory;
        private CheckBox chkResolveIP;
        private Label lblTipUseCharPipeToSpecifiyAnotherName;
        private Label lblTipUseHostVariable;
        private HorizontalPanel horizontalPanel1;
        private Panel pnlActiveDirectoryOption;
        private Label lblLevel;
        private NumericUpDown nuLevel;
        private CheckBox chkCreateGroupsFromOuContainers;
        private Button butDestinationGroup;
        private TextBox txtDestinationGroup;
        private Label lblDestinationGroup;
        private CheckBox chkImportDescription;
        private Label lblDomain;
        private ComboBox cbDomains;
        private Daldevel.RemoteDesktopManager.Frames.FreTemplates freTemplates;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;
        private Daldevel.RemoteDesktopManager.Frames.FreInfoText lbl0IsTheTopContainer;

        protected override bool SupportTranslation
        {
            get { return true; }
        }

        /// <summary>
        /// Returns an empty array unless Active Directory is the source, so FinishActiveDirectory
        /// adds nothing for other sources.
        /// </summary>
        private IEnumerable<ActiveDirectoryComputer> ActiveDirectoryComputers
        {
            get
            {
                if (rbActiveDirectory.Checked) return freComputers.ActiveDirectoryComputers;
                return new ActiveDirectoryComputer[] {};
            }
        }

        /// <summary>
        /// Network and Active Directory read the selection in freComputers, as IPs when "select by
        /// IP" is checked. The list source trims the textbox and writes the result back before
        /// splitting it into lines, so leading and trailing blank lines are dropped. Interior blank
        /// lines remain and are skipped at Finish.
        /// </summary>
        private string[] Computers
        {
            get
            {
                if (rbNetwork.Checked || rbActiveDirectory.Checked)
                {
                    if (chkSelectByIP.Checked)
                        return freComputers.IPs;
                    return freComputers.Computers;
                }

                txtList.Text = txtList.Text.Trim();
                return txtList.Lines;
            }
        }

        /// <summary>
        /// Falls back to the host-list steps when neither network nor Active Directory is checked.
        /// </summary>
        private Panel[] CurrentWizard
        {
            get
            {

                if (rbNetwork.Checked) return networkWizard;
                if (rbActiveDirectory.Checked) return activeDirectoryWizard;
                return listWizard;

            }
        }

        private Panel CurrentWizardStep
        {
            get
            {
                // A negative index has no step and yields null.
                if (index < 0) return null;
                return CurrentWizard[index];
            }
        }

        /// <summary>
        /// The step arrays are built after InitializeComponent because the panels only exist once
        /// it has run.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            InitializeComponent();

            activeDirectoryWizard = new[] { pnlType, pnlActiveDirectoryOption, pnlComputers, pnlTemplates };
            networkWizard = new[] { pnlType, pnlComputers, pnlTemplates };
            listWizard = new[] { pnlType, pnlList, pnlTemplates };

            SetPanel(pnlType);

            SetControlStates();
            Icon = UIManager.ApplicationIcon;
        }       
      

        private static bool CanMovePrevious()
        {
            return true;
        }

        /// <summary>
        /// All step panels overlap inside pnlContainer. Earlier panels are not hidden; the newest
        /// one fills the container and covers them by z-order.
        /// </summary>
        private static void SetPanel(Panel panel)
        {
            panel.Visible = true;
            panel.Dock = DockStyle.Fill;
            panel.BringToFront();
        }

        private bool CanFinish()
        {
            // Counts raw entries, so a list made of lines that are blank after trimming still
            // enables Finish but adds nothing.
            return Computers.Length > 0;
        }

        /// <summary>
        /// The computer step needs a selection in the mode that Computers will read. The list step
        /// needs some text. The template step needs Blank or a chosen template. Other steps always
        /// pass.
        /// </summary>
        private bool CanMoveNext()
        {
            if (CurrentWizardStep == pnlComputers)
            {
                if (chkSelectByIP.Checked) return freComputers.IPs.Length > 0;
                return freComputers.Computers.Length > 0;
            }

            if (CurrentWizardStep == pnlList)
            {
                return !string.IsNullOrEmpty(txtList.Text);
            }

            if (CurrentWizardStep == pnlTemplates) 
                return rbBlank.Checked || freTemplates.CurrentTemplate != null;

            return true;
        }

        /// <summary>
        /// Drops the first level backslash-separated containers and rejoins the rest. For example,
        /// "A\B\C\D" with level 2 gives "C\D". Level 4 or 5 gives an empty string, which the caller
        /// treats as no group.
        /// </summary>
        private string ExcludeContainersLevel(string rdmGroups,int level)
        {
            string[] containers = rdmGroups.Split('\\');
            string returnContainer = string.Empty;
            if (level > containers.Length) return returnContainer; 
            for (int i = level; i < containers.Length; i++)
            {
                if (returnContainer.Length > 0) returnContainer += "\\";
                returnContainer += containers[i];
            }
           return returnContainer; 
        }

        /// <summary>
        /// The name is the trimmed common name, or the IP address when selecting by IP; entries
        /// whose name is empty are skipped. A non-empty destination group replaces whatever group
        /// the template or the current group gave. The OU path, after trimming levels, is then
        /// appended beneath it. For example, destination "Servers", OU "Corp\IT" and level 1 give
        /// "Servers\IT".
        /// </summary>
        private void FinishActiveDirectory()
        {
            foreach (ActiveDirectoryComputer computer in ActiveDirectoryComputers)
            {
                string name = computer.CommonName.Trim();

                if (chkSelectByIP.Checked)
                {
                    name = computer.IPAddress;
                }

                if (!string.IsNullOrEmpty(name))
                {
                    Connection conn = GetTemplate(name, UIManager.FrmMain.CurrentGroup);

                    if (!string.IsNullOrEmpty(txtDestinationGroup.Text))
                    {
                        conn.Group = txtDestinationGroup.Text;
                    }

                    if (chkImportDescription.Checked)
                    {
                        conn.Description = computer.Description;
                    }

                    if (chkCreateGroupsFromOuContainers.Checked)
                    {
                        string group = computer.ContainersOU;

                        if (nuLevel.Value > 0)
                        {
                            group = ExcludeContainersLevel(computer.ContainersOU, Convert.ToInt32(nuLevel.Value));
                        }

                        if (!string.IsNullOrEmpty(group))
                        {
                            if (string.IsNullOrEmpty(conn.Group))
                            {
                                conn.Group += group;
                            }
                            else
                            {
                                conn.Group += "\\" + group;
                            }
                        }
                    }
                    ActionManager.AddConnection(conn, false, chkEditImportedSession.Checked);
                }
            }
        }

        /// <summary>
        /// Re-applies multi-select so several computers can be imported in one pass.
        /// </summary>
        private void FrmImportWizard_Load(object sender, EventArgs e)
        {
            freComputers.MultiSelect = true;
        }

        /// <summary>
        /// With Blank checked, or no template selected, this builds a new RDP connection for the
        /// host. Otherwise the selected template is cloned and serialized. If the text contains
        /// import variables, such as the $HOST$ shown in the tip label, they are replaced with the
        /// host and the connection is rebuilt from the edited text. Group, host and name are then
        /// filled only where they are still empty, so values from the template win.
        /// </summary>
        private Connection GetTemplate(string computer, string group)
        {
            Connection conn;
            if (rbBlank.Checked || freTemplates.CurrentTemplate == null)
            {
                conn = ConnectionManager.CreateConnectionInstance(ConnectionType.RDPConfigured, true);
                conn.HostWithPort = computer;
            }
            else
            {
                conn = freTemplates.CurrentTemplate.Clone(true);

                String cloneWithReferenceConn = SerializationManager.SaveObjectToString(conn);
                if (VariableManager.HasImportVariables(cloneWithReferenceConn))
                {
                    cloneWithReferenceConn  = VariableManager.ReplaceImportVariables(cloneWithReferenceConn,computer);
                    conn = SerializationManager.LoadObjectFromString<Connection>(cloneWithReferenceConn, false);
                }
            }

            if (string.IsNullOrEmpty(conn.Group))
                conn.Group = group;

            if (string.IsNullOrEmpty(conn.HostWithPort))
                conn.HostWithPort = computer;

            if (string.IsNullOrEmpty(conn.Name))
                conn.Name = computer;

            return conn;
        }

        /// <summary>
        /// Fills the combo only while it is empty, so returning to this step does not duplicate
        /// domains. Any failure is ignored, leaving the combo empty, but the user can still type a
        /// domain because its text is what MoveNext passes on.
        /// </summary>
        private void LoadDomains()
        {
            try
            {
                var domains = DomainManager.GetDomains();

                if (!ArrayUtils.IsNullOrEmpty(domains) && cbDomains.Items.Count == 0)
                {
                    cbDomains.Items.AddRange(domains);
                }                
            }
            catch
            {
            }
        
        }

        /// <summary>
        /// Callers must keep index below the last step; butNext is enabled only then. The computer
        /// list is cleared and reloaded each time its step is entered. This way a change of source,
        /// domain or resolve-IP choice on an earlier step is reflected.
        /// </summary>
        private void MoveNext()
        {
            index++;
            SetPanel(CurrentWizardStep);
            if (CurrentWizardStep == pnlActiveDirectoryOption)
            {
                LoadDomains();                
            }

            if (CurrentWizardStep == pnlComputers)
            {
                freComputers.Clear();
                freComputers.Domain = cbDomains.Text;
                // Passes whether the source is Active Directory, its inverse, and the resolve-IP
                // choice.
                freComputers.LoadData(rbActiveDirectory.Checked, !rbActiveDirectory.Checked, chkResolveIP.Checked, false);
            }
            SetControlStates();
        }

      
        /// <summary>
        /// Has no lower-bound check of its own; it relies on butPrevious being disabled at index 0.
        /// </summary>
        private void MovePrevious()
        {
            index--;
            SetPanel(CurrentWizardStep);
            SetControlStates();
        }

        private void SetControlStates()
        {
            // The template list is shown only when a template is selected for use.
            freTemplates.Visible = rbTemplate.Checked;

            butNext.Enabled = index < CurrentWizard.Length - 1 && CanMoveNext();
            butPrevious.Enabled = index > 0 && CanMovePrevious();
            // Finish is enabled only on the last step, so the step checks in CanMoveNext have all
            // been passed on the way there.
            butFinish.Enabled = index == CurrentWizard.Length - 1 && CanFinish();

            chkResolveIP.Visible = rbNetwork.Checked || rbActiveDirectory.Checked;
            // "Select by IP" is hidden and cleared unless IPs are being resolved. This keeps
            // Computers and CanMoveNext from reading IPs while that option is not offered.
            var resolveIP = (rbNetwork.Checked || rbActiveDirectory.Checked) && chkResolveIP.Checked;
            chkSelectByIP.Visible = resolveIP;
            if (!resolveIP)
                chkSelectByIP.Checked = false;
        }

        /// <summary>
        /// Handler signature for the source radio buttons' CheckedChanged events.
        /// </summary>
        private void SetControlStates(object sender, EventArgs e)
        {
            SetControlStates();
        }

        private void butDestinationGroup_Click(object sender, EventArgs e)
        {
            // Opens the group picker preset to the current text and keeps the text unchanged on
            // cancel.
            using (var frm = new FrmSelectGroup())
            {
                frm.LoadConnectionList(txtDestinationGroup.Text, ConnectionManager.Connections, true, false);
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    txtDestinationGroup.Text = frm.CurrentGroup;
                }
            }
        }

        /// <summary>
        /// The button's DialogResult is OK, so the form closes after this handler returns.
        /// </summary>
        private void butFinish_Click(object sender, EventArgs e)
        {


            if (rbActiveDirectory.Checked)
            {
                FinishActiveDirectory();
                return;

            }

            foreach (string computer in Computers)
            {
                string name = computer.Trim();

                if (!String.IsNullOrEmpty(name))
                {
                    string name1 = null;
                    if (rbList.Checked && name.Contains("|"))
                    {
                        string[] multi = name.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);

                        if (multi.Length > 1)
                        {
                            name1 = multi[0];
                            name = multi[1];
                        }
                    }
                    Connection conn = GetTemplate(name, UIManager.FrmMain.CurrentGroup);
                    // Set after GetTemplate so the typed name overrides both the template's name
                    // and the host default.
                    if(name1 != null)
                        conn.Name = name1;
                    ActionManager.AddConnection(conn, false, chkEditImportedSession.Checked);
                }
            }
        }

        private void butNext_Click(object sender, EventArgs e)
        {
            // Outside the enterprise edition the wizard cannot leave the first step.
            if (!RegistrationManager.IsEnterpriseEdition)
            {
                RegistrationManager.ShowFeatureNotSupported(string.Format(MsgResources.TheComputerImportWizardIsOnlyAvailableInTheXEdition, RegistrationManager.EnterpriseLabel));
                return;
            }

            SetControlStates();
            MoveNext();
        }

        private void butPrevious_Click(object sender, EventArgs e)
        {
            MovePrevious();
        }

        private void chkResolveIP_CheckedChanged(object sender, EventArgs e)
        {
            SetControlStates();
        }

        private void freComputers1_SelectionChanged(object sender, EventArgs e)
        {
            SetControlStates();
        }

        private void freTemplates1_SelectionChanged(object sender, EventArgs e)
        {
            SetControlStates();
        }

        private void rbBlank_CheckedChanged(object sender, EventArgs e)
        {
            SetControlStates();
        }

        private void rbTemplate_CheckedChanged(object sender, EventArgs e)
        {
            SetControlStates();
        }

        private void txtList_TextChanged(object sender, EventArgs e)
        {
            SetControlStates();
        }

        protected override void Dispose(bool disposing)
        {
            // Releases designer-created components before the base form disposes.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Every step panel sits inside pnlContainer, and the network source and
        /// blank template start checked. The Finish button is the accept button and Cancel is the
        /// cancel button.
        /// </summary>
        private void InitializeComponent()
        {
            this.butPrevious = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.butNext = new System.Windows.Forms.Button();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.pnlType = new System.Windows.Forms.Panel();
            this.chkResolveIP = new System.Windows.Forms.CheckBox();
            this.rbActiveDirectory = new System.Windows.Forms.RadioButton();
            this.rbList = new System.Windows.Forms.RadioButton();
            this.lblImportSessionFrom = new System.Windows.Forms.Label();
            this.rbNetwork = new System.Windows.Forms.RadioButton();
            this.pnlTemplates = new System.Windows.Forms.Panel();
            this.lblTipUseHostVariable = new System.Windows.Forms.Label();
            this.chkEditImportedSession = new System.Windows.Forms.CheckBox();
            this.rbTemplate = new System.Windows.Forms.RadioButton();
            this.rbBlank = new System.Windows.Forms.RadioButton();
            this.freTemplates = new Daldevel.RemoteDesktopManager.Frames.FreTemplates();
            this.pnlContainer = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.pnlList = new System.Windows.Forms.Panel();
            this.lblTipUseCharPipeToSpecifiyAnotherName = new System.Windows.Forms.Label();
            this.txtList = new System.Windows.Forms.TextBox();
            this.lblEnterTheHostSeparatedByNewList = new System.Windows.Forms.Label();
            this.pnlComputers = new System.Windows.Forms.Panel();
            this.chkSelectByIP = new System.Windows.Forms.CheckBox();
            this.freComputers = new Daldevel.RemoteDesktopManager.Frames.FreComputers();
            this.butFinish = new System.Windows.Forms.Button();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.pnlActiveDirectoryOption = new System.Windows.Forms.Panel();
            this.cbDomains = new System.Windows.Forms.ComboBox();
            this.lblDomain = new System.Windows.Forms.Label();
            this.lbl0IsTheTopContainer = new Daldevel.RemoteDesktopManager.Frames.FreInfoText();
            this.lblLevel = new System.Windows.Forms.Label();
            this.nuLevel = new System.Windows.Forms.NumericUpDown();
            this.chkCreateGroupsFromOuContainers = new System.Windows.Forms.CheckBox();
            this.butDestinationGroup = new System.Windows.Forms.Button();
            this.txtDestinationGroup = new System.Windows.Forms.TextBox();
            this.lblDestinationGroup = new System.Windows.Forms.Label();
            this.chkImportDescription = new System.Windows.Forms.CheckBox();
            this.pnlType.SuspendLayout();
            this.pnlTemplates.SuspendLayout();
            this.pnlContainer.SuspendLayout();
            this.pnlList.SuspendLayout();
            this.pnlComputers.SuspendLayout();
            this.horizontalPanel1.SuspendLayout();
            this.pnlActiveDirectoryOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nuLevel)).BeginInit();
            this.SuspendLayout();
            // 
            // butPrevious
            // 
            this.butPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butPrevious.Location = new System.Drawing.Point(220, 7);
            this.butPrevious.Name = "butPrevious";
            this.butPrevious.Size = new System.Drawing.Size(75, 26);
            this.butPrevious.TabIndex = 3;
            this.butPrevious.Text = "Previous";
            this.butPrevious.UseVisualStyleBackColor = true;
            this.butPrevious.Click += new System.EventHandler(this.butPrevious_Click);
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(477, 7);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 6;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // butNext
            // 
            this.butNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butNext.Location = new System.Drawing.Point(306, 7);
            this.butNext.Name = "butNext";
            this.butNext.Size = new System.Drawing.Size(75, 26);
            this.butNext.TabIndex = 4;
            this.butNext.Text = "Next";
            this.butNext.UseVisualStyleBackColor = true;
            this.butNext.Click += new System.EventHandler(this.butNext_Click);
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardImportLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(557, 61);
            this.freWizardHeader.SubTitle = "Session will be added to your current data source";
            this.freWizardHeader.TabIndex = 1;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Import Session Wizard";
            // 
            // pnlType
            // 
            this.pnlType.Controls.Add(this.chkResolveIP);
            this.pnlType.Controls.Add(this.rbActiveDirectory);
            this.pnlType.Controls.Add(this.rbList);
            this.pnlType.Controls.Add(this.lblImportSessionFrom);
            this.pnlType.Controls.Add(this.rbNetwork);
            this.pnlType.Location = new System.Drawing.Point(50, 10);
            this.pnlType.Name = "pnlType";
            this.pnlType.Size = new System.Drawing.Size(209, 178);
            this.pnlType.TabIndex = 1;
            // 
            // chkResolveIP
            // 
            this.chkResolveIP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkResolveIP.AutoSize = true;
            this.chkResolveIP.Location = new System.Drawing.Point(56, 148);
            this.chkResolveIP.Name = "chkResolveIP";
            this.chkResolveIP.Size = new System.Drawing.Size(118, 17);
            this.chkResolveIP.TabIndex = 0;
            this.chkResolveIP.Text = "Resolve IP address";
            this.chkResolveIP.UseVisualStyleBackColor = true;
            this.chkResolveIP.CheckedChanged += new System.EventHandler(this.chkResolveIP_CheckedChanged);
            // 
            // rbActiveDirectory
            // 
            this.rbActiveDirectory.AutoSize = true;
            this.rbActiveDirectory.Location = new System.Drawing.Point(40, 60);
            this.rbActiveDirectory.Name = "rbActiveDirectory";
            this.rbActiveDirectory.Size = new System.Drawing.Size(102, 17);
            this.rbActiveDirectory.TabIndex = 2;
            this.rbActiveDirectory.Text = "Active Directory";
            this.rbActiveDirectory.UseVisualStyleBackColor = true;
            this.rbActiveDirectory.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // rbList
            // 
            this.rbList.AutoSize = true;
            this.rbList.Location = new System.Drawing.Point(40, 86);
            this.rbList.Name = "rbList";
            this.rbList.Size = new System.Drawing.Size(63, 17);
            this.rbList.TabIndex = 3;
            this.rbList.Text = "Host list";
            this.rbList.UseVisualStyleBackColor = true;
            this.rbList.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // lblImportSessionFrom
            // 
            this.lblImportSessionFrom.AutoSize = true;
            this.lblImportSessionFrom.Location = new System.Drawing.Point(12, 7);
            this.lblImportSessionFrom.Name = "lblImportSessionFrom";
            this.lblImportSessionFrom.Size = new System.Drawing.Size(111, 13);
            this.lblImportSessionFrom.TabIndex = 1;
            this.lblImportSessionFrom.Text = "Import sessions from:";
            // 
            // rbNetwork
            // 
            this.rbNetwork.AutoSize = true;
            this.rbNetwork.Checked = true;
            this.rbNetwork.Location = new System.Drawing.Point(40, 34);
            this.rbNetwork.Name = "rbNetwork";
            this.rbNetwork.Size = new System.Drawing.Size(134, 17);
            this.rbNetwork.TabIndex = 1;
            this.rbNetwork.TabStop = true;
            this.rbNetwork.Text = "Network neighborhood";
            this.rbNetwork.UseVisualStyleBackColor = true;
            this.rbNetwork.CheckedChanged += new System.EventHandler(this.SetControlStates);
            // 
            // pnlTemplates
            // 
            this.pnlTemplates.Controls.Add(this.lblTipUseHostVariable);
            this.pnlTemplates.Controls.Add(this.chkEditImportedSession);
            this.pnlTemplates.Controls.Add(this.rbTemplate);
            this.pnlTemplates.Controls.Add(this.rbBlank);
            this.pnlTemplates.Controls.Add(this.freTemplates);
            this.pnlTemplates.Location = new System.Drawing.Point(277, 28);
            this.pnlTemplates.Name = "pnlTemplates";
            this.pnlTemplates.Size = new System.Drawing.Size(501, 211);
            this.pnlTemplates.TabIndex = 0;
            // 
            // lblTipUseHostVariable
            // 
            this.lblTipUseHostVariable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTipUseHostVariable.AutoSize = true;
            this.lblTipUseHostVariable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblTipUseHostVariable.Location = new System.Drawing.Point(196, 190);
            this.lblTipUseHostVariable.Name = "lblTipUseHostVariable";
            this.lblTipUseHostVariable.Size = new System.Drawing.Size(297, 13);
            this.lblTipUseHostVariable.TabIndex = 4;
            this.lblTipUseHostVariable.Text = "Tip: use $HOST$ in the template. Ex: https://$HOST$/Admin";
            // 
            // chkEditImportedSession
            // 
            this.chkEditImportedSession.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkEditImportedSession.AutoSize = true;
            this.chkEditImportedSession.Location = new System.Drawing.Point(12, 190);
            this.chkEditImportedSession.Name = "chkEditImportedSession";
            this.chkEditImportedSession.Size = new System.Drawing.Size(127, 17);
            this.chkEditImportedSession.TabIndex = 3;
            this.chkEditImportedSession.Text = "Edit imported session";
            this.chkEditImportedSession.UseVisualStyleBackColor = true;
            // 
            // rbTemplate
            // 
            this.rbTemplate.AutoSize = true;
            this.rbTemplate.Location = new System.Drawing.Point(12, 43);
            this.rbTemplate.Name = "rbTemplate";
            this.rbTemplate.Size = new System.Drawing.Size(111, 17);
            this.rbTemplate.TabIndex = 1;
            this.rbTemplate.Text = "Selected template";
            this.rbTemplate.UseVisualStyleBackColor = true;
            this.rbTemplate.CheckedChanged += new System.EventHandler(this.rbTemplate_CheckedChanged);
            // 
            // rbBlank
            // 
            this.rbBlank.AutoSize = true;
            this.rbBlank.Checked = true;
            this.rbBlank.Location = new System.Drawing.Point(12, 13);
            this.rbBlank.Name = "rbBlank";
            this.rbBlank.Size = new System.Drawing.Size(95, 17);
            this.rbBlank.TabIndex = 0;
            this.rbBlank.TabStop = true;
            this.rbBlank.Text = "Blank template";
            this.rbBlank.UseVisualStyleBackColor = true;
            this.rbBlank.CheckedChanged += new System.EventHandler(this.rbBlank_CheckedChanged);
            // 
            // freTemplates
            // 
            this.freTemplates.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.freTemplates.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freTemplates.Location = new System.Drawing.Point(25, 63);
            this.freTemplates.MultiSelect = false;
            this.freTemplates.Name = "freTemplates";
            this.freTemplates.ShowToolbar = false;
            this.freTemplates.Size = new System.Drawing.Size(472, 121);
            this.freTemplates.TabIndex = 2;
            this.freTemplates.Templates = null;
            this.freTemplates.SelectionChanged += new System.EventHandler(this.freTemplates1_SelectionChanged);
            // 
            // pnlContainer
            // 
            this.pnlContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlContainer.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlContainer.Controls.Add(this.pnlActiveDirectoryOption);
            this.pnlContainer.Controls.Add(this.pnlType);
            this.pnlContainer.Controls.Add(this.pnlTemplates);
            this.pnlContainer.Controls.Add(this.pnlList);
            this.pnlContainer.Controls.Add(this.pnlComputers);
            this.pnlContainer.Location = new System.Drawing.Point(5, 66);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(546, 261);
            this.pnlContainer.TabIndex = 0;
            // 
            // pnlList
            // 
            this.pnlList.Controls.Add(this.lblTipUseCharPipeToSpecifiyAnotherName);
            this.pnlList.Controls.Add(this.txtList);
            this.pnlList.Controls.Add(this.lblEnterTheHostSeparatedByNewList);
            this.pnlList.Location = new System.Drawing.Point(54, 119);
            this.pnlList.Name = "pnlList";
            this.pnlList.Size = new System.Drawing.Size(314, 133);
            this.pnlList.TabIndex = 8;
            // 
            // lblTipUseCharPipeToSpecifiyAnotherName
            // 
            this.lblTipUseCharPipeToSpecifiyAnotherName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTipUseCharPipeToSpecifiyAnotherName.AutoSize = true;
            this.lblTipUseCharPipeToSpecifiyAnotherName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblTipUseCharPipeToSpecifiyAnotherName.Location = new System.Drawing.Point(15, 107);
            this.lblTipUseCharPipeToSpecifiyAnotherName.Name = "lblTipUseCharPipeToSpecifiyAnotherName";
            this.lblTipUseCharPipeToSpecifiyAnotherName.Size = new System.Drawing.Size(361, 13);
            this.lblTipUseCharPipeToSpecifiyAnotherName.TabIndex = 2;
            this.lblTipUseCharPipeToSpecifiyAnotherName.Text = "Use the char | to specify another name and a host: MyName|192.168.0.1";
            // 
            // txtList
            // 
            this.txtList.AcceptsReturn = true;
            this.txtList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtList.Location = new System.Drawing.Point(12, 32);
            this.txtList.Multiline = true;
            this.txtList.Name = "txtList";
            this.txtList.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtList.Size = new System.Drawing.Size(293, 69);
            this.txtList.TabIndex = 1;
            this.txtList.WordWrap = false;
            this.txtList.TextChanged += new System.EventHandler(this.txtList_TextChanged);
            // 
            // lblEnterTheHostSeparatedByNewList
            // 
            this.lblEnterTheHostSeparatedByNewList.AutoSize = true;
            this.lblEnterTheHostSeparatedByNewList.Location = new System.Drawing.Point(10, 7);
            this.lblEnterTheHostSeparatedByNewList.Name = "lblEnterTheHostSeparatedByNewList";
            this.lblEnterTheHostSeparatedByNewList.Size = new System.Drawing.Size(194, 13);
            this.lblEnterTheHostSeparatedByNewList.TabIndex = 0;
            this.lblEnterTheHostSeparatedByNewList.Text = "Enter the host separated by a new line";
            // 
            // pnlComputers
            // 
            this.pnlComputers.Controls.Add(this.chkSelectByIP);
            this.pnlComputers.Controls.Add(this.freComputers);
            this.pnlComputers.Location = new System.Drawing.Point(265, 63);
            this.pnlComputers.Name = "pnlComputers";
            this.pnlComputers.Size = new System.Drawing.Size(200, 100);
            this.pnlComputers.TabIndex = 7;
            // 
            // chkSelectByIP
            // 
            this.chkSelectByIP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkSelectByIP.AutoSize = true;
            this.chkSelectByIP.Location = new System.Drawing.Point(21, 81);
            this.chkSelectByIP.Name = "chkSelectByIP";
            this.chkSelectByIP.Size = new System.Drawing.Size(124, 17);
            this.chkSelectByIP.TabIndex = 1;
            this.chkSelectByIP.Text = "Select by IP address";
            this.chkSelectByIP.UseVisualStyleBackColor = true;
            // 
            // freComputers
            // 
            this.freComputers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.freComputers.Domain = "";
            this.freComputers.Location = new System.Drawing.Point(0, 0);
            this.freComputers.MultiSelect = true;
            this.freComputers.Name = "freComputers";
            this.freComputers.Size = new System.Drawing.Size(200, 83);
            this.freComputers.TabIndex = 0;
            this.freComputers.SelectionChanged += new System.EventHandler(this.freComputers1_SelectionChanged);
            // 
            // butFinish
            // 
            this.butFinish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butFinish.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butFinish.Location = new System.Drawing.Point(394, 7);
            this.butFinish.Name = "butFinish";
            this.butFinish.Size = new System.Drawing.Size(75, 26);
            this.butFinish.TabIndex = 5;
            this.butFinish.Text = "Finish";
            this.butFinish.UseVisualStyleBackColor = true;
            this.butFinish.Click += new System.EventHandler(this.butFinish_Click);
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butFinish);
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butPrevious);
            this.horizontalPanel1.Controls.Add(this.butNext);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 331);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(557, 38);
            this.horizontalPanel1.TabIndex = 22;
            // 
            // pnlActiveDirectoryOption
            //
            this.pnlActiveDirectoryOption.Controls.Add(this.cbDomains);
            this.pnlActiveDirectoryOption.Controls.Add(this.lblDomain);
            this.pnlActiveDirectoryOption.Controls.Add(this.lbl0IsTheTopContainer);
            this.pnlActiveDirectoryOption.Controls.Add(this.lblLevel);
            this.pnlActiveDirectoryOption.Controls.Add(this.nuLevel);
            this.pnlActiveDirectoryOption.Controls.Add(this.chkCreateGroupsFromOuContainers);
            this.pnlActiveDirectoryOption.Controls.Add(this.butDestinationGroup);
            this.pnlActiveDirectoryOption.Controls.Add(this.txtDestinationGroup);
            this.pnlActiveDirectoryOption.Controls.Add(this.lblDestinationGroup);
            
            this.pnlActiveDirectoryOption.Controls.Add(this.chkImportDescription);
            this.pnlActiveDirectoryOption.Location = new System.Drawing.Point(280, 1);
            this.pnlActiveDirectoryOption.Name = "pnlActiveDirectoryOption";
            this.pnlActiveDirectoryOption.Size = new System.Drawing.Size(315, 166);
            this.pnlActiveDirectoryOption.TabIndex = 23;
            
            // 
            // cbDomains
            // 
            this.cbDomains.FormattingEnabled = true;
            this.cbDomains.Location = new System.Drawing.Point(119, 4);
            this.cbDomains.Name = "cbDomains";
            this.cbDomains.Size = new System.Drawing.Size(222, 21);
            this.cbDomains.TabIndex = 0;
            // 
            // lblDomain
            // 
            this.lblDomain.AutoSize = true;
            this.lblDomain.Location = new System.Drawing.Point(12, 7);
            this.lblDomain.Name = "lblDomain";
            this.lblDomain.Size = new System.Drawing.Size(42, 13);
            this.lblDomain.TabIndex = 50;
            this.lblDomain.Text = "Domain";
            // 
            // lbl0IsTheTopContainer
            // 
            this.lbl0IsTheTopContainer.BackColor = System.Drawing.Color.Transparent;
            this.lbl0IsTheTopContainer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lbl0IsTheTopContainer.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lbl0IsTheTopContainer.Location = new System.Drawing.Point(189, 119);
            this.lbl0IsTheTopContainer.Name = "lbl0IsTheTopContainer";
            this.lbl0IsTheTopContainer.Size = new System.Drawing.Size(232, 25);
            this.lbl0IsTheTopContainer.TabIndex = 49;
            this.lbl0IsTheTopContainer.TabStop = false;
            this.lbl0IsTheTopContainer.Text = "0 is the top container";
            // 
            // lblLevel
            // 
            this.lblLevel.AutoSize = true;
            this.lblLevel.Location = new System.Drawing.Point(32, 125);
            this.lblLevel.Name = "lblLevel";
            this.lblLevel.Size = new System.Drawing.Size(32, 13);
            this.lblLevel.TabIndex = 48;
            this.lblLevel.Text = "Level";
            // 
            // nuLevel
            // 
            this.nuLevel.Location = new System.Drawing.Point(119, 121);
            this.nuLevel.Name = "nuLevel";
            this.nuLevel.Size = new System.Drawing.Size(64, 21);
            this.nuLevel.TabIndex = 5;
            // 
            // chkCreateGroupsFromOuContainers
            // 
            this.chkCreateGroupsFromOuContainers.AutoSize = true;
            this.chkCreateGroupsFromOuContainers.Location = new System.Drawing.Point(15, 96);
            this.chkCreateGroupsFromOuContainers.Name = "chkCreateGroupsFromOuContainers";
            this.chkCreateGroupsFromOuContainers.Size = new System.Drawing.Size(192, 17);
            this.chkCreateGroupsFromOuContainers.TabIndex = 4;
            this.chkCreateGroupsFromOuContainers.Text = "Create groups from OU/containers";
            this.chkCreateGroupsFromOuContainers.UseVisualStyleBackColor = true;
            // 
            // butDestinationGroup
            // 
            this.butDestinationGroup.Location = new System.Drawing.Point(313, 34);
            this.butDestinationGroup.Name = "butDestinationGroup";
            this.butDestinationGroup.Size = new System.Drawing.Size(28, 24);
            this.butDestinationGroup.TabIndex = 2;
            this.butDestinationGroup.Text = "...";
            this.butDestinationGroup.UseVisualStyleBackColor = true;
            this.butDestinationGroup.Click += new System.EventHandler(this.butDestinationGroup_Click);
            // 
            // txtDestinationGroup
            // 
            this.txtDestinationGroup.Location = new System.Drawing.Point(119, 36);
            this.txtDestinationGroup.Name = "txtDestinationGroup";
            this.txtDestinationGroup.Size = new System.Drawing.Size(188, 21);
            this.txtDestinationGroup.TabIndex = 1;
            // 
            // lblDestinationGroup
            // 
            this.lblDestinationGroup.AutoSize = true;
            this.lblDestinationGroup.Location = new System.Drawing.Point(12, 40);
            this.lblDestinationGroup.Name = "lblDestinationGroup";
            this.lblDestinationGroup.Size = new System.Drawing.Size(92, 13);
            this.lblDestinationGroup.TabIndex = 43;
            this.lblDestinationGroup.Text = "Destination group";
            // 
            // chkImportDescription
            // 
            this.chkImportDescription.AutoSize = true;
            this.chkImportDescription.Location = new System.Drawing.Point(15, 67);
            this.chkImportDescription.Name = "chkImportDescription";
            this.chkImportDescription.Size = new System.Drawing.Size(113, 17);
            this.chkImportDescription.TabIndex = 3;
            this.chkImportDescription.Text = "Import description";
            this.chkImportDescription.UseVisualStyleBackColor = true;

            // 
            // FrmImportWizard
            // 
            this.AcceptButton = this.butFinish;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(557, 369);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.pnlContainer);
            this.Controls.Add(this.horizontalPanel1);
            this.MinimumSize = new System.Drawing.Size(500, 350);
            this.Name = "FrmImportWizard";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.Load += new System.EventHandler(this.FrmImportWizard_Load);
            this.pnlType.ResumeLayout(false);
            this.pnlType.PerformLayout();
            this.pnlTemplates.ResumeLayout(false);
            this.pnlTemplates.PerformLayout();
            this.pnlContainer.ResumeLayout(false);
            this.pnlList.ResumeLayout(false);
            this.pnlList.PerformLayout();
            this.pnlComputers.ResumeLayout(false);
            this.pnlComputers.PerformLayout();
            this.horizontalPanel1.ResumeLayout(false);

            this.pnlActiveDirectoryOption.ResumeLayout(false);
            this.pnlActiveDirectoryOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nuLevel)).EndInit();

            this.ResumeLayout(false);

        }
    }
}
