/*
 * Shows KeePass entries as a tree and exposes the tag of the chosen leaf through KeepassUuid.
 * LoadItemsInTreeView checks that KeePass is available, fetches key/path pairs into
 * itemKeyValuePairs and can narrow them by the constructor filter. FilterItemsInTreeView then
 * rebuilds the tree from that cache. Typing in the search box calls only the rebuild, so KeePass
 * is not queried again. Each selection change refreshes the Ok button through SetControlStates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
	public partial class FrmSelectKeePassEntry : FrmSelectTreeViewEntry
	{
		/// <summary>
		/// Null or empty means no narrowing. Otherwise it is lowercased, expanded by
		/// VariableManager and matched against the last backslash segment of each path.
		/// </summary>
		private readonly string itemKeyValuePairsFilter;
		/// <summary>
		/// Key becomes a leaf's Tag and Value is its backslash-separated path. It stays null until
		/// the first successful load, and FilterItemsInTreeView treats null as an empty list.
		/// </summary>
		private KeyValuePair<string, string>[] itemKeyValuePairs;

		public FrmSelectKeePassEntry(string filter = null)
		{
			itemKeyValuePairsFilter = filter;
		}

		public string DatabasePath { get; set; }

		/// <summary>
		/// Returns null when nothing is selected or the selected node has children. Otherwise it
		/// returns the node's Tag as a string.
		/// </summary>
		public string KeepassUuid
		{
			get
			{
				if (tvList.SelectedNodes.Count == 0)
				{
					return null;
				}

				// Category selected
				if (tvList.SelectedNodes[0].Nodes.Count > 0)
				{
					return null;
				}

				return tvList.SelectedNodes[0].Tag as string;
			}
		}

	    protected override TreeView TreeView
	    {
	        get
	        {
	            return tvList;
	        }
	    }

		protected override void DoInitializeComponent()
		{
			base.DoInitializeComponent();
			InitializeComponent();
		}

		protected override void LoadItemsInTreeView()
		{
			using (new WaitCursor())
			{
				var statusCode = KeePassManager.EnsureKeePassIsPresent(string.IsNullOrEmpty(DatabasePath), true);

				// UserAbort closes the dialog, while NotRunning and WrongVersion return without
				// touching the existing tree or cache.
				if (statusCode == KeePassManager.KeePassStatus.UserAbort)
				{
					Close();
					return;
				}

				if (statusCode == KeePassManager.KeePassStatus.NotRunning)
				{
					return;
				}

				if (statusCode == KeePassManager.KeePassStatus.WrongVersion)
				{
					return;
				}

				itemKeyValuePairs = KeePassManager.GetEntries(DatabasePath);

			    if (!string.IsNullOrEmpty(itemKeyValuePairsFilter))
			    {
			        var list = new List<KeyValuePair<string, string>>();

			        foreach (var pair in itemKeyValuePairs)
			        {
			            // For example, the path "Db\Servers\Web" gives "Web", which filter "we"
			            // matches.
			            var list2 = pair.Value.Split('\\');
			            var s = list2[list2.Count() - 1];

			            if (s.ToLower().Contains(VariableManager.ExpandVariables(itemKeyValuePairsFilter.ToLower())))
			            {
			                list.Add(new KeyValuePair<string, string>(pair.Key, pair.Value));
			            }
			        }

			        itemKeyValuePairs = list.ToArray();
			    }

				// Clearing non-empty text raises TextChanged, which already rebuilds the tree.
				// When the text was already empty no event fires, so the explicit call below is
				// still needed.
				txtSearch.Text = string.Empty;

				FilterItemsInTreeView();
			}
		}

		protected override void SetControlStates()
		{
			butOk.Enabled = !string.IsNullOrEmpty(KeepassUuid);
		}

		private void FilterItemsInTreeView()
		{
			tvList.BeginUpdate();

			try
			{
				// The image order fixes the indexes: 0 for groups and root, 1 for entries, as set
				// on the nodes below.
				imageListTreeView.Images.Clear();
				imageListTreeView.Images.Add(ImageManager.GroupSmall);
				imageListTreeView.Images.Add(Resources.RibbonCredentialsSmall);

				string rootPath = string.Empty;
				tvList.Nodes.Clear();

				foreach (KeyValuePair<string, string> pair in itemKeyValuePairs ?? new KeyValuePair<string, string>[0])
				{
				    if (!string.IsNullOrEmpty(pair.Value))
					{
						if (tvList.Nodes.Count == 0)
						{
							// The root label is the first segment of the first non-empty path.
							// With root "Db", the path "Db\Servers\Web" yields the relative path
							// "Servers\Web".
							rootPath = pair.Value.Split('\\')[0];
							var root = tvList.Nodes.Add(rootPath);
							root.ImageIndex = 0;
							root.SelectedImageIndex = 0;
							root.NodeFont = new System.Drawing.Font(tvList.Font, System.Drawing.FontStyle.Bold);
						}

						string relativePath;

						if (pair.Value == rootPath)
						{
							relativePath = string.Empty;
						}
						else
						{
							if (rootPath.Length < pair.Value.Length)
							{
								relativePath = pair.Value.Substring(rootPath.Length + 1);
							}
					        else
					        {
					            relativePath = pair.Value;
					        }
						}

					    // The search matches anywhere in the relative path, case-insensitively
					    // through ToUpper.
					    if (string.IsNullOrEmpty(txtSearch.Text) || (relativePath.ToUpper().Contains(txtSearch.Text.ToUpper())))
					    {
					        // For "Servers\Web", the directory part becomes the group and "Web"
					        // the entry name.
					        LoadItemInTreeView(FileManager.GetDirectoryName(relativePath), FileManager.GetFileName(relativePath), pair.Key);
					    }
				    }
				}

				tvList.Sort();

			    // While searching, every node is expanded so that matches inside groups are
			    // visible.
			    if (!string.IsNullOrEmpty(txtSearch.Text))
					tvList.ExpandAll();
			}
			finally
			{
				tvList.EndUpdate();
			}

			AfterLoadItemsInTreeView();
		}

		private void LoadItemInTreeView(string groupParameter, string name, string tag)
		{
			if (TreeView == null)
			{
				return;
			}

			// Entries without a directory part go directly under the root node. Otherwise they go
			// under the group node that GuiHelper returns for that path.
			var group = TreeView.Nodes[0];

			if (!string.IsNullOrEmpty(groupParameter))
			{
				group = GuiHelper.FindTreeNodeGroup(TreeView.Nodes[0], groupParameter, 0);
				group.Text = KeePassManager.Normalize(group.Text);
			}

			var node = group.Nodes.Add(KeePassManager.Normalize(name));
			node.Tag = tag;
			node.ImageIndex = 1;
		}

		private void butCollapseAll_Click(object sender, EventArgs e)
		{
			tvList.CollapseAll();
			// The root stays expanded, so its direct children remain visible after collapsing.
			if (tvList.Nodes.Count > 0)
			{
				tvList.Nodes[0].Expand();
			}
		}

		private void butExpandAll_Click(object sender, EventArgs e)
		{
			tvList.ExpandAll();
		}

		private void butOpenKeePassPassWordSafe_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			var statusCode = KeePassManager.EnsureKeePassIsPresent(string.IsNullOrEmpty(DatabasePath), true);

			if (statusCode == KeePassManager.KeePassStatus.NotRunning)
			{
				UIManager.ShowErrorMessage(MsgResources.UnableToFindKeePassOrPlugInNotInstalled, false);
				return;
			}

			if (statusCode == KeePassManager.KeePassStatus.WrongVersion)
			{
				UIManager.ShowErrorMessage(UIResources.lblKeePassProfessionalEditionRequired, false);
				return;
			}

			if (statusCode == KeePassManager.KeePassStatus.UserAbort)
			{
				return;
			}

			LoadItemsInTreeView();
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
			// A double-click accepts only when Ok is enabled, that is, when a leaf entry is
			// selected.
			if (!butOk.Enabled)
			{
				return;
			}

			butOk.PerformClick();
		}

	    private void txtSearch_TextChanged(object sender, EventArgs e)
		{
			FilterItemsInTreeView();
		}
	}
}
