using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmDataSourceMySQLAdvancedSettings : FrmBorder
    {
        public class Item
        {
            public Item(string value)
            {
                string[] split = value.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                this.Name = split[0].TrimEnd('=');
                if (split.Length == 2)
                {
                    this.Value = split[1];
                }
            }

            public string Name { get; set; }
            public string Value { get; set; }
        }

        private readonly List<string> availableSettings = new List<string>();
        private readonly SortableBindingList<Item> settings = new SortableBindingList<Item>();

        private MySQLConnectionDataSource connectionDataSource;
        public MySQLConnectionDataSource ConnectionDataSource
        {
            get
            {
                return connectionDataSource;
            }
            set
            {
                this.connectionDataSource = value;
                this.freWizardHeader.Image = connectionDataSource.ImageLarge;
                this.freWizardHeader.Title = this.connectionDataSource.DataSourceType.ToString();

                this.Data = this.connectionDataSource.AdvancedParameters;
            }
        }

        public string Data
        {
            get
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                foreach (Item i in settings)
                {
                    if (!string.IsNullOrEmpty(i.Value))
                    {
                        sb.AppendLine((i.Name + "=" + i.Value).Trim());
                    }
                }

                return sb.ToString();
            }
            private set
            {
                settings.Clear();

                if (!string.IsNullOrEmpty(value))
                {
                    string[] values = value.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string v in values)
                    {
                        Item i = new Item(v);
                        this.settings.Add(i);
                        availableSettings.Remove(i.Name);
                    }
                }

                foreach (string s in this.availableSettings)
                {
                    this.settings.Add(new Item(s));
                }
                this.dgValues.Sort(this.dgValues.Columns[0], ListSortDirection.Ascending);
            }
        }

        protected override string PlacementID
        {
            get { return DefaultPlacementID; }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            InitializeComponent();

            UIManager.InitializeSqlServerAdvancedSettingDataGridView(dgValues);
            dgValues.DataSource = this.settings;

            availableSettings.Add("Encrypt");
            availableSettings.Add("SslMode");
            availableSettings.Add("CertificateFile");

            availableSettings.Add("CertificatePassword");
            availableSettings.Add("Certificate Store Location");
            availableSettings.Add("Certificate Thumbprint");

            availableSettings.Add("AllowBatch");
            availableSettings.Add("AllowUserVariables");

            availableSettings.Add("AllowZeroDateTime");
            availableSettings.Add("ConvertZeroDateTime");

            availableSettings.Add("AutoEnlist");
            availableSettings.Add("CheckParameters");

            availableSettings.Add("UseProcedureBodies");

            availableSettings.Add("TableCache");
            availableSettings.Add("DefaultTableCacheAge");

            availableSettings.Add("UseAffectedRows");

            availableSettings.Add("UseCompression");

            availableSettings.Add("UseUsageAdvisor");

            availableSettings.Add("UsePerformanceMonitor");

            availableSettings.Add("Pooling");
            availableSettings.Add("MinimumPoolSize");
            availableSettings.Add("MaximumPoolSize");
            availableSettings.Add("ConnectionReset");
            availableSettings.Add("ConnectionLifeTime");

            availableSettings.Add("CacheServerProperties");

            availableSettings.Add("Keepalive");

            availableSettings.Add("ProcedureCacheSize");

            availableSettings.Add("Default Command Timeout");

            availableSettings.Add("Ignore Prepare");

            availableSettings.Add("Protocol");

            availableSettings.Add("PipeName");

            availableSettings.Add("Shared Memory Name");

            availableSettings.Add("CharSet");

            
            this.dgValues.ReadOnly = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                this.connectionDataSource = null;
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.gbSettings = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.dgValues = new System.Windows.Forms.DataGridView();
            this.butOk = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.gbSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgValues)).BeginInit();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbSettings
            // 
            this.gbSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbSettings.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.gbSettings.Controls.Add(this.dgValues);
            this.gbSettings.Location = new System.Drawing.Point(5, 66);
            this.gbSettings.Name = "gbSettings";
            this.gbSettings.Size = new System.Drawing.Size(550, 307);
            this.gbSettings.TabIndex = 0;
            this.gbSettings.Text = "Settings";
            // 
            // dgValues
            // 
            this.dgValues.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgValues.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgValues.Location = new System.Drawing.Point(7, 7);
            this.dgValues.Name = "dgValues";
            this.dgValues.RowTemplate.Height = 24;
            this.dgValues.Size = new System.Drawing.Size(537, 293);
            this.dgValues.TabIndex = 0;
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(395, 6);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 1;
            this.butOk.Text = "OK";
            this.butOk.UseVisualStyleBackColor = true;
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(476, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 2;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardMySQLLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(561, 61);
            this.freWizardHeader.SubTitle = "Advanced connection string properties";
            this.freWizardHeader.TabIndex = 3;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "MySQL";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 380);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(561, 38);
            this.horizontalPanel1.TabIndex = 12;
            // 
            // FrmDataSourceMySQLAdvancedSettings
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(561, 418);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.gbSettings);
            this.Controls.Add(this.horizontalPanel1);
            this.MinimumSize = new System.Drawing.Size(300, 300);
            this.Name = "FrmDataSourceMySQLAdvancedSettings";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.gbSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgValues)).EndInit();
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private IContainer components = null;
        private OfficePanel gbSettings;
        private Button butOk;
        private Button butCancel;
        private DataGridView dgValues;
        private HorizontalPanel horizontalPanel1;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;

    }
}
