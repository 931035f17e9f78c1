/*
 * Keeps a most-recently-used list of file names and mirrors it into the drop-down of a
 * ToolStripMenuItem. Closing a file moves it to the front and trims the list to MaxItem. Opening a
 * file removes it, so the list holds files that were closed rather than ones still open. After an
 * UpdateControls call with a menu item, every change rebuilds that menu. A click raises OnOpen
 * with the clicked item as sender, and its Tag carries the file name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Business.Options
{
	public class MruInfo
	{
		private readonly List<string> fileNames = new List<string>();
		private int maxItem = 5;
		private ToolStripMenuItem toolStripMenuItem;

		public event EventHandler OnOpen;

		public string[] Items
		{
			get { return this.fileNames.ToArray(); }
			set
			{
				this.fileNames.Clear();
				// The list is replaced wholesale and not trimmed, so it can hold more than MaxItem
				// names until later calls shorten it.
				this.fileNames.AddRange(value);
			}
		}

		public int MaxItem
		{
			get { return this.maxItem; }
			set { this.maxItem = value; }
		}

		public void CloseFile(string fileName)
		{
			if (string.IsNullOrEmpty(fileName))
			{
				return;
			}

			// Removing before inserting keeps each name at most once and moves an existing name to
			// the top.
			this.fileNames.Remove(fileName);
			this.fileNames.Insert(0, fileName);

			// Only one name is dropped per call. With MaxItem 5 and five names, closing a new file
			// gives six names, and the oldest is removed.
			if (this.fileNames.Count > MaxItem)
			{
				this.fileNames.RemoveAt(this.fileNames.Count - 1);
			}

			UpdateControls();
		}

		public void OpenFile(string fileName)
		{
			if (string.IsNullOrEmpty(fileName))
			{
				return;
			}

			this.fileNames.Remove(fileName);
			UpdateControls();
		}

		public void UpdateControls(ToolStripMenuItem toolStripMenuItemItem)
		{
			this.toolStripMenuItem = toolStripMenuItemItem;

			UpdateControls();
		}

		public void UpdateControls()
		{
			// Until a menu item has been supplied, changes update only the list.
			if (this.toolStripMenuItem == null)
			{
				return;
			}

			// The menu is rebuilt from scratch each time, so its order always matches fileNames.
			this.toolStripMenuItem.DropDownItems.Clear();


			foreach (string fileName in this.fileNames)
			{
				ToolStripMenuItem item = new ToolStripMenuItem(fileName);
				item.Tag = fileName;
				item.Click += this.MenuItem_Click;
				this.toolStripMenuItem.DropDownItems.Add(item);
			}
		}

		private void MenuItem_Click(object sender, EventArgs e)
		{
			if (this.OnOpen != null)
			{
				this.OnOpen(sender, e);
			}
		}
	}
}
