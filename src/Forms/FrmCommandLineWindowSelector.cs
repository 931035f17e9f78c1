/*
 * Fills a list with each process that has a main window title and a readable executable path,
 * sorted by process name; OK is enabled only with one row selected, and ResultPath then returns
 * the path column.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Lists the open application windows; ResultPath is the executable of the process that
    /// owns the chosen window.
    /// </summary>
    public class FrmCommandLineWindowSelector : FrmBorder
    {
        #region Fields

        private Button butCancel;
        private Button butOk;
        private ColumnHeader colPath;
        private ColumnHeader colTitle;
        private HorizontalPanel horizontalPanel;
        private ListView lvWindows;

        #endregion

        #region Properties

        public string ResultPath
        {
            // SubItems[1] is the Path column; null when no single row is selected.
            get { return this.lvWindows.SelectedItems.Count == 1 ? this.lvWindows.SelectedItems[0].SubItems[1].Text : null; }
        }

        #endregion

        #region Methods

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Each Process is disposed right after its title and path are read, since only the
            // strings are kept.
            foreach (Process process in Process.GetProcesses().OrderBy(p => p.ProcessName))
            {
                using (process)
                {
                    string path = GetPath(process);
                    if (!string.IsNullOrEmpty(path) && !string.IsNullOrEmpty(process.MainWindowTitle))
                    {
                        this.lvWindows.Items.Add(new ListViewItem(new[] { process.MainWindowTitle, path }));
                    }
                }
            }
        }

        /// <summary>
        /// Reading MainModule can throw for a process that cannot be inspected or has exited; such
        /// a process gets null and is left out of the list.
        /// </summary>
        private static string GetPath(Process process)
        {
            try
            {
                return process.MainModule.FileName;
            }
            catch (Win32Exception)
            {
                return null;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
            catch (NotSupportedException)
            {
                return null;
            }
        }

        private void lvWindows_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.butOk.Enabled = this.lvWindows.SelectedItems.Count == 1;
        }

        /// <summary>
        /// Double-clicking a row presses OK through PerformClick, which has no effect while OK is
        /// still disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvWindows = new ListView();
            this.colTitle = new ColumnHeader();
            this.colPath = new ColumnHeader();
            this.horizontalPanel = new HorizontalPanel();
            this.butOk = new Button();
            this.butCancel = new Button();
            this.SuspendLayout();

            this.colTitle.Text = "Window";
            this.colTitle.Width = 250;
            this.colPath.Text = "Path";
            this.colPath.Width = 300;
            this.lvWindows.Columns.AddRange(new ColumnHeader[] { this.colTitle, this.colPath });
            this.lvWindows.Dock = DockStyle.Fill;
            this.lvWindows.FullRowSelect = true;
            this.lvWindows.HideSelection = false;
            this.lvWindows.MultiSelect = false;
            this.lvWindows.Name = "lvWindows";
            this.lvWindows.View = View.Details;
            this.lvWindows.SelectedIndexChanged += new EventHandler(this.lvWindows_SelectedIndexChanged);
            this.lvWindows.DoubleClick += (sender, e) => this.butOk.PerformClick();

            this.butOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butOk.DialogResult = DialogResult.OK;
            this.butOk.Enabled = false;
            this.butOk.Location = new Point(432, 8);
            this.butOk.Name = "butOk";
            this.butOk.Size = new Size(75, 23);
            this.butOk.Text = "OK";
            this.butCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(513, 8);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(75, 23);
            this.butCancel.Text = "Cancel";
            this.horizontalPanel.Controls.Add(this.butOk);
            this.horizontalPanel.Controls.Add(this.butCancel);
            this.horizontalPanel.Dock = DockStyle.Bottom;
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new Size(600, 40);

            this.AcceptButton = this.butOk;
            this.CancelButton = this.butCancel;
            this.ClientSize = new Size(600, 360);
            this.Controls.Add(this.lvWindows);
            this.Controls.Add(this.horizontalPanel);
            this.MinimizeBox = false;
            this.Name = "FrmCommandLineWindowSelector";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select a Window";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
