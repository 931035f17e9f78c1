/*
 * Edits a connection play list in a dialog: name, description, wait delay in ms (200 to 10000,
 * default 1000), image, and the sessions checked in a tree. LoadPlayList clones the given list,
 * fills the tree with filtered session copies and checks the stored IDs. Each later check or
 * uncheck adds or removes one item in that clone through AdaptPlayList. SetControlStates reruns
 * after most edits to colour the name, enable OK and refresh the entry count.
 * DoInitializeComponent must run before LoadPlayList because it creates checkBoxHelper and the
 * default image hash.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Helpers;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Frames.ConnectionViews;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
	public class FrmPlayListEditor : FrmSelectSessionBase
	{
		private TreeListCheckBoxHelper checkBoxHelper;

		private ConnectionPlayList connectionPlayList;

		/// <summary>
		/// PNG bytes of the built-in play list picture, shown when a loaded list has no image of
		/// its own.
		/// </summary>
		private byte[] defaultImage;

		/// <summary>
		/// MD5 of defaultImage; the ConnectionPlayList getter compares against it to tell whether
		/// the picture is still the default.
		/// </summary>
		private string defaultMD5;

		private IContainer components;

		private OfficePanel gbSessions;

		private Button butOk;

		private Button butCancel;

		private HorizontalPanel horizontalPanel1;

		private Button butSelectAll;

		private Button butUnselectAll;

		private TextBox txtPlayListName;

		private Label lblName;

		private Label lblXEntries;

		private Button butCollapseAll;

		private Button butExpandAll;

		private TextBox txtDescription;

		private Label lblDescription;

		private Label lblMs;

		private NumericUpDown numWaitTime;

		private Label lblWaitTime;

		private Button butOpeningOrder;
		private FreConnectionImagePanel freConnectionImagePanel;
		private FreConnectionTreeListView freConnectionTreeView;
		private FreWizardHeader freWizardHeader;

		/// <summary>
		/// Creates an empty list if none was loaded, then copies the current field values into the
		/// working clone on every read. The image is stored only when its MD5 differs from the
		/// default, so an unchanged default picture is saved as null.
		/// </summary>
		public ConnectionPlayList ConnectionPlayList
		{
			get
			{
				if (this.connectionPlayList == null)
				{
					this.connectionPlayList = new ConnectionPlayList();
				}
				this.connectionPlayList.Name = this.txtPlayListName.Text;
				this.connectionPlayList.Description = this.txtDescription.Text;
				this.connectionPlayList.WaitTime = (int)this.numWaitTime.Value;
				if (this.freConnectionImagePanel.ImageMD5 != this.defaultMD5)
				{
					this.connectionPlayList.Image = this.freConnectionImagePanel.ImageBytes;
				}
				else
				{
					this.connectionPlayList.Image = null;
				}
				return this.connectionPlayList;
			}
		}

		protected override FreConnectionTreeListView FreConnectionTreeView
		{
			get
			{
				return this.freConnectionTreeView;
			}
		}

		/// <summary>
		/// Returns an empty array until DoInitializeComponent has created the helper.
		/// </summary>
		public Connection[] CheckedConnections
		{
			get
			{
				if (this.checkBoxHelper == null)
				{
					return new Connection[0];
				}
				return this.checkBoxHelper.CheckedConnections;
			}
		}

		/// <summary>
		/// When true, OK stays enabled and is accepted with zero checked sessions.
		/// </summary>
		public bool AllowNoSelection { get; set; }

		public string SubTitle
		{
			get
			{
				return this.freWizardHeader.SubTitle;
			}
			set
			{
				this.freWizardHeader.SubTitle = value;
			}
		}

		public string Title
		{
			get
			{
				return this.freWizardHeader.Title;
			}
			set
			{
				this.freWizardHeader.Title = value;
			}
		}

		public FrmPlayListEditor()
		{
		}

		/// <summary>
		/// Keeps the working list in step with one check change. The early return when the state
		/// already matches prevents duplicate items and removals of absent IDs. It needs
		/// connectionPlayList to have been set by LoadPlayList.
		/// </summary>
		private void AdaptPlayList(bool toAdd, Connection connection)
		{
			bool exists = this.connectionPlayList.Exists(connection.ID);
			if (toAdd && exists || !toAdd && !exists)
			{
				return;
			}
			if (toAdd)
			{
				this.connectionPlayList.Add(new ConnectionPlayListItem(connection.DataSourceID, connection.ID));
				return;
			}
			this.connectionPlayList.Remove(connection.ID);
		}

		private void butCollapseAll_Click(object sender, EventArgs e)
		{
			this.freConnectionTreeView.CollapseAll();
			this.SetControlStates();
		}

		private void butExpandAll_Click(object sender, EventArgs e)
		{
			this.freConnectionTreeView.ExpandAll();
			this.SetControlStates();
		}

		private void butOk_Click(object sender, EventArgs e)
		{
			// A second guard against an empty selection; CancelClose is called after the error so
			// the OK result does not finish the dialog.
			if (this.checkBoxHelper.CheckedConnections.Length == 0 && !this.AllowNoSelection)
			{
				UIManager.ShowErrorMessage(MsgResources.NoSessionSelected, false);
				this.CancelClose();
			}
		}

		/// <summary>
		/// The orderer works on the current clone and the checked sessions. On OK the whole form is
		/// reloaded from its result, which clones it again and rebuilds the tree.
		/// </summary>
		private void butOrder_Click(object sender, EventArgs e)
		{
			using (FrmPlayListOrderer frmPlayListOrderer = new FrmPlayListOrderer())
			{
				frmPlayListOrderer.LoadPlayList(this.connectionPlayList, this.CheckedConnections);
				if (frmPlayListOrderer.ShowDialog() == DialogResult.OK)
				{
					this.LoadPlayList(frmPlayListOrderer.ConnectionPlayList);
				}
			}
		}

		/// <summary>
		/// The list is cleared and rebuilt in the helper's checked order, so any custom opening
		/// order is replaced.
		/// </summary>
		private void butSelectAll_Click(object sender, EventArgs e)
		{
			this.checkBoxHelper.CheckAll(true);
			this.connectionPlayList.Clear();
			Connection[] checkedConnections = this.CheckedConnections;
			for (int i = 0; i < checkedConnections.Length; i++)
			{
				Connection connection = checkedConnections[i];
				this.connectionPlayList.Add(new ConnectionPlayListItem(connection.DataSourceID, connection.ID));
			}
			this.SetControlStates();
		}

		private void butUnselectAll_Click(object sender, EventArgs e)
		{
			this.checkBoxHelper.CheckAll(false);
			this.connectionPlayList.Clear();
			this.SetControlStates();
		}

		private Image freConnectionImagePanel_OnGetDefaultLargeImage()
		{
			return Resources.RibbonPlayListLarge;
		}

		/// <summary>
		/// States are refreshed before the type checks, so nodes whose Tag is not a Connection
		/// still update the count but never change the list.
		/// </summary>
		private void freConnectionTreeView_AfterCheckNode(object sender, EventArgs e)
		{
			this.SetControlStates();
			NodeEventArgs nodeEventArg = e as NodeEventArgs;
			if (nodeEventArg == null)
			{
				return;
			}
			if (nodeEventArg.Node == null)
			{
				return;
			}
			Connection tag = nodeEventArg.Node.Tag as Connection;
			if (tag != null)
			{
				this.AdaptPlayList(nodeEventArg.Node.Checked, tag);
			}
		}

		private void freConnectionTreeView_CurrentConnectionChanged(object sender, EventArgs e)
		{
			this.SetControlStates();
		}

		/// <summary>
		/// Keeps only children that IsSessionType accepts, cloned one level deep.
		/// </summary>
		private static Connection[] GetSessionChildren(Connection connection)
		{
			List<Connection> connections = new List<Connection>();
			foreach (Connection child in connection.Children)
			{
				if (!ConnectionManager.IsSessionType(child, true))
				{
					continue;
				}
				connections.Add(child.Clone(true, false));
			}
			return connections.ToArray();
		}

		/// <summary>
		/// Takes top-level connections except play lists, application tools, groups and session
		/// script tools. Each clone's children are replaced by the filtered session children, so
		/// the tree shows at most two levels.
		/// </summary>
		private static Connection[] GetSessions()
		{
			List<Connection> connections = new List<Connection>();
			foreach (Connection connection in ConnectionManager.Connections)
			{
				if (connection.ConnectionType != ConnectionType.PlayList && !ConnectionManager.IsApplicationTool(connection, true) && !ConnectionManager.IsGroupType(connection, true) && !ConnectionManager.IsSessionScriptToolType(connection, true))
				{
					Connection connection1 = connection.Clone(true, false);
					connection1.Children = FrmPlayListEditor.GetSessionChildren(connection);
					connections.Add(connection1);
				}
			}
			return connections.ToArray();
		}

		/// <summary>
		/// After the designer setup, turns the tree into a read-only, multi-select checkbox list
		/// without the option filter. It then builds the check helper and computes the default
		/// image bytes and hash that LoadPlayList and the getter rely on.
		/// </summary>
		protected override void DoInitializeComponent()
		{
			base.DoInitializeComponent();
			this.InitializeComponent();
			this.freConnectionTreeView.MultiSelect = true;
			this.freConnectionTreeView.ReadOnly = true;
			this.freConnectionTreeView.UseOptionFilter = false;
			this.freConnectionTreeView.TreeView.OptionsView.ShowCheckBoxes = true;
			this.freConnectionTreeView.TreeView.OptionsView.ShowButtons = true;
			this.checkBoxHelper = new TreeListCheckBoxHelper(this.freConnectionTreeView.TreeView);
			this.defaultImage = ImageUtils.ToBytes(Resources.RibbonPlayListLarge, ImageFormat.Png);
			this.defaultMD5 = SecurityManager.CalculateMD5(this.defaultImage);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.gbSessions = new OfficePanel();
			this.butOpeningOrder = new Button();
			this.lblMs = new Label();
			this.numWaitTime = new NumericUpDown();
			this.lblWaitTime = new Label();
			this.txtDescription = new TextBox();
			this.lblDescription = new Label();
			this.freConnectionImagePanel = new FreConnectionImagePanel();
			this.butCollapseAll = new Button();
			this.butExpandAll = new Button();
			this.txtPlayListName = new TextBox();
			this.lblName = new Label();
			this.butUnselectAll = new Button();
			this.butSelectAll = new Button();
			this.freConnectionTreeView = new FreConnectionTreeListView();
			this.lblXEntries = new Label();
			this.butOk = new Button();
			this.butCancel = new Button();
			this.freWizardHeader = new FreWizardHeader();
			this.horizontalPanel1 = new HorizontalPanel();
			this.gbSessions.SuspendLayout();
			((ISupportInitialize)this.numWaitTime).BeginInit();
			this.horizontalPanel1.SuspendLayout();
			base.SuspendLayout();
			this.gbSessions.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.gbSessions.BackColor = SystemColors.ControlLightLight;
			this.gbSessions.Controls.Add(this.butOpeningOrder);
			this.gbSessions.Controls.Add(this.lblMs);
			this.gbSessions.Controls.Add(this.numWaitTime);
			this.gbSessions.Controls.Add(this.lblWaitTime);
			this.gbSessions.Controls.Add(this.txtDescription);
			this.gbSessions.Controls.Add(this.lblDescription);
			this.gbSessions.Controls.Add(this.freConnectionImagePanel);
			this.gbSessions.Controls.Add(this.butCollapseAll);
			this.gbSessions.Controls.Add(this.butExpandAll);
			this.gbSessions.Controls.Add(this.txtPlayListName);
			this.gbSessions.Controls.Add(this.lblName);
			this.gbSessions.Controls.Add(this.butUnselectAll);
			this.gbSessions.Controls.Add(this.butSelectAll);
			this.gbSessions.Controls.Add(this.freConnectionTreeView);
			this.gbSessions.Location = new Point(5, 68);
			this.gbSessions.Name = "gbSessions";
			this.gbSessions.Padding = new System.Windows.Forms.Padding(6);
			this.gbSessions.Size = new System.Drawing.Size(614, 269);
			this.gbSessions.TabIndex = 1;
			this.gbSessions.Tag = "[Value]";
			this.butOpeningOrder.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.butOpeningOrder.Image = Resources.RibbonReorderSmall;
			this.butOpeningOrder.ImageAlign = ContentAlignment.MiddleLeft;
			this.butOpeningOrder.Location = new Point(488, 234);
			this.butOpeningOrder.Name = "butOpeningOrder";
			this.butOpeningOrder.Size = new System.Drawing.Size(120, 26);
			this.butOpeningOrder.TabIndex = 11;
			this.butOpeningOrder.Text = "Opening order";
			this.butOpeningOrder.UseVisualStyleBackColor = true;
			this.butOpeningOrder.Click += new EventHandler(this.butOrder_Click);
			this.lblMs.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lblMs.AutoSize = true;
			this.lblMs.Location = new System.Drawing.Point(569, 58);
			this.lblMs.Name = "lblMs";
			this.lblMs.Size = new System.Drawing.Size(20, 13);
			this.lblMs.TabIndex = 62;
			this.lblMs.Text = "ms";
			this.numWaitTime.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.numWaitTime.Location = new Point(512, 54);
			NumericUpDown num = this.numWaitTime;
			int[] numArray = new int[] { 10000, 0, 0, 0 };
			num.Maximum = new decimal(numArray);
			NumericUpDown numericUpDown = this.numWaitTime;
			int[] numArray1 = new int[] { 200, 0, 0, 0 };
			numericUpDown.Minimum = new decimal(numArray1);
			this.numWaitTime.Name = "numWaitTime";
			this.numWaitTime.Size = new System.Drawing.Size(51, 21);
			this.numWaitTime.TabIndex = 5;
			NumericUpDown num1 = this.numWaitTime;
			int[] numArray2 = new int[] { 1000, 0, 0, 0 };
			num1.Value = new decimal(numArray2);
			this.lblWaitTime.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lblWaitTime.AutoSize = true;
			this.lblWaitTime.Location = new System.Drawing.Point(440, 58);
			this.lblWaitTime.Name = "lblWaitTime";
			this.lblWaitTime.Size = new System.Drawing.Size(58, 13);
			this.lblWaitTime.TabIndex = 61;
			this.lblWaitTime.Text = "Wait delay";
			this.txtDescription.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.txtDescription.Location = new Point(81, 38);
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.ScrollBars = ScrollBars.Both;
			this.txtDescription.Size = new System.Drawing.Size(334, 59);
			this.txtDescription.TabIndex = 3;
			this.lblDescription.AutoSize = true;
			this.lblDescription.Location = new Point(10, 41);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(60, 13);
			this.lblDescription.TabIndex = 2;
			this.lblDescription.Text = "Description";
			this.lblDescription.TextAlign = ContentAlignment.TopRight;
			this.freConnectionImagePanel.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.freConnectionImagePanel.Descriptors = null;
			this.freConnectionImagePanel.Font = new Font("Tahoma", 8.25f);
			this.freConnectionImagePanel.ImageBytes = null;
			this.freConnectionImagePanel.IsViewMode = false;
			this.freConnectionImagePanel.Location = new Point(461, 8);
			this.freConnectionImagePanel.Name = "freConnectionImagePanel";
			this.freConnectionImagePanel.Size = new System.Drawing.Size(147, 36);
			this.freConnectionImagePanel.TabIndex = 4;
			this.freConnectionImagePanel.OnGetDefaultLargeImage += new FreConnectionImagePanel.GetLargeImageDelegate(this.freConnectionImagePanel_OnGetDefaultLargeImage);
			this.butCollapseAll.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.butCollapseAll.Image = Resources.RibbonCollapseAllSmall;
			this.butCollapseAll.ImageAlign = ContentAlignment.MiddleLeft;
			this.butCollapseAll.Location = new Point(488, 201);
			this.butCollapseAll.Name = "butCollapseAll";
			this.butCollapseAll.Size = new System.Drawing.Size(120, 26);
			this.butCollapseAll.TabIndex = 10;
			this.butCollapseAll.Text = "Collapse All";
			this.butCollapseAll.UseVisualStyleBackColor = true;
			this.butCollapseAll.Click += new EventHandler(this.butCollapseAll_Click);
			this.butExpandAll.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.butExpandAll.Image = Resources.RibbonExpandAllSmall;
			this.butExpandAll.ImageAlign = ContentAlignment.MiddleLeft;
			this.butExpandAll.Location = new Point(488, 168);
			this.butExpandAll.Name = "butExpandAll";
			this.butExpandAll.Size = new System.Drawing.Size(120, 26);
			this.butExpandAll.TabIndex = 9;
			this.butExpandAll.Text = "Expand All";
			this.butExpandAll.UseVisualStyleBackColor = true;
			this.butExpandAll.Click += new EventHandler(this.butExpandAll_Click);
			this.txtPlayListName.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.txtPlayListName.Location = new Point(81, 9);
			this.txtPlayListName.Name = "txtPlayListName";
			this.txtPlayListName.Size = new System.Drawing.Size(334, 21);
			this.txtPlayListName.TabIndex = 1;
			this.txtPlayListName.TextChanged += new EventHandler(this.txtPlayListName_TextChanged);
			this.lblName.AutoSize = true;
			this.lblName.Location = new Point(10, 12);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(34, 13);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "Name";
			this.lblName.TextAlign = ContentAlignment.TopRight;
			this.butUnselectAll.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.butUnselectAll.Image = Resources.SelectNoneSmall;
			this.butUnselectAll.ImageAlign = ContentAlignment.MiddleLeft;
			this.butUnselectAll.Location = new Point(488, 135);
			this.butUnselectAll.Name = "butUnselectAll";
			this.butUnselectAll.Size = new System.Drawing.Size(120, 26);
			this.butUnselectAll.TabIndex = 8;
			this.butUnselectAll.Text = "Unselect All";
			this.butUnselectAll.UseVisualStyleBackColor = true;
			this.butUnselectAll.Click += new EventHandler(this.butUnselectAll_Click);
			this.butSelectAll.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.butSelectAll.Image = Resources.SelectAllSmall;
			this.butSelectAll.ImageAlign = ContentAlignment.MiddleLeft;
			this.butSelectAll.Location = new Point(488, 103);
			this.butSelectAll.Name = "butSelectAll";
			this.butSelectAll.Size = new System.Drawing.Size(120, 26);
			this.butSelectAll.TabIndex = 7;
			this.butSelectAll.Text = "Select All";
			this.butSelectAll.UseVisualStyleBackColor = true;
			this.butSelectAll.Click += new EventHandler(this.butSelectAll_Click);
			this.freConnectionTreeView.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.freConnectionTreeView.CustomFilterString = null;
			this.freConnectionTreeView.Font = new Font("Tahoma", 8.25f);
			this.freConnectionTreeView.Location = new Point(6, 103);
			this.freConnectionTreeView.MultiSelect = true;
			this.freConnectionTreeView.Name = "freConnectionTreeView";
			this.freConnectionTreeView.Size = new System.Drawing.Size(472, 157);
			this.freConnectionTreeView.TabIndex = 6;
			this.freConnectionTreeView.AfterCheckNode += new EventHandler(this.freConnectionTreeView_AfterCheckNode);
			this.freConnectionTreeView.CurrentConnectionChanged += new EventHandler(this.freConnectionTreeView_CurrentConnectionChanged);
			this.lblXEntries.AutoSize = true;
			this.lblXEntries.ForeColor = Color.Black;
			this.lblXEntries.Location = new Point(8, 12);
			this.lblXEntries.Name = "lblXEntries";
			this.lblXEntries.Size = new System.Drawing.Size(51, 15);
			this.lblXEntries.TabIndex = 9;
			this.lblXEntries.Tag = "[Value]";
			this.lblXEntries.Text = "0 entries";
			this.butOk.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.butOk.DialogResult = DialogResult.OK;
			this.butOk.Enabled = false;
			this.butOk.Location = new Point(456, 6);
			this.butOk.Name = "butOk";
			this.butOk.Size = new System.Drawing.Size(75, 26);
			this.butOk.TabIndex = 0;
			this.butOk.Text = "OK";
			this.butOk.UseVisualStyleBackColor = true;
			this.butOk.Click += new EventHandler(this.butOk_Click);
			this.butCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.butCancel.DialogResult = DialogResult.Cancel;
			this.butCancel.Location = new Point(537, 6);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(75, 26);
			this.butCancel.TabIndex = 1;
			this.butCancel.Text = "Cancel";
			this.butCancel.UseVisualStyleBackColor = true;
			this.freWizardHeader.BackColor = SystemColors.ControlLightLight;
			this.freWizardHeader.BackgroundImageLayout = ImageLayout.Stretch;
			this.freWizardHeader.Dock = DockStyle.Top;
			this.freWizardHeader.Font = new Font("Tahoma", 8.25f);
			this.freWizardHeader.Image = Resources.DashboardPlayListLarge;
			this.freWizardHeader.Location = new Point(0, 0);
			this.freWizardHeader.Name = "freWizardHeader";
			this.freWizardHeader.Size = new System.Drawing.Size(624, 61);
			this.freWizardHeader.SubTitle = "Select sessions that you desire in the Play List.";
			this.freWizardHeader.TabIndex = 0;
			this.freWizardHeader.TabStop = false;
			this.freWizardHeader.Title = "Play List Editor";
			this.horizontalPanel1.BackColor = Color.Transparent;
			this.horizontalPanel1.Controls.Add(this.butCancel);
			this.horizontalPanel1.Controls.Add(this.butOk);
			this.horizontalPanel1.Controls.Add(this.lblXEntries);
			this.horizontalPanel1.Dock = DockStyle.Bottom;
			this.horizontalPanel1.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.horizontalPanel1.Location = new Point(0, 344);
			this.horizontalPanel1.Name = "horizontalPanel1";
			this.horizontalPanel1.Size = new System.Drawing.Size(624, 38);
			this.horizontalPanel1.TabIndex = 2;
			base.AcceptButton = this.butOk;
			this.AutoScaleMode = AutoScaleMode.None;
			base.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(624, 382);
			base.Controls.Add(this.freWizardHeader);
			base.Controls.Add(this.gbSessions);
			base.Controls.Add(this.horizontalPanel1);
			this.MinimumSize = new System.Drawing.Size(640, 420);
			base.Name = "FrmPlayListEditor";
			base.ShowInTaskbar = false;
			base.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Remote Desktop Manager";
			this.gbSessions.ResumeLayout(false);
			this.gbSessions.PerformLayout();
			((ISupportInitialize)this.numWaitTime).EndInit();
			this.horizontalPanel1.ResumeLayout(false);
			this.horizontalPanel1.PerformLayout();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// A null list leaves the form unchanged. The tree is fully expanded before the stored IDs
		/// are checked. The header image is reset when the list has no name yet.
		/// </summary>
		public void LoadPlayList(ConnectionPlayList playList)
		{
			if (playList == null)
			{
				return;
			}
			this.connectionPlayList = playList.Clone() as ConnectionPlayList;
			this.LoadConnectionList(FrmPlayListEditor.GetSessions(), null, null, ConnectionContent.Session);
			this.freConnectionTreeView.TreeView.ExpandAll();
			this.checkBoxHelper.CheckConnections(playList.ConnectionIDs);
			this.txtPlayListName.Text = playList.Name;
			this.txtDescription.Text = playList.Description;
			this.numWaitTime.Value = playList.WaitTime;
			if (string.IsNullOrEmpty(playList.Name))
			{
				this.freWizardHeader.Image = Resources.DashboardPlayListLarge;
			}
			if (!playList.HasImage)
			{
				this.freConnectionImagePanel.ImageBytes = this.defaultImage;
			}
			else
			{
				this.freConnectionImagePanel.ImageBytes = playList.Image;
			}
			this.SetControlStates();
		}

		private void SetControlStates()
		{
			// The name turns red whenever TrimIllegalChars would shorten it, that is, when it
			// holds characters the helper treats as illegal.
			if (this.txtPlayListName.Text.Length != FileUtils.TrimIllegalChars(this.txtPlayListName.Text, string.Empty).Length)
			{
				this.txtPlayListName.ForeColor = Color.Red;
			}
			else
			{
				this.txtPlayListName.ForeColor = SystemColors.WindowText;
			}
			// OK is enabled only when the trimmed name is non-empty and not red, and either at
			// least one session is checked or AllowNoSelection is true. The colour set above
			// serves as the illegal-character flag.
			this.butOk.Enabled = (string.IsNullOrEmpty(this.txtPlayListName.Text.Trim()) || this.txtPlayListName.ForeColor != SystemColors.WindowText ? false : (this.checkBoxHelper.CheckedConnections.Length > 0 ? true : this.AllowNoSelection));
			// The total counts every non-credential connection in ConnectionManager, not only the
			// sessions shown in the tree.
			int length = (
				from connection in ConnectionManager.Connections
				where connection.ConnectionType != ConnectionType.Credential
				select connection).ToArray<Connection>().Length;
			// Singular resource strings are used when the total is below 2. For example, with a
			// total of 1 and 1 checked, XEntry and SelectedOutOfXEntry are used. A total of 5 with
			// 2 checked uses the plural pair.
			this.lblXEntries.Text = (length < 2 ? string.Concat(string.Format(MsgResources.XEntry, this.checkBoxHelper.CheckedConnections.Length), " ", string.Format(MsgResources.SelectedOutOfXEntry, length)) : string.Concat(string.Format(MsgResources.XEntries, this.checkBoxHelper.CheckedConnections.Length), " ", string.Format(MsgResources.SelectedOutOfXEntries, length)));
		}

		private void txtPlayListName_TextChanged(object sender, EventArgs e)
		{
			this.SetControlStates();
		}
	}
}
