/*
 * Dialog that applies one set of connection settings to several connections at once. The
 * constructor picks the settings frames whose descriptor matches the first connection's type (and,
 * for add-ons, its subtype) and docks them into the settings panel. On load, the frames are filled
 * from the first connection and handed the whole array. Pressing OK writes the frames' values back
 * into every connection. The first connection alone decides the header image, the frame choice and
 * the initial values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Frames.ConnectionSettings;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
namespace Daldevel.RemoteDesktopManager.Forms
{
	public partial class FrmBatchEdit : FrmBorder
	{
		private System.ComponentModel.IContainer components;
		private Button butCancel;
		private Button butOk;
		private Panel pnlSettings;
		#region Constructors

		public FrmBatchEdit()
		{
			connectionSettingsFrameList = new List<FreBaseConnectionSettings>();
		}

		/// <summary>
		/// pnlSettings and freWizardHeader are used in this body, so they must already exist when
		/// it runs. With a null or empty array, no frames are added and Connections stays unset.
		/// </summary>
		public FrmBatchEdit(Connection[] connections)
		{
			connectionSettingsFrameList = new List<FreBaseConnectionSettings>();

			if (ArrayUtils.IsNullOrEmpty(connections))
			{
				return;
			}

			freWizardHeader.Image = ImageManager.GetDefaultLargeImage(connections[0].ConnectionType, connections[0].ConnectionSubType);

			Connections = connections;

			pnlSettings.SuspendLayout();

			try
			{
                ConnectionTypeDescriptor[] ctdescriptorList = ConnectionTypeManager.Descriptors;
			    // The descriptor list is walked in reverse order, so frames are added to the panel
			    // and to connectionSettingsFrameList in that reversed order.
			    Array.Reverse(ctdescriptorList);
                foreach (ConnectionTypeDescriptor ctdescriptor in ctdescriptorList)
				{
					if (ctdescriptor.ConnectionType == Connections[0].ConnectionType)
					{
						// Add-on descriptors share one ConnectionType, so for them the subtype
						// must also match; other types match on type alone.
						if (ctdescriptor.ConnectionType == ConnectionType.AddOn && ctdescriptor.SubType != Connections[0].ConnectionSubType)
						{
							continue;
						}

						AddFrameConnectionSettings(ctdescriptor.CreateFrameConnectionSettings(ConnectionEditMode.Batch));
					}
				}
			}
			finally
			{
				pnlSettings.ResumeLayout(true);
			}
		}

		#endregion

		protected override string PlacementID
		{
			get
			{
				return DefaultPlacementID;
			}
		}

		private ConnectionType ConnectionType
		{
			get
			{
				return Connections[0].ConnectionType;
			}		
		}

		private Connection[] Connections { get; set; }

		/// <summary>
		/// First frame whose descriptor matches the first connection's type and subtype, or null if
		/// none matches.
		/// </summary>
		private FreBaseConnectionSettings CurrentConnectionSettingsFrame
		{
			get
			{
				foreach (FreBaseConnectionSettings item in connectionSettingsFrameList)
				{
					if (item.ConnectionTypeDescriptor.IsOfType(this.ConnectionType, this.SubTypeValue))
					{
						return item;
					}
				}
				return null;
			}
		}

		private string SubTypeValue
		{
			get
			{
				return Connections[0].ConnectionSubType;
			}		
		}



		/// <summary>
		/// Called for derived classes prior to initialize components. 
		/// </summary>
		protected override void DoInitializeComponent()
		{
			base.DoInitializeComponent();
			this.InitializeComponent();

		}

		/// <summary>
		/// Each frame fills the panel, and the list keeps the same frames in insertion order for
		/// loading, saving and state updates.
		/// </summary>
		private void AddFrameConnectionSettings(FreBaseConnectionSettings frame)
		{
			frame.Dock = System.Windows.Forms.DockStyle.Fill;
			pnlSettings.Controls.Add(frame);
			connectionSettingsFrameList.Add(frame);
		}


		private void FrmConnection_Load(object sender, System.EventArgs e)
		{
			// Only the first connection populates the controls; EmbeddedMode is likewise taken
			// from the first connection.
			LoadConnectionInControls(Connections);
			foreach (FreBaseConnectionSettings item in connectionSettingsFrameList)
            {
                item.EmbeddedMode = Connections[0].OpenEmbedded;
            } 
            SetControlStates();
        }

		private void LoadConnectionInControls(Connection[] connections)
		{
			foreach (FreBaseConnectionSettings item in connectionSettingsFrameList)
			{
				item.LoadConnectionInControls(connections[0], null);

				// Each frame also receives the full array, so it can act on all the connections
				// being edited.
				item.BatchConnections = connections;
			}


		}

		private void Save()
		{
			foreach (Connection item in Connections)
			{
				SaveConnectionFromControls(item);
			}
		}

		/// <summary>
		/// Every frame writes into the connection in list order. The first frame that reports
		/// failure triggers CancelClose, and the remaining frames are skipped for this connection.
		/// </summary>
		private void SaveConnectionFromControls(Connection connection)
		{
			foreach (FreBaseConnectionSettings item in connectionSettingsFrameList)
			{
				if (!item.SaveConnectionFromControls(connection, connection.ConnectionType, connection.ConnectionSubType))
				{
					CancelClose();
					return;
				}
			}
		}

		private void SetControlStates()
		{
			foreach (FreBaseConnectionSettings item in connectionSettingsFrameList)
			{
				// Only the matching frame is shown. Every frame still gets SetControlStates, and
				// the current one gets it a second time after the loop.
				item.Visible = (CurrentConnectionSettingsFrame == item);
				item.SetControlStates();
			}
			if (CurrentConnectionSettingsFrame != null)
				CurrentConnectionSettingsFrame.SetControlStates();
		}

		private void butOk_Click(object sender, EventArgs e)
		{
			Save();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
        private void InitializeComponent()
        {
            this.butCancel = new System.Windows.Forms.Button();
            this.pnlSettings = new System.Windows.Forms.Panel();
            this.butOk = new System.Windows.Forms.Button();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(542, 7);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 3;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // pnlSettings
            // 
            this.pnlSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSettings.BackColor = System.Drawing.Color.Transparent;
            this.pnlSettings.Location = new System.Drawing.Point(4, 65);
            this.pnlSettings.Name = "pnlSettings";
            this.pnlSettings.Size = new System.Drawing.Size(613, 372);
            this.pnlSettings.TabIndex = 0;
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(461, 7);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 2;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardEditBatchLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(624, 61);
            this.freWizardHeader.SubTitle = "Change any connection specific setting";
            this.freWizardHeader.TabIndex = 1;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Batch Edit";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 442);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(624, 38);
            this.horizontalPanel1.TabIndex = 4;
            // 
            // FrmBatchEdit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(624, 480);
            this.Controls.Add(this.horizontalPanel1);
            this.Controls.Add(this.pnlSettings);
            this.Controls.Add(this.freWizardHeader);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(640, 518);
            this.Name = "FrmBatchEdit";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.Load += new System.EventHandler(this.FrmConnection_Load);
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		#endregion
		private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel1;
		/// <summary>
		/// Settings frames created for the batch; the same instances are children of pnlSettings.
		/// </summary>
		private List<FreBaseConnectionSettings> connectionSettingsFrameList;
		private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;
	}
}
