/*
 * Lets the user edit SQLite connection-string options as name/value rows in a grid bound to a
 * sortable list of Item objects. The known option names are filled in during component
 * initialization. Assigning Data then loads the saved lines, drops each loaded name from that list
 * and appends the remaining names as empty rows. Reading Data writes back only rows that have a
 * value, one name=value per line.
 */
namespace Daldevel.RemoteDesktopManager.Forms
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using Daldevel.RemoteDesktopManager.Business;
	using Daldevel.RemoteDesktopManager.Controls;
	using Daldevel.RemoteDesktopManager.Managers;

	public partial class FrmDataSourceSQLiteAdvancedSettings : FrmBorder
	{
		public class Item
		{
			/// <summary>
			/// Splits a line on "=": "Pooling=True" gives Name "Pooling" and Value "True". A bare
			/// "Pooling" leaves Value null, and Value is set only when the split yields exactly two
			/// parts.
			/// </summary>
			public Item(string value)
			{
				string[] values = value.Split(new string[] {"="}, StringSplitOptions.RemoveEmptyEntries);
				this.Name = values[0].TrimEnd('=');
				if (values.Length == 2)
				{
					this.Value = values[1];
				}
			}

			public string Name { get; set; }
			public string Value { get; set; }
		}

		#region Fields

		private readonly List<string> availableSettings = new List<string>();

		private readonly SortableBindingList<Item> settings =
			new SortableBindingList<Item>();

		private System.ComponentModel.IContainer components;
		private Daldevel.RemoteDesktopManager.Controls.OfficePanel gbSettings;
		private System.Windows.Forms.Button butOk;
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.DataGridView dgValues;
		private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel1;
		private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;

		#endregion

		#region Properties

		public string Data
		{
			get
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();

				foreach (Item item in this.settings)
				{
					// Rows with an empty value are skipped. For example, Name "Cache Size" with
					// Value "2000" yields "Cache Size=2000", while untouched known options produce
					// nothing.
					if (!string.IsNullOrEmpty(item.Value))
					{
						sb.AppendLine((item.Name + "=" + item.Value).Trim());
					}
				}

				return sb.ToString();
			}
			set
			{
				this.settings.Clear();
				if (!string.IsNullOrEmpty(value))
				{
					string[] values = value.Split(new string[] {"\n"}, StringSplitOptions.RemoveEmptyEntries);

					foreach (string item in values)
					{
						Item dataSetting = new Item(item);
						this.settings.Add(dataSetting);
						// Removing the loaded name keeps the loop below from adding a second,
						// empty row for the same option.
						this.availableSettings.Remove(dataSetting.Name);
					}
				}

				foreach (string name in this.availableSettings)
				{
					this.settings.Add(new Item(name));
				}

				//Set default sorting
				this.dgValues.Sort(this.dgValues.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
			}
		}

		protected override string PlacementID
		{
			get { return DefaultPlacementID; }
		}

		#endregion

		#region Constructors

		public FrmDataSourceSQLiteAdvancedSettings()
		{
		}

		#endregion

		protected override void DoInitializeComponent()
		{
			base.DoInitializeComponent();
			this.InitializeComponent();
			UIManager.InitializeSqlServerAdvancedSettingDataGridView(this.dgValues);
			this.dgValues.DataSource = this.settings;

			this.availableSettings.Add("UseUTF16Encoding");
			this.availableSettings.Add("Legacy Format");
			this.availableSettings.Add("Pooling");
			this.availableSettings.Add("Max Pool Size");
			this.availableSettings.Add("Read Only");
			this.availableSettings.Add("DateTimeFormat");
			this.availableSettings.Add("BinaryGUID");
			this.availableSettings.Add("Cache Size");
			this.availableSettings.Add("Page Size");
			this.availableSettings.Add("Enlist");
			this.availableSettings.Add("FailIfMissing");
			this.availableSettings.Add("Max Page Count");
			this.availableSettings.Add("Journal Mode");
			this.availableSettings.Add("Synchronous");
			this.dgValues.ReadOnly = false;
		}

		#region Method

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Private Methods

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
			this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardSQLiteLarge;
			this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
			this.freWizardHeader.Name = "freWizardHeader";
			this.freWizardHeader.Size = new System.Drawing.Size(561, 61);
			this.freWizardHeader.SubTitle = "Advanced connection string properties";
			this.freWizardHeader.TabIndex = 3;
			this.freWizardHeader.TabStop = false;
			this.freWizardHeader.Title = "SQLite";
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
			// FrmDataSourceSQLiteAdvancedSettings
			//
			this.AcceptButton = this.butOk;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(561, 418);
			this.Controls.Add(this.freWizardHeader);
			this.Controls.Add(this.gbSettings);
			this.Controls.Add(this.horizontalPanel1);
			this.MinimumSize = new System.Drawing.Size(300, 300);
			this.Name = "FrmDataSourceSQLiteAdvancedSettings";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Remote Desktop Manager";
			this.gbSettings.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgValues)).EndInit();
			this.horizontalPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
