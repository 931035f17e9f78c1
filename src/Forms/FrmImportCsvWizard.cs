/*
 * Runs a two-step Windows Forms wizard that imports connections from a CSV file into the current
 * data source. The first panel takes a file path, and the second lets the user choose between a
 * blank template and a selected template. The index field tracks which panel in listWizard is
 * showing, and SetControlStates recomputes the button states after every move or input change.
 * Finish calls ImportFromCsv, which maps the header, builds one Connection per usable row through
 * GetTemplate, adds the connections inside a data-source batch, then refreshes the main view,
 * selects the new entries and closes with OK.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Importers;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmImportCsvWizard : FrmBorder
    {
        /// <summary>
        /// Zero-based position of the visible step in listWizard. It starts at the default 0, so
        /// the file step shows first; MoveNext and MovePrevious change it without bounds checks and
        /// rely on button enablement to keep it in range.
        /// </summary>
        private int index;

        /// <summary>
        /// Ordered wizard steps, filled in DoInitializeComponent: the file panel, then the template
        /// panel.
        /// </summary>
        private Panel[] listWizard;

        private IContainer components;

        private Button butPrevious;

        private Button butCancel;

        private Button butNext;

        private Panel pnlTemplates;

        private OfficePanel pnlContainer;

        private Button butFinish;

        private RadioButton rbTemplate;

        private RadioButton rbBlank;

        private Panel pnlList;

        private CheckBox chkEditImportedSession;

        private HorizontalPanel horizontalPanel1;

        private Label lblImportCsvInstruction;

        private Label lblCsv;

        private Button butSelectInstallationPath;

        private TextBox txtFileName;

        private Label lblHeaderFormatInstruction;
        private Frames.FreTemplates freTemplates;
        private Frames.FreWizardHeader freWizardHeader;

        protected override bool SupportTranslation
        {
            get
            {
                return true;
            }
        }

        private Panel[] CurrentWizard
        {
            get
            {
                return this.listWizard;
            }
        }

        private Panel CurrentWizardStep
        {
            get
            {
                // Returns null instead of indexing before the start of the array.
                if (this.index < 0)
                {
                    return null;
                }
                return this.CurrentWizard[this.index];
            }
        }

        public void ImportFromCsv(string fileName)
        {
            try
            {
                Csv csv = Csv.LoadFromFile(fileName, true);
                // With an empty header no column can be mapped, so the import stops with a format
                // error before the data source is touched.
                if (csv.Header.Length == 0)
                {
                    UIManager.ShowErrorMessage(MsgResources.InvalidCsvFormat, false);
                }
                else
                {
                    // Every column lookup below goes through this mapped header, not through
                    // csv.Header.
                    string[] newHeader = GenericLoginCsvImporter.GetNewHeader(csv.Header);
                    // Host is the only column required here, and the match ignores case, so "host"
                    // also passes.
                    if (!FrmImportCsvWizard.IsFieldPresent(newHeader, "Host"))
                    {
                        UIManager.ShowErrorMessage(MsgResources.InvalidCsvFormat, false);
                    }
                    else
                    {
                        List<Connection> list = new List<Connection>();
                        // BeginBatch is paired with EndBatch in the finally block, so the batch is
                        // closed even if a row throws.
                        DataSourceManager.DataSource.BeginBatch();
                        try
                        {
                            foreach (CsvRow row in csv.Rows)
                            {
                                // A row whose value count differs from the header is skipped
                                // silently; for example, 9 values under a 10-column header are
                                // dropped.
                                if (row.Values.Length != newHeader.Length)
                                {
                                    continue;
                                }
                                string name = CsvPasswordImporter.GetData(row, newHeader, "Name");
                                string host = CsvPasswordImporter.GetData(row, newHeader, "Host");
                                string templateName = CsvPasswordImporter.GetData(row, newHeader, "Template");
                                string connectionTypeName = CsvPasswordImporter.GetData(row, newHeader, "ConnectionType");
                                string subType = CsvPasswordImporter.GetData(row, newHeader, "ConnectionSubType");
                                // A row is skipped only when Host, ConnectionType and Name are all
                                // empty. A row with only ConnectionType set still goes on, with an
                                // empty name and host.
                                if (string.IsNullOrEmpty(host) && string.IsNullOrEmpty(connectionTypeName) && string.IsNullOrEmpty(name))
                                {
                                    continue;
                                }
                                // Name falls back to the host, so an empty Name with Host "srv01"
                                // gives the name "srv01".
                                if (string.IsNullOrEmpty(name))
                                {
                                    name = host;
                                }
                                string group = CsvPasswordImporter.GetData(row, newHeader, "Group");
                                string userName = CsvPasswordImporter.GetData(row, newHeader, "UserName");
                                string domain = CsvPasswordImporter.GetData(row, newHeader, "Domain");
                                string password = CsvPasswordImporter.GetData(row, newHeader, "Password");
                                // The CSV Group value is combined beneath the group currently
                                // selected in the main form.
                                Connection connection = this.GetTemplate(name, host, FileUtils.Combine(UIManager.FrmMain.CurrentGroup, group), userName, domain, password, templateName, connectionTypeName, subType);
                                connection.Description = CsvPasswordImporter.GetData(row, newHeader, "Description");
                                connection.DescriptionUrl = CsvPasswordImporter.GetData(row, newHeader, "Url");
                                // Connections that AddConnection rejects are left out of the list,
                                // so they are not selected afterwards; the checkbox decides
                                // whether each added entry is opened for editing.
                                if (!ActionManager.AddConnection(connection, false, this.chkEditImportedSession.Checked))
                                {
                                    continue;
                                }
                                list.Add(connection);
                            }
                        }
                        finally
                        {
                            DataSourceManager.DataSource.EndBatch();
                        }
                        // Runs after the batch is closed and selects only the connections that
                        // were added.
                        UIManager.FrmMain.RefreshView(true);
                        UIManager.FrmMain.SelectConnections(list.ToArray());
                        base.DialogResult = System.Windows.Forms.DialogResult.OK;
                        base.Close();
                    }
                }
            }
            catch (IOException ex)
            {
                // Only IOException is caught and reported as a locked file; other exception types
                // propagate out of this method.
                LogManager.LogSilentError(ex, true);
                UIManager.ShowErrorMessage(Daldevel.RemoteDesktopManager.Properties.BusinessResources.FileIsLockedByAnotherProcess, false);
            }
        }

        /// <summary>
        /// listWizard must be assigned before SetControlStates, because that method reads
        /// CurrentWizard.Length.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
            this.listWizard = new Panel[] { this.pnlList, this.pnlTemplates };
            FrmImportCsvWizard.SetPanel(this.pnlList);
            this.SetControlStates();
            base.Icon = UIManager.ApplicationIcon;
        }

        private static bool CanMovePrevious()
        {
            return true;
        }

        /// <summary>
        /// Compares lower-cased copies of both strings and returns at the first match; an empty
        /// header gives false.
        /// </summary>
        private static bool IsFieldPresent(IEnumerable<string> header, string fieldName)
        {
            foreach (string head in header)
            {
                if (head.ToLower() != fieldName.ToLower())
                {
                    continue;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Earlier panels are not hidden; the new panel is docked to fill and brought to the front,
        /// so it covers them.
        /// </summary>
        private static void SetPanel(Panel panel)
        {
            panel.Visible = true;
            panel.Dock = System.Windows.Forms.DockStyle.Fill;
            panel.BringToFront();
        }

        private bool CanFinish()
        {
            return true;
        }

        /// <summary>
        /// From the file step, Next needs an existing file. From the template step, it needs Blank
        /// checked or a template selected.
        /// </summary>
        private bool CanMoveNext()
        {
            if (this.CurrentWizardStep == this.pnlList)
            {
                return File.Exists(this.txtFileName.Text);
            }
            if (this.CurrentWizardStep != this.pnlTemplates)
            {
                return true;
            }
            return this.rbBlank.Checked || this.freTemplates.CurrentTemplate != null;
        }

        /// <summary>
        /// Builds the connection for one row. A template named in the CSV Template column wins in
        /// both modes. In blank mode, or when no template is selected, the ConnectionType and
        /// sub-type columns come next, and then a new RDPConfigured instance. In template mode, the
        /// selected template is cloned and the ConnectionType column is ignored.
        /// </summary>
        private Connection GetTemplate(string name, string host, string group, string userName, string domain, string password, string templateName, string connectionTypeName, string subType)
        {
            Connection connection = null;
            if (!String.IsNullOrEmpty(templateName))
            {
                connection = TemplateManager.FindTemplateByName(templateName);
            }
            if (this.rbBlank.Checked || this.freTemplates.CurrentTemplate == null)
            {
                if (connection == null && !String.IsNullOrEmpty(connectionTypeName))
                {
                    connection = ConnectionManager.CreateConnectionByTypeName(connectionTypeName, subType);
                }
            }
            Connection newConnection = (this.rbBlank.Checked || this.freTemplates.CurrentTemplate == null ? connection == null ? ConnectionManager.CreateConnectionInstance(ConnectionType.RDPConfigured, true) : connection.Clone(true) : connection == null ? this.freTemplates.CurrentTemplate.Clone(true) : connection.Clone(true));
            // Variable replacement is skipped only for the freshly created RDP instance. Every
            // cloned template goes through a serialize, replace-with-host, deserialize round trip.
            if (!((this.rbBlank.Checked || this.freTemplates.CurrentTemplate == null) && connection == null))
            {
                string text = SerializationManager.SaveObjectToString(newConnection);
                if (VariableManager.HasImportVariables(text))
                {
                    text = VariableManager.ReplaceImportVariables(text, host);
                    newConnection = SerializationManager.LoadObjectFromString<Connection>(text, false);
                }
            }
            // Group and host from the template take precedence; the CSV values fill them only when
            // they are empty. Name, by contrast, is always overwritten.
            if (String.IsNullOrEmpty(newConnection.Group))
            {
                newConnection.Group = group;
            }
            if (String.IsNullOrEmpty(newConnection.HostWithPort))
            {
                newConnection.HostWithPort = host;
            }
            if (!String.IsNullOrEmpty(name))
            {
                newConnection.Name = name;
            }
            else
            {
                newConnection.Name = host;
            }
            // Credentials are set only from non-empty cells, so an empty CSV cell keeps the
            // template's credentials.
            if (!String.IsNullOrEmpty(userName))
            {
                ConnectionTypeManager.SetHostUserName(newConnection, userName);
            }
            if (!String.IsNullOrEmpty(domain))
            {
                ConnectionTypeManager.SetHostDomain(newConnection, domain);
            }
            if (!String.IsNullOrEmpty(password))
            {
                ConnectionTypeManager.SetHostPassword(newConnection, password);
            }
            return newConnection;
        }

        private void MoveNext()
        {
            this.index++;
            FrmImportCsvWizard.SetPanel(this.CurrentWizardStep);
            this.SetControlStates();
        }

        private void MovePrevious()
        {
            this.index--;
            FrmImportCsvWizard.SetPanel(this.CurrentWizardStep);
            this.SetControlStates();
        }

        /// <summary>
        /// With two steps, index 0 can enable Next and never Finish, while index 1 disables Next
        /// and can enable Finish. Previous is disabled at index 0.
        /// </summary>
        private void SetControlStates()
        {
            this.freTemplates.Visible = this.rbTemplate.Checked;
            this.butNext.Enabled = (this.index >= (int)this.CurrentWizard.Length - 1 ? false : this.CanMoveNext());
            this.butPrevious.Enabled = (this.index <= 0 ? false : FrmImportCsvWizard.CanMovePrevious());
            this.butFinish.Enabled = (this.index != (int)this.CurrentWizard.Length - 1 ? false : this.CanFinish());
        }

        private void butFinish_Click(object sender, EventArgs e)
        {
            this.ImportFromCsv(this.txtFileName.Text);
        }

        /// <summary>
        /// Next is blocked outside the enterprise edition. MoveNext calls SetControlStates again
        /// once the index has changed.
        /// </summary>
        private void butNext_Click(object sender, EventArgs e)
        {
            if (!RegistrationManager.IsEnterpriseEdition)
            {
                RegistrationManager.ShowFeatureNotSupported(String.Format(MsgResources.TheComputerImportWizardIsOnlyAvailableInTheXEdition, RegistrationManager.EnterpriseLabel));
                return;
            }
            this.SetControlStates();
            this.MoveNext();
        }

        private void butPrevious_Click(object sender, EventArgs e)
        {
            this.MovePrevious();
        }

        /// <summary>
        /// The chosen path is written back to the textbox, and its TextChanged event then re-checks
        /// whether Next can be enabled.
        /// </summary>
        private void butSelectInstallationPath_Click(object sender, EventArgs e)
        {
            this.txtFileName.Text = GuiHelper.OpenFile("All Files (*.csv)|*.csv", this.txtFileName.Text, FileUtils.GetDirectoryName(this.txtFileName.Text), true);
        }

        /// <summary>
        /// The template selection, both radio buttons and the file name each re-run
        /// SetControlStates, so the buttons track user input.
        /// </summary>
        private void freTemplates1_SelectionChanged(object sender, EventArgs e)
        {
            this.SetControlStates();
        }

        private void rbBlank_CheckedChanged(object sender, EventArgs e)
        {
            this.SetControlStates();
        }

        private void rbTemplate_CheckedChanged(object sender, EventArgs e)
        {
            this.SetControlStates();
        }

        private void txtFileName_TextChanged(object sender, EventArgs e)
        {
            this.SetControlStates();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose, before the base class
            // cleans up.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The two step panels get fixed positions here, but SetPanel later docks each one to fill
        /// the container. AcceptButton is Finish, and Cancel closes the form through its
        /// DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            this.butPrevious = new Button();
            this.butCancel = new Button();
            this.butNext = new Button();
            this.freWizardHeader = new Frames.FreWizardHeader();
            this.pnlTemplates = new Panel();
            this.chkEditImportedSession = new CheckBox();
            this.rbTemplate = new RadioButton();
            this.rbBlank = new RadioButton();
            this.freTemplates = new Frames.FreTemplates();
            this.pnlContainer = new OfficePanel();
            this.pnlList = new Panel();
            this.lblImportCsvInstruction = new Label();
            this.lblHeaderFormatInstruction = new Label();
            this.lblCsv = new Label();
            this.butSelectInstallationPath = new Button();
            this.txtFileName = new TextBox();
            this.butFinish = new Button();
            this.horizontalPanel1 = new HorizontalPanel();
            this.pnlTemplates.SuspendLayout();
            this.pnlContainer.SuspendLayout();
            this.pnlList.SuspendLayout();
            this.horizontalPanel1.SuspendLayout();
            base.SuspendLayout();
            this.butPrevious.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butPrevious.Location = new Point(220, 7);
            this.butPrevious.Name = "butPrevious";
            this.butPrevious.Size = new System.Drawing.Size(75, 26);
            this.butPrevious.TabIndex = 3;
            this.butPrevious.Text = "Previous";
            this.butPrevious.UseVisualStyleBackColor = true;
            this.butPrevious.Click += new EventHandler(this.butPrevious_Click);
            this.butCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new Point(477, 7);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 6;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            this.butNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butNext.Location = new Point(307, 7);
            this.butNext.Name = "butNext";
            this.butNext.Size = new System.Drawing.Size(75, 26);
            this.butNext.TabIndex = 4;
            this.butNext.Text = "Next";
            this.butNext.UseVisualStyleBackColor = true;
            this.butNext.Click += new EventHandler(this.butNext_Click);
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new Font("Tahoma", 8.25f);
            this.freWizardHeader.Image = Resources.DashboardImportLarge;
            this.freWizardHeader.Location = new Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(557, 61);
            this.freWizardHeader.SubTitle = "Session will be added to your current data source";
            this.freWizardHeader.TabIndex = 1;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Import Csv Wizard";
            this.pnlTemplates.Controls.Add(this.chkEditImportedSession);
            this.pnlTemplates.Controls.Add(this.rbTemplate);
            this.pnlTemplates.Controls.Add(this.rbBlank);
            this.pnlTemplates.Controls.Add(this.freTemplates);
            this.pnlTemplates.Location = new Point(359, 28);
            this.pnlTemplates.Name = "pnlTemplates";
            this.pnlTemplates.Size = new System.Drawing.Size(501, 211);
            this.pnlTemplates.TabIndex = 0;
            this.chkEditImportedSession.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.chkEditImportedSession.AutoSize = true;
            this.chkEditImportedSession.Location = new Point(12, 190);
            this.chkEditImportedSession.Name = "chkEditImportedSession";
            this.chkEditImportedSession.Size = new System.Drawing.Size(127, 17);
            this.chkEditImportedSession.TabIndex = 3;
            this.chkEditImportedSession.Text = "Edit imported session";
            this.chkEditImportedSession.UseVisualStyleBackColor = true;
            this.rbTemplate.AutoSize = true;
            this.rbTemplate.Location = new Point(12, 43);
            this.rbTemplate.Name = "rbTemplate";
            this.rbTemplate.Size = new System.Drawing.Size(111, 17);
            this.rbTemplate.TabIndex = 1;
            this.rbTemplate.Text = "Selected template";
            this.rbTemplate.UseVisualStyleBackColor = true;
            this.rbTemplate.CheckedChanged += new EventHandler(this.rbTemplate_CheckedChanged);
            this.rbBlank.AutoSize = true;
            this.rbBlank.Checked = true;
            this.rbBlank.Location = new Point(12, 13);
            this.rbBlank.Name = "rbBlank";
            this.rbBlank.Size = new System.Drawing.Size(95, 17);
            this.rbBlank.TabIndex = 0;
            this.rbBlank.TabStop = true;
            this.rbBlank.Text = "Blank template";
            this.rbBlank.UseVisualStyleBackColor = true;
            this.rbBlank.CheckedChanged += new EventHandler(this.rbBlank_CheckedChanged);
            this.freTemplates.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.freTemplates.Font = new Font("Tahoma", 8.25f);
            this.freTemplates.Location = new Point(25, 63);
            this.freTemplates.MultiSelect = false;
            this.freTemplates.Name = "freTemplates";
            this.freTemplates.ShowToolbar = false;
            this.freTemplates.Size = new System.Drawing.Size(472, 121);
            this.freTemplates.TabIndex = 2;
            this.freTemplates.Templates = null;
            this.freTemplates.SelectionChanged += new EventHandler(this.freTemplates1_SelectionChanged);
            this.pnlContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlContainer.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlContainer.Controls.Add(this.pnlTemplates);
            this.pnlContainer.Controls.Add(this.pnlList);
            this.pnlContainer.Location = new Point(4, 67);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(549, 267);
            this.pnlContainer.TabIndex = 0;
            this.pnlList.Controls.Add(this.lblImportCsvInstruction);
            this.pnlList.Controls.Add(this.lblHeaderFormatInstruction);
            this.pnlList.Controls.Add(this.lblCsv);
            this.pnlList.Controls.Add(this.butSelectInstallationPath);
            this.pnlList.Controls.Add(this.txtFileName);
            this.pnlList.Location = new Point(8, 14);
            this.pnlList.Name = "pnlList";
            this.pnlList.Size = new System.Drawing.Size(535, 243);
            this.pnlList.TabIndex = 8;
            this.lblImportCsvInstruction.AutoSize = true;
            this.lblImportCsvInstruction.Font = new Font("Tahoma", 8.25f);
            this.lblImportCsvInstruction.ForeColor = System.Drawing.Color.Navy;
            this.lblImportCsvInstruction.Location = new Point(18, 83);
            this.lblImportCsvInstruction.Name = "lblImportCsvInstruction";
            this.lblImportCsvInstruction.Size = new System.Drawing.Size(472, 91);
            this.lblImportCsvInstruction.TabIndex = 6;
            this.lblImportCsvInstruction.Tag = MsgResources._;
            this.lblImportCsvInstruction.Text = "Name, Description, Group, Url, Domain, UserName, Password, Host*, Template, ConnectionType\r\n\r\nColumns can be in any order\r\n\r\nExtra columns are ignored\r\n\r\n* Mandatory";
            this.lblHeaderFormatInstruction.AutoSize = true;
            this.lblHeaderFormatInstruction.Font = new Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold);
            this.lblHeaderFormatInstruction.Location = new Point(18, 57);
            this.lblHeaderFormatInstruction.Name = "lblHeaderFormatInstruction";
            this.lblHeaderFormatInstruction.Size = new System.Drawing.Size(154, 13);
            this.lblHeaderFormatInstruction.TabIndex = 7;
            this.lblHeaderFormatInstruction.Text = "Header format instruction";
            this.lblCsv.AutoSize = true;
            this.lblCsv.Location = new Point(18, 17);
            this.lblCsv.Name = "lblCsv";
            this.lblCsv.Size = new System.Drawing.Size(25, 13);
            this.lblCsv.TabIndex = 5;
            this.lblCsv.Text = "Csv";
            this.butSelectInstallationPath.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butSelectInstallationPath.Location = new Point(498, 11);
            this.butSelectInstallationPath.Name = "butSelectInstallationPath";
            this.butSelectInstallationPath.Size = new System.Drawing.Size(30, 24);
            this.butSelectInstallationPath.TabIndex = 4;
            this.butSelectInstallationPath.Text = "...";
            this.butSelectInstallationPath.UseVisualStyleBackColor = true;
            this.butSelectInstallationPath.Click += new EventHandler(this.butSelectInstallationPath_Click);
            this.txtFileName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtFileName.Location = new Point(70, 13);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(423, 21);
            this.txtFileName.TabIndex = 3;
            this.txtFileName.TextChanged += new EventHandler(this.txtFileName_TextChanged);
            this.butFinish.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.butFinish.Location = new Point(396, 7);
            this.butFinish.Name = "butFinish";
            this.butFinish.Size = new System.Drawing.Size(75, 26);
            this.butFinish.TabIndex = 5;
            this.butFinish.Text = "Finish";
            this.butFinish.UseVisualStyleBackColor = true;
            this.butFinish.Click += new EventHandler(this.butFinish_Click);
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butFinish);
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butPrevious);
            this.horizontalPanel1.Controls.Add(this.butNext);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.horizontalPanel1.Location = new Point(0, 340);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(557, 38);
            this.horizontalPanel1.TabIndex = 22;
            base.AcceptButton = this.butFinish;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            base.CancelButton = this.butCancel;
            base.ClientSize = new System.Drawing.Size(557, 378);
            base.Controls.Add(this.freWizardHeader);
            base.Controls.Add(this.pnlContainer);
            base.Controls.Add(this.horizontalPanel1);
            base.MinimumSize = new System.Drawing.Size(500, 350);
            base.Name = "FrmImportCsvWizard";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.pnlTemplates.ResumeLayout(false);
            this.pnlTemplates.PerformLayout();
            this.pnlContainer.ResumeLayout(false);
            this.pnlList.ResumeLayout(false);
            this.pnlList.PerformLayout();
            this.horizontalPanel1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Left empty; the controls are built in the DoInitializeComponent override.
        /// </summary>
        public FrmImportCsvWizard()
        {
        }
    }
}
