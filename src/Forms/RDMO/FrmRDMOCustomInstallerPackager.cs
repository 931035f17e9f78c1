/*
 * A Windows Forms dialog that builds a trimmed copy of the application options and writes it as a
 * zipped .rdi package, a plain .cfg file, or zip bytes kept in memory, depending on PackagerMode.
 * Assigning Options clones the caller's options and fills the data source list and the read-only
 * registration fields. On Generate, GenerateNewPackage clones that copy again, blanks every part
 * whose checkbox is cleared plus a fixed set of fields, keeps only the checked data sources, and
 * serializes the result. Options must be assigned before Generate is pressed, because generation
 * starts from this.options.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Business.Options;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms.RDMO
{
	public class FrmRDMOCustomInstallerPackager : FrmBase
	{
		/// <summary>
		/// Holds the result of CloneOptions, not the caller's instance; GenerateNewPackage clones
		/// it again for each run.
		/// </summary>
		private Business.Options.Option options;
		/// <summary>
		/// Sorts the list view by column; it is switched off while LoadItems adds rows.
		/// </summary>
		private ListViewSortHelper sortHelper;
		/// <summary>
		/// Setting the mode also sets the wizard header's image and title. RdiFile and MemoryOnly
		/// share the same image. Only CfgFile changes the Generate button's text.
		/// </summary>
		private PackagerMode packagerMode
		{
			get
			{
				return this.packagerModeField;
			}
			set
			{
				this.packagerModeField = value;

			    switch (value)
			    {
			        case PackagerMode.RdiFile:
			            this.freWizardHeader1.Image = Properties.Resources.CustomInstallerLarge;
			            this.freWizardHeader1.Title = MsgResources.InstallerFileGeneration;
			            break;
			        case PackagerMode.MemoryOnly:
			            this.freWizardHeader1.Image = Properties.Resources.CustomInstallerLarge;
			            this.freWizardHeader1.Title = MsgResources.InstallerPackageGeneration;
			            break;
			        case PackagerMode.CfgFile:
			            this.freWizardHeader1.Image = Properties.Resources.RibbonExportLarge;
			            this.freWizardHeader1.Title = MsgResources.ConfigurationFileExport;
			            this.butGenerate.Text = UIResources.butExport;
			            break;
			    }
			}
		}
		/// <summary>
		/// When true, a successful RdiFile or CfgFile run, or any MemoryOnly run, closes the dialog
		/// with OK. When false, the dialog stays open for another run.
		/// </summary>
		public bool ExitOnFirst { get; set; }
		public Business.Options.Option Options
		{
			get
			{
				return this.options;
			}
			set
			{
				// LoadItems appends rows without clearing the list, so each assignment adds the
				// given data sources again.
				this.options = CustomInstallerManager.CloneOptions(value);
				this.LoadItems(this.options.DataSources);
				this.txtRegistrationName.Text = this.options.RegistrationName;
                this.txtRegistrationEmail.Text = this.options.RegistrationEmail;
				this.txtRegistrationKey.Text = this.options.RegistrationSerial;
				// An empty value disables and unchecks its checkbox, and nothing in this form
				// re-enables it. A non-empty value leaves the checkbox in its designer state,
				// which is checked.
				if (string.IsNullOrEmpty(this.options.RegistrationName))
				{
					this.chkIncludeRegistrationName.Enabled = false;
					this.chkIncludeRegistrationName.Checked = false;
				}
                if (string.IsNullOrEmpty(this.options.RegistrationEmail))
                {
                    this.chkIncludeRegistrationEmail.Enabled = false;
                    this.chkIncludeRegistrationEmail.Checked = false;
                }
                if (string.IsNullOrEmpty(this.options.RegistrationSerial))
				{
					this.chkIncludeRegistrationKey.Enabled = false;
					this.chkIncludeRegistrationKey.Checked = false;
				}
			}
		}
		public PackagerMode PackagerMode
		{
			get
			{
				return this.packagerMode;
			}
			set
			{
				this.packagerMode = value;
			}
		}
		/// <summary>
		/// Set only in MemoryOnly mode. It holds the zip bytes containing a single Default.cfg
		/// entry.
		/// </summary>
		public byte[] RdiFileData { get; set; }
		/// <summary>
		/// Starts as an empty string. In RdiFile or CfgFile mode it becomes the path picked in the
		/// save dialog.
		/// </summary>
		public string RdiFileName { get; set; }
		/// <summary>
		/// Collects the Tag of each checked row in the list view's current display order. If no row
		/// is checked, the result is an empty array.
		/// </summary>
		public BaseConnectionDataSource[] SelectedDataSources
		{
			get
			{
				List<BaseConnectionDataSource> ds = new List<BaseConnectionDataSource>();

				foreach (ListViewItem item in this.lvDataSources.Items)
				{
					if (item.Checked)
					{
						ds.Add(item.Tag as BaseConnectionDataSource);
					}
				}

				return ds.ToArray();
			}
		}
		public void LoadItems(BaseConnectionDataSource[] datasources)
		{
			// Sorts the caller's array in place with an ordinal compare, so case matters. For
			// example, "Beta" comes before "alpha" because 'B' (66) is less than 'a' (97).
			Array.Sort(datasources, (x1, y1) => string.CompareOrdinal(x1.Description, y1.Description));
			// The finally block turns the sort helper back on even if adding a row throws.
			this.sortHelper.Enabled = false;
			try
			{
				foreach (BaseConnectionDataSource ds in datasources)
				{
					ListViewItem item = new ListViewItem(ds.TypeName);
					item.SubItems.Add(ds.Name);
					item.SubItems.Add(ds.Description);
					item.Tag = ds;
					item.Checked = true;
					// The data source ID string is the image key, so each row is tied to its own
					// 16x16 icon in imageList.
					imageList.Images.Add(ds.ID.ToString(), ds.ImageSmall);
					item.ImageKey = ds.ID.ToString();
					this.lvDataSources.Items.Add(item);
				}
			}
			finally
			{
				this.sortHelper.Enabled = true;
			}
			GuiHelper.SetExplorerTheme(this.lvDataSources);
		}
		/// <summary>
		/// Creates the sort helper after InitializeComponent, with one text sorter for each of the
		/// three column headers.
		/// </summary>
		protected override void DoInitializeComponent()
		{
			base.DoInitializeComponent();
			InitializeComponent();
			UIManager.ApplyStyle(this.contextMenuStrip);
			this.Icon = UIManager.ApplicationIcon;
			Type[] columnSortTypes = { typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewTextSort) };
			this.sortHelper = new ListViewSortHelper(this.lvDataSources, columnSortTypes);
		}

		public FrmRDMOCustomInstallerPackager()
		{
			this.RdiFileName = string.Empty;
			this.ExitOnFirst = true;
			// Going through the property also sets the header image and title for RdiFile mode.
			this.PackagerMode = PackagerMode.RdiFile;
		}
		/// <summary>
		/// Always returns true, so butGenerate_Click calls GenerateNewPackage on every click.
		/// </summary>
		private static bool CanGenerate()
		{
			return true;
		}
		/// <summary>
		/// Asks for a target path in the file modes, builds the filtered options, writes or zips
		/// them, then reports the outcome. MemoryOnly skips the save dialog and shows no message.
		/// </summary>
		private void GenerateNewPackage()
		{
			switch (this.packagerMode)
			{
				case PackagerMode.RdiFile:
					this.RdiFileName = GuiHelper.SaveFile("Remote Desktop Manager Installer Files (*.rdi)|*.rdi",
						"Package.rdi", Environment.GetFolderPath(Environment.SpecialFolder.Personal));
					{
						// A null or empty name from the save dialog returns before anything is
						// cloned or written.
						if (string.IsNullOrEmpty(this.RdiFileName))
						{
							return;
						}
					}
					break;
				case PackagerMode.CfgFile:
					this.RdiFileName = GuiHelper.SaveFile("Remote Desktop Manager Configuration Files (*.cfg)|*.cfg",
						"RemoteDesktopManager.cfg", Environment.GetFolderPath(Environment.SpecialFolder.Personal));
					{
						if (string.IsNullOrEmpty(this.RdiFileName))
						{
							return;
						}
					}
					break;
			}
			// Works on a fresh clone, so cleared checkboxes never change this.options. This lets a
			// later run with ExitOnFirst false start again from the full set.
			Business.Options.Option appOptions = CustomInstallerManager.CloneOptions(this.options);
			if (!this.chkIncludeRegistrationName.Checked)
			{
				appOptions.RegistrationName = string.Empty;
			}
            if (!this.chkIncludeRegistrationEmail.Checked)
            {
                appOptions.RegistrationEmail = string.Empty;
            }
            if (!this.chkIncludeRegistrationKey.Checked)
			{
				appOptions.RegistrationSerial = string.Empty;
			}
			if (!this.chkProxySettings.Checked)
			{
				// Proxy settings are replaced with a new default ProxySettings rather than being
				// left null.
				appOptions.DefaultProxy = new Option.ProxySettings();
			}
            if (!this.chkRDMOCredentials.Checked)
            {
                // Turning off automatic sign-in together with blanking the user name and password
                // means none of the sign-in data is exported.
                appOptions.RDMOAutomaticSignIn = false;
                appOptions.RDMOPassword = string.Empty;
                appOptions.RDMOUserName = string.Empty;
            }
			if (!this.chkSavedInstallationPaths.Checked)
			{
				appOptions.ResetInstallationPaths();
			}
			if (!this.chkFilterHistory.Checked)
			{
				appOptions.Filters.Clear();
			}
			if (!this.chkQuickConnectHistory.Checked)
			{
				appOptions.QuickConnect.Clear();
			}
			if (!this.chkSavedTemplates.Checked)
			{
				appOptions.Templates.Clear();
			}
			// These fields are reset on every run, whatever the checkboxes say.
			appOptions.DefaultCertificateCommonName = "localhost";
			appOptions.DefaultCertificateKeySize = CertificateKeySize.K2048;
			appOptions.DefaultScreenShotFolder = string.Empty;
			appOptions.DefaultMD5Hash = string.Empty;
			appOptions.DefaultPlayList = string.Empty;
			appOptions.LogMessageFilters.Clear();
			appOptions.TreeListColumns.Clear();
			appOptions.StandardRegistrationDate = string.Empty;
			appOptions.StandardRegistrationEmail = string.Empty;
			appOptions.StandardRegistrationTag = string.Empty;
			appOptions.ErrorCompany = string.Empty;
			appOptions.ErrorEmail = string.Empty;
			// The list view's checked rows become the exported data sources. If none are checked,
			// an empty array is exported.
			appOptions.DataSources = this.SelectedDataSources;
			switch (this.packagerMode)
			{
				case PackagerMode.RdiFile:
					// Writes a zip at the chosen path whose only entry, Default.cfg, holds the
					// serialized options.
					ZipHelper.CreateZipFileFromString(this.RdiFileName, "Default.cfg",
						SerializationManager.SaveObjectToString(appOptions));
					// Success is judged only by whether the file exists afterwards. On failure the
					// dialog closes with Abort, whatever ExitOnFirst is set to.
					if (File.Exists(this.RdiFileName))
					{
						UIManager.ShowAsteriskMessage(string.Format(MsgResources.RemoteDesktopManagerInstallerFileXGenerated, Path.GetFileName(this.RdiFileName)));
					}
					else
					{
						UIManager.ShowErrorMessage(MsgResources.UnableToCreateRdiFile, false);
						this.DialogResult = DialogResult.Abort;
						this.Close();
						return;
					}
					break;
				case PackagerMode.MemoryOnly:
					this.RdiFileData = ZipHelper.CreateZipBytesFromString("Default.cfg", SerializationManager.SaveObjectToString(appOptions));
					break;
				case PackagerMode.CfgFile:
					// Serializes the options straight to the chosen .cfg path, without zipping.
					SerializationManager.SaveObjectToFile(this.RdiFileName, appOptions);
					if (File.Exists(this.RdiFileName))
					{
                        UIManager.ShowAsteriskMessage(string.Format(MsgResources.RemoteDesktopManagerConfigurationFileXGenerated, Path.GetFileName(this.RdiFileName)));
					}
					else
					{
						UIManager.ShowErrorMessage(MsgResources.UnableToExportConfigurationFile, false);
						this.DialogResult = DialogResult.Abort;
						this.Close();
						return;
					}
					break;
			}

			// Only reached after a successful write, or after the bytes are built in MemoryOnly
			// mode.
			if (this.ExitOnFirst)
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}
		private void butGenerate_Click(object sender, EventArgs e)
		{
			if (CanGenerate())
			{
				GenerateNewPackage();
			}
		}
		/// <summary>
		/// Both the context menu item and the Select All button are wired to this handler.
		/// </summary>
		private void mnuSelectAll_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem item in this.lvDataSources.Items)
			{
				item.Checked = true;
			}
		}

		/// <summary>
		/// Both the context menu item and the Unselect All button are wired to this handler.
		/// </summary>
		private void mnuUnselectAll_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem item in this.lvDataSources.Items)
			{
				item.Checked = false;
			}
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the container that owns the context menu, image list and tooltip.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.freWizardHeader1 = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.lvDataSources = new Daldevel.RemoteDesktopManager.Controls.ListViewXP();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUnselectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.butGenerate = new System.Windows.Forms.Button();
            this.chkIncludeRegistrationName = new System.Windows.Forms.CheckBox();
            this.gbRegistrationInformation = new System.Windows.Forms.GroupBox();
            this.txtRegistrationEmail = new System.Windows.Forms.TextBox();
            this.chkIncludeRegistrationEmail = new System.Windows.Forms.CheckBox();
            this.txtRegistrationKey = new System.Windows.Forms.TextBox();
            this.txtRegistrationName = new System.Windows.Forms.TextBox();
            this.chkIncludeRegistrationKey = new System.Windows.Forms.CheckBox();
            this.butClose = new System.Windows.Forms.Button();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.butUnselectAll = new System.Windows.Forms.Button();
            this.butSelectAll = new System.Windows.Forms.Button();
            this.chkProxySettings = new System.Windows.Forms.CheckBox();
            this.gbMiscellaneous = new System.Windows.Forms.GroupBox();
            this.chkRDMOCredentials = new System.Windows.Forms.CheckBox();
            this.chkQuickConnectHistory = new System.Windows.Forms.CheckBox();
            this.chkFilterHistory = new System.Windows.Forms.CheckBox();
            this.chkSavedTemplates = new System.Windows.Forms.CheckBox();
            this.chkSavedInstallationPaths = new System.Windows.Forms.CheckBox();
            this.officePanel = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.contextMenuStrip.SuspendLayout();
            this.gbRegistrationInformation.SuspendLayout();
            this.horizontalPanel1.SuspendLayout();
            this.gbMiscellaneous.SuspendLayout();
            this.officePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // freWizardHeader1
            // 
            this.freWizardHeader1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader1.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.CustomInstallerLarge;
            this.freWizardHeader1.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader1.Name = "freWizardHeader1";
            this.freWizardHeader1.Size = new System.Drawing.Size(705, 61);
            this.freWizardHeader1.SubTitle = "Select options and data sources that you want to include in your package.";
            this.freWizardHeader1.TabIndex = 1;
            this.freWizardHeader1.TabStop = false;
            this.freWizardHeader1.Title = "Remote Desktop Installer File Generation";
            // 
            // lvDataSources
            // 
            this.lvDataSources.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvDataSources.CheckBoxes = true;
            this.lvDataSources.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lvDataSources.ContextMenuStrip = this.contextMenuStrip;
            this.lvDataSources.FullRowSelect = true;
            this.lvDataSources.HideSelection = false;
            this.lvDataSources.Location = new System.Drawing.Point(13, 256);
            this.lvDataSources.Name = "lvDataSources";
            this.lvDataSources.ShowItemToolTips = true;
            this.lvDataSources.Size = new System.Drawing.Size(677, 155);
            this.lvDataSources.SmallImageList = this.imageList;
            this.lvDataSources.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvDataSources.TabIndex = 0;
            this.lvDataSources.UseCompatibleStateImageBehavior = false;
            this.lvDataSources.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Data Source Type";
            this.columnHeader1.Width = 170;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Name";
            this.columnHeader2.Width = 200;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Description";
            this.columnHeader3.Width = 270;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSelectAll,
            this.mnuUnselectAll});
            this.contextMenuStrip.Name = "contextMenuStrip1";
            this.contextMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.contextMenuStrip.Size = new System.Drawing.Size(137, 48);
            // 
            // mnuSelectAll
            // 
            this.mnuSelectAll.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.SelectAllSmall;
            this.mnuSelectAll.Name = "mnuSelectAll";
            this.mnuSelectAll.Size = new System.Drawing.Size(136, 22);
            this.mnuSelectAll.Text = "Select All";
            this.mnuSelectAll.Click += new System.EventHandler(this.mnuSelectAll_Click);
            // 
            // mnuUnselectAll
            // 
            this.mnuUnselectAll.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.SelectNoneSmall;
            this.mnuUnselectAll.Name = "mnuUnselectAll";
            this.mnuUnselectAll.Size = new System.Drawing.Size(136, 22);
            this.mnuUnselectAll.Text = "Unselect All";
            this.mnuUnselectAll.Click += new System.EventHandler(this.mnuUnselectAll_Click);
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // butGenerate
            // 
            this.butGenerate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butGenerate.Location = new System.Drawing.Point(521, 6);
            this.butGenerate.Name = "butGenerate";
            this.butGenerate.Size = new System.Drawing.Size(85, 26);
            this.butGenerate.TabIndex = 6;
            this.butGenerate.Text = "Generate";
            this.toolTip.SetToolTip(this.butGenerate, "Generate a new package with actual selection.");
            this.butGenerate.UseVisualStyleBackColor = true;
            this.butGenerate.Click += new System.EventHandler(this.butGenerate_Click);
            // 
            // chkIncludeRegistrationName
            // 
            this.chkIncludeRegistrationName.AutoSize = true;
            this.chkIncludeRegistrationName.Checked = true;
            this.chkIncludeRegistrationName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIncludeRegistrationName.Location = new System.Drawing.Point(17, 20);
            this.chkIncludeRegistrationName.Name = "chkIncludeRegistrationName";
            this.chkIncludeRegistrationName.Size = new System.Drawing.Size(54, 17);
            this.chkIncludeRegistrationName.TabIndex = 5;
            this.chkIncludeRegistrationName.Text = "Name";
            this.chkIncludeRegistrationName.UseVisualStyleBackColor = true;
            // 
            // gbRegistrationInformation
            // 
            this.gbRegistrationInformation.Controls.Add(this.txtRegistrationEmail);
            this.gbRegistrationInformation.Controls.Add(this.chkIncludeRegistrationEmail);
            this.gbRegistrationInformation.Controls.Add(this.txtRegistrationKey);
            this.gbRegistrationInformation.Controls.Add(this.txtRegistrationName);
            this.gbRegistrationInformation.Controls.Add(this.chkIncludeRegistrationKey);
            this.gbRegistrationInformation.Controls.Add(this.chkIncludeRegistrationName);
            this.gbRegistrationInformation.Controls.Add(this.chkProxySettings);
            this.gbRegistrationInformation.Location = new System.Drawing.Point(8, 7);
            this.gbRegistrationInformation.Name = "gbRegistrationInformation";
            this.gbRegistrationInformation.Size = new System.Drawing.Size(677, 101);
            this.gbRegistrationInformation.TabIndex = 7;
            this.gbRegistrationInformation.TabStop = false;
            this.gbRegistrationInformation.Text = "Registration Information";
            // 
            // txtRegistrationEmail
            // 
            this.txtRegistrationEmail.Location = new System.Drawing.Point(99, 41);
            this.txtRegistrationEmail.Name = "txtRegistrationEmail";
            this.txtRegistrationEmail.ReadOnly = true;
            this.txtRegistrationEmail.Size = new System.Drawing.Size(234, 21);
            this.txtRegistrationEmail.TabIndex = 10;
            // 
            // chkIncludeRegistrationEmail
            // 
            this.chkIncludeRegistrationEmail.AutoSize = true;
            this.chkIncludeRegistrationEmail.Checked = true;
            this.chkIncludeRegistrationEmail.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIncludeRegistrationEmail.Location = new System.Drawing.Point(17, 44);
            this.chkIncludeRegistrationEmail.Name = "chkIncludeRegistrationEmail";
            this.chkIncludeRegistrationEmail.Size = new System.Drawing.Size(51, 17);
            this.chkIncludeRegistrationEmail.TabIndex = 9;
            this.chkIncludeRegistrationEmail.Text = "Email";
            this.chkIncludeRegistrationEmail.UseVisualStyleBackColor = true;
            // 
            // txtRegistrationKey
            // 
            this.txtRegistrationKey.Location = new System.Drawing.Point(99, 65);
            this.txtRegistrationKey.Name = "txtRegistrationKey";
            this.txtRegistrationKey.ReadOnly = true;
            this.txtRegistrationKey.Size = new System.Drawing.Size(234, 21);
            this.txtRegistrationKey.TabIndex = 8;
            // 
            // txtRegistrationName
            // 
            this.txtRegistrationName.Location = new System.Drawing.Point(99, 18);
            this.txtRegistrationName.Name = "txtRegistrationName";
            this.txtRegistrationName.ReadOnly = true;
            this.txtRegistrationName.Size = new System.Drawing.Size(234, 21);
            this.txtRegistrationName.TabIndex = 7;
            // 
            // chkIncludeRegistrationKey
            // 
            this.chkIncludeRegistrationKey.AutoSize = true;
            this.chkIncludeRegistrationKey.Checked = true;
            this.chkIncludeRegistrationKey.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIncludeRegistrationKey.Location = new System.Drawing.Point(17, 67);
            this.chkIncludeRegistrationKey.Name = "chkIncludeRegistrationKey";
            this.chkIncludeRegistrationKey.Size = new System.Drawing.Size(44, 17);
            this.chkIncludeRegistrationKey.TabIndex = 6;
            this.chkIncludeRegistrationKey.Text = "Key";
            this.chkIncludeRegistrationKey.UseVisualStyleBackColor = true;
            // 
            // butClose
            // 
            this.butClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butClose.Location = new System.Drawing.Point(613, 6);
            this.butClose.Name = "butClose";
            this.butClose.Size = new System.Drawing.Size(85, 26);
            this.butClose.TabIndex = 8;
            this.butClose.Text = "Close";
            this.butClose.UseVisualStyleBackColor = true;
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butClose);
            this.horizontalPanel1.Controls.Add(this.butGenerate);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 449);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(705, 38);
            this.horizontalPanel1.TabIndex = 11;
            // 
            // butUnselectAll
            // 
            this.butUnselectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butUnselectAll.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.SelectNoneSmall;
            this.butUnselectAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butUnselectAll.Location = new System.Drawing.Point(134, 349);
            this.butUnselectAll.Name = "butUnselectAll";
            this.butUnselectAll.Size = new System.Drawing.Size(120, 26);
            this.butUnselectAll.TabIndex = 13;
            this.butUnselectAll.Text = "Unselect All";
            this.butUnselectAll.UseVisualStyleBackColor = true;
            this.butUnselectAll.Click += new System.EventHandler(this.mnuUnselectAll_Click);
            // 
            // butSelectAll
            // 
            this.butSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butSelectAll.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.SelectAllSmall;
            this.butSelectAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butSelectAll.Location = new System.Drawing.Point(8, 349);
            this.butSelectAll.Name = "butSelectAll";
            this.butSelectAll.Size = new System.Drawing.Size(120, 26);
            this.butSelectAll.TabIndex = 12;
            this.butSelectAll.Text = "Select All";
            this.butSelectAll.UseVisualStyleBackColor = true;
            this.butSelectAll.Click += new System.EventHandler(this.mnuSelectAll_Click);
            // 
            // chkProxySettings
            // 
            this.chkProxySettings.Checked = true;
            this.chkProxySettings.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkProxySettings.Location = new System.Drawing.Point(484, 20);
            this.chkProxySettings.Name = "chkProxySettings";
            this.chkProxySettings.Size = new System.Drawing.Size(187, 17);
            this.chkProxySettings.TabIndex = 5;
            this.chkProxySettings.Text = "Proxy settings";
            this.chkProxySettings.UseVisualStyleBackColor = true;
            // 
            // gbMiscellaneous
            // 
            this.gbMiscellaneous.Controls.Add(this.chkRDMOCredentials);
            this.gbMiscellaneous.Controls.Add(this.chkQuickConnectHistory);
            this.gbMiscellaneous.Controls.Add(this.chkFilterHistory);
            this.gbMiscellaneous.Controls.Add(this.chkSavedTemplates);
            this.gbMiscellaneous.Controls.Add(this.chkSavedInstallationPaths);
            this.gbMiscellaneous.Location = new System.Drawing.Point(8, 114);
            this.gbMiscellaneous.Name = "gbMiscellaneous";
            this.gbMiscellaneous.Size = new System.Drawing.Size(677, 69);
            this.gbMiscellaneous.TabIndex = 15;
            this.gbMiscellaneous.TabStop = false;
            this.gbMiscellaneous.Text = "Miscellaneous";
            // 
            // chkRDMOCredentials
            // 
            this.chkRDMOCredentials.Checked = true;
            this.chkRDMOCredentials.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRDMOCredentials.Location = new System.Drawing.Point(462, 43);
            this.chkRDMOCredentials.Name = "chkRDMOCredentials";
            this.chkRDMOCredentials.Size = new System.Drawing.Size(208, 17);
            this.chkRDMOCredentials.TabIndex = 9;
            this.chkRDMOCredentials.Text = "RDMO credentials";
            this.chkRDMOCredentials.UseVisualStyleBackColor = true;
            // 
            // chkQuickConnectHistory
            // 
            this.chkQuickConnectHistory.AutoSize = true;
            this.chkQuickConnectHistory.Checked = true;
            this.chkQuickConnectHistory.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkQuickConnectHistory.Location = new System.Drawing.Point(240, 43);
            this.chkQuickConnectHistory.Name = "chkQuickConnectHistory";
            this.chkQuickConnectHistory.Size = new System.Drawing.Size(129, 17);
            this.chkQuickConnectHistory.TabIndex = 8;
            this.chkQuickConnectHistory.Text = "Quick connect history";
            this.chkQuickConnectHistory.UseVisualStyleBackColor = true;
            // 
            // chkFilterHistory
            // 
            this.chkFilterHistory.Checked = true;
            this.chkFilterHistory.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFilterHistory.Location = new System.Drawing.Point(240, 20);
            this.chkFilterHistory.Name = "chkFilterHistory";
            this.chkFilterHistory.Size = new System.Drawing.Size(223, 17);
            this.chkFilterHistory.TabIndex = 7;
            this.chkFilterHistory.Text = "Filter history";
            this.chkFilterHistory.UseVisualStyleBackColor = true;
            // 
            // chkSavedTemplates
            // 
            this.chkSavedTemplates.AutoSize = true;
            this.chkSavedTemplates.Checked = true;
            this.chkSavedTemplates.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSavedTemplates.Location = new System.Drawing.Point(17, 43);
            this.chkSavedTemplates.Name = "chkSavedTemplates";
            this.chkSavedTemplates.Size = new System.Drawing.Size(105, 17);
            this.chkSavedTemplates.TabIndex = 6;
            this.chkSavedTemplates.Text = "Saved templates";
            this.chkSavedTemplates.UseVisualStyleBackColor = true;
            // 
            // chkSavedInstallationPaths
            // 
            this.chkSavedInstallationPaths.Checked = true;
            this.chkSavedInstallationPaths.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSavedInstallationPaths.Location = new System.Drawing.Point(17, 20);
            this.chkSavedInstallationPaths.Name = "chkSavedInstallationPaths";
            this.chkSavedInstallationPaths.Size = new System.Drawing.Size(223, 17);
            this.chkSavedInstallationPaths.TabIndex = 5;
            this.chkSavedInstallationPaths.Text = "Saved installation paths";
            this.chkSavedInstallationPaths.UseVisualStyleBackColor = true;
            // 
            // officePanel
            // 
            this.officePanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.officePanel.Controls.Add(this.gbMiscellaneous);
            this.officePanel.Controls.Add(this.butUnselectAll);
            this.officePanel.Controls.Add(this.gbRegistrationInformation);
            this.officePanel.Controls.Add(this.butSelectAll);
            this.officePanel.Location = new System.Drawing.Point(4, 64);
            this.officePanel.Name = "officePanel";
            this.officePanel.Size = new System.Drawing.Size(696, 379);
            this.officePanel.TabIndex = 16;
            // 
            // FrmRDMOCustomInstallerPackager
            // 
            this.AcceptButton = this.butGenerate;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butClose;
            this.ClientSize = new System.Drawing.Size(705, 487);
            this.Controls.Add(this.lvDataSources);
            this.Controls.Add(this.freWizardHeader1);
            this.Controls.Add(this.horizontalPanel1);
            this.Controls.Add(this.officePanel);
            this.MinimumSize = new System.Drawing.Size(500, 350);
            this.Name = "FrmRDMOCustomInstallerPackager";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.contextMenuStrip.ResumeLayout(false);
            this.gbRegistrationInformation.ResumeLayout(false);
            this.gbRegistrationInformation.PerformLayout();
            this.horizontalPanel1.ResumeLayout(false);
            this.gbMiscellaneous.ResumeLayout(false);
            this.gbMiscellaneous.PerformLayout();
            this.officePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
		/// <summary>
		/// Backing field for the private packagerMode property, which carries the header side
		/// effects.
		/// </summary>
		private PackagerMode packagerModeField;
		private System.ComponentModel.IContainer components;
		private Controls.ListViewXP lvDataSources;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;
		private ContextMenuStrip contextMenuStrip;
		private ToolStripMenuItem mnuSelectAll;
		private ToolStripMenuItem mnuUnselectAll;
		private ToolTip toolTip;
		private CheckBox chkIncludeRegistrationName;
		private Button butGenerate;
		private GroupBox gbRegistrationInformation;
		private TextBox txtRegistrationKey;
		private TextBox txtRegistrationName;
		private CheckBox chkIncludeRegistrationKey;
		private ImageList imageList;
		private Button butClose;
		private Controls.HorizontalPanel horizontalPanel1;
		private Button butUnselectAll;
		private Button butSelectAll;
		private CheckBox chkProxySettings;
		private GroupBox gbMiscellaneous;
		private CheckBox chkSavedTemplates;
		private CheckBox chkSavedInstallationPaths;
		private CheckBox chkQuickConnectHistory;
		private CheckBox chkFilterHistory;
        private TextBox txtRegistrationEmail;
        private CheckBox chkIncludeRegistrationEmail;
        private CheckBox chkRDMOCredentials;
        private Controls.OfficePanel officePanel;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader1;
	}
}
