/*
 * Shows Password Manager Pro resources as root nodes, each with its accounts as child nodes, and
 * exposes the chosen account's IDs and names. LoadItemsInTreeView fetches the resources, then the
 * accounts of each one, and tags every account node with a PMProCredentialInfo. The public
 * properties all read through SelectedPMCredential, so each returns null unless an account node is
 * selected. SetControlStates enables Ok on the same condition, and refresh reloads the whole tree.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
	public partial class FrmSelectPMProEntry : FrmSelectTreeViewEntry
	{
		/// <summary>
		/// Set only by the second constructor.
		/// </summary>
		private readonly CredentialsConnection credentialsConnection;

		public FrmSelectPMProEntry()
		{
		}

		public FrmSelectPMProEntry(CredentialsConnection connection)
		{
			credentialsConnection = connection;
		}

		// ----------------------------------------------------------------------
		public string AccountID
		{
			get
			{
				PMProCredentialInfo pmcreddential = SelectedPMCredential;
				return pmcreddential == null ? null : pmcreddential.AccountID;
			}
		}

		public string AccountName
		{
			get
			{
				PMProCredentialInfo pmcreddential = SelectedPMCredential;
				return pmcreddential == null ? null : pmcreddential.AccountName;
			}
		}

		public string ResourceID
		{
			get
			{
				PMProCredentialInfo pmcreddential = SelectedPMCredential;
				return pmcreddential == null ? null : pmcreddential.ResourcesID;
			}
		}

		public string ResourceName
		{
			get
			{
				PMProCredentialInfo pmcreddential = SelectedPMCredential;
				return pmcreddential == null ? null : pmcreddential.ResourcesName;
			}
		}

		protected override TreeView TreeView
		{
			get { return tvList; }
		}

		private string PMProWebUrlWithPort
		{
			get
			{
				try
				{
					//Check if hostName can be resolved
					Uri uri = new Uri(credentialsConnection.PMProWebUrl);
					IPAddress address;
					bool b = BusinessHelper.GetResolvedConnecionIPAddress(uri.Host, out address);
					if (b) credentialsConnection.PMProWebUrl = credentialsConnection.PMProWebUrl.Replace(uri.Host, address.ToString());
				}
				catch (Exception e)
				{
					LogManager.LogSilentError(e, true);
				}

				return BusinessHelper.AddPortToHost(credentialsConnection.PMProWebUrl, credentialsConnection.PMProPort);
			}
		}

		/// <summary>
		/// Only the first selected node counts. A resource node returns null whether or not it has
		/// children, because a childless one carries a null Tag.
		/// </summary>
		private PMProCredentialInfo SelectedPMCredential
		{
			get
			{
				if (tvList.SelectedNodes.Count == 0)
				{
					return null;
				}

				if (tvList.SelectedNodes[0].Nodes.Count > 0)
				{
					return null;
				}

				return tvList.SelectedNodes[0].Tag as PMProCredentialInfo;
			}
		}

		protected override void DoInitializeComponent()
		{
			base.DoInitializeComponent();

			InitializeComponent();
		}

		protected override void LoadItemsInTreeView()
		{
			tvList.BeginUpdate();

			try
			{
				UIManager.ShowWaitProgress("Connecting to Password Manager Pro...", 2000);

				// Order matters: index 0 is the resource icon and index 1 the account icon,
				// matching the ImageIndex values below.
				imageListTreeView.Images.Clear();
				imageListTreeView.Images.Add(Resources.PMProResourceSmall);
				imageListTreeView.Images.Add(Resources.PMProAccountSmall);

				tvList.Nodes.Clear();

				KeyValuePair<string, string>[] listeResources = PMProManager.GetResources(PMProWebUrlWithPort, credentialsConnection.PMProAuthToken);

				// An empty result leaves the tree cleared. The finally block still runs, but
				// AfterLoadItemsInTreeView is skipped.
				if (ArrayUtils.IsNullOrEmpty(listeResources))
				{
					return;
				}

				foreach (var resource in listeResources)
				{
					TreeNode resourceNode = tvList.Nodes.Add(resource.Value);
					resourceNode.Tag = null;
					resourceNode.ImageIndex = 0;

					// Makes one server call per resource, and each read of PMProWebUrlWithPort
					// repeats the host lookup.
					KeyValuePair<string, string>[] listeAccount = PMProManager.GetAccounts(PMProWebUrlWithPort, resource.Key, credentialsConnection.PMProAuthToken);

					foreach (var account in listeAccount)
					{
						PMProCredentialInfo pmcreddential =new PMProCredentialInfo();
						pmcreddential.ResourcesID = resource.Key;
						pmcreddential.ResourcesName = resource.Value;
						pmcreddential.AccountID = account.Key;
						pmcreddential.AccountName = account.Value;

						TreeNode credNode = resourceNode.Nodes.Add(account.Value);
						credNode.Tag = pmcreddential;
						credNode.ImageIndex = 1;
					}
				}

				// Sorts by node text at every level, after all nodes exist.
				tvList.Sort();
			}
			finally
			{
				UIManager.HideWaitProgress();
				tvList.EndUpdate();
			}

			// Reached only when loading completes without returning early or throwing.
			AfterLoadItemsInTreeView();
		}

		protected override void SetControlStates()
		{
			// AccountID is non-empty only when an account node is selected and that account has an
			// ID.
			butOk.Enabled = !string.IsNullOrEmpty(AccountID);
		}

		private void butCollapseAll_Click(object sender, EventArgs e)
		{
			tvList.CollapseAll();

			// Leaves the first root expanded so the list isn't fully folded.
			if (tvList.Nodes.Count > 0)
			{
				tvList.Nodes[0].Expand();
			}
		}

		private void butExpandAll_Click(object sender, EventArgs e)
		{
			tvList.ExpandAll();
		}

		private void imRefresh_Click(object sender, EventArgs e)
		{
			LoadItemsInTreeView();
		}

		private void tvList_AfterSelect(object sender, TreeViewEventArgs e)
		{
			SetControlStates();
		}

		private void tvList_DoubleClick(object sender, EventArgs e)
		{
			// Double-clicking a resource node does nothing, because Ok is disabled for it.
			if (!butOk.Enabled)
			{
				return;
			}

			butOk.PerformClick();
		}

		#region Inner class

		private class PMProCredentialInfo
		{
			public string AccountID { get; set; }
			public string AccountName { get; set; }
			public string ResourcesID { get; set; }
			public string ResourcesName { get; set; }
		}

		#endregion Inner class
	}
}
