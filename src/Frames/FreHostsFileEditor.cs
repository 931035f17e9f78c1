/*
 * Shows the system hosts file in an editable text box and writes it back on request. Connect loads
 * the file, and the Save and Reload buttons call the save and load methods. Any text change sets
 * the modified flag, which enables Save and makes OnBeforeClosing ask for confirmation. Load and a
 * successful save both clear the flag.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Application tool that shows the Windows hosts file in a tab and saves it back.
    /// </summary>
    public class FreHostsFileEditor : FreEmbeddedView
    {
        #region Fields

        private ToolStrip tsHosts;
        private ToolStripButton butSave;
        private ToolStripButton butReload;
        private TextBox txtHosts;
        /// <summary>
        /// True after any edit since the last load or successful save; it drives the Save button
        /// and the close confirmation.
        /// </summary>
        private bool modified;

        #endregion

        #region Properties

        public static string HostsFileName
        {
            // Resolves to drivers\etc\hosts under the Windows system directory.
            get { return Path.Combine(Path.Combine(Path.Combine(Environment.SystemDirectory, "drivers"), "etc"), "hosts"); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loading reports its own errors, so Connect always reports success.
        /// </summary>
        public override bool Connect()
        {
            this.LoadHostsFile();
            return true;
        }

        public override void OnBeforeClosing(FormClosingEventArgs e)
        {
            base.OnBeforeClosing(e);
            // The closing is cancelled only when there are unsaved changes and the user declines
            // to close anyway.
            if (this.modified && !UIManager.ShowConfirmationMessage("The hosts file was modified. Close without saving?"))
            {
                e.Cancel = true;
            }
        }

        public override void SetControlStates()
        {
            this.butSave.Enabled = this.modified;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.tsHosts = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, Name = "tsHosts" };
            this.butSave = new ToolStripButton { Name = "butSave", Text = "Save" };
            this.butSave.Click += (sender, e) => this.SaveHostsFile();
            this.butReload = new ToolStripButton { Name = "butReload", Text = "Reload" };
            this.butReload.Click += (sender, e) => this.LoadHostsFile();
            this.tsHosts.Items.AddRange(new ToolStripItem[] { this.butSave, this.butReload });
            this.txtHosts = new TextBox
                {
                    AcceptsReturn = true,
                    AcceptsTab = true,
                    Dock = DockStyle.Fill,
                    Font = new Font(FontFamily.GenericMonospace, 9F),
                    Multiline = true,
                    Name = "txtHosts",
                    ScrollBars = ScrollBars.Both,
                    WordWrap = false
                };
            this.txtHosts.TextChanged += (sender, e) =>
                {
                    this.modified = true;
                    this.SetControlStates();
                };
            this.Controls.Add(this.txtHosts);
            this.Controls.Add(this.tsHosts);
            this.Name = "FreHostsFileEditor";
            this.Text = "Hosts File";
        }

        private void LoadHostsFile()
        {
            try
            {
                // A missing file shows as empty text, and saving then creates it.
                this.txtHosts.Text = File.Exists(HostsFileName) ? File.ReadAllText(HostsFileName) : string.Empty;
            }
            catch (Exception ex)
            {
                UIManager.ShowErrorMessage(ex.Message);
            }

            // Setting Text fires TextChanged, which sets modified to true, so the flag must be
            // cleared after the assignment; it is cleared even when reading failed.
            this.modified = false;
            this.SetControlStates();
        }

        private void SaveHostsFile()
        {
            try
            {
                File.WriteAllText(HostsFileName, this.txtHosts.Text);
                // Reached only if the write succeeded, so a failed save keeps the changes marked
                // as unsaved.
                this.modified = false;
                this.SetControlStates();
            }
            catch (Exception ex)
            {
                // Writing the hosts file needs administrator rights.
                UIManager.ShowErrorMessage(ex.Message);
            }
        }

        #endregion
    }
}
