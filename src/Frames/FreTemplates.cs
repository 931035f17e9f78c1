/*
 * Shows the Connection objects given to Templates in a details ListView sorted by name. Each row
 * keeps its Connection in Tag so a selection can be turned back into templates. The
 * SelectedIndexChanged and DoubleClick events of the view are raised again as SelectionChanged and
 * GridDoubleClick, with this frame as the sender.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// List of templates to choose from; SelectionChanged and GridDoubleClick tell the dialog.
    /// </summary>
    public class FreTemplates : FreBase
    {
        #region Fields

        private ListView lvTemplates;
        private Connection[] templates;

        #endregion Fields

        #region Events

        public event EventHandler GridDoubleClick;

        public event EventHandler SelectionChanged;

        #endregion Events

        #region Properties

        [Browsable(false)]
        public Connection CurrentTemplate
        {
            // Returns the template of the first selected row, or null when nothing is selected or
            // when that row's Tag is not a Connection.
            get { return this.lvTemplates.SelectedItems.Count == 0 ? null : this.lvTemplates.SelectedItems[0].Tag as Connection; }
        }

        /// <summary>
        /// The templates selected (several when MultiSelect).
        /// </summary>
        [Browsable(false)]
        public Connection[] SelectedTemplates
        {
            // Uses a direct cast, unlike CurrentTemplate; the rows added by the Templates setter
            // all carry a Connection. Nothing selected gives an empty array.
            get { return this.lvTemplates.SelectedItems.Cast<ListViewItem>().Select(i => (Connection)i.Tag).ToArray(); }
        }

        [DefaultValue(true)]
        public bool MultiSelect
        {
            get { return this.lvTemplates.MultiSelect; }
            set { this.lvTemplates.MultiSelect = value; }
        }

        [DefaultValue(true)]
        public bool ShowToolbar { get; set; }

        [Browsable(false)]
        [DefaultValue(null)]
        public Connection[] Templates
        {
            get { return this.templates; }
            set
            {
                // The array is stored as given, while the list shows a sorted sequence, so the
                // getter returns the caller's order and not the order on screen.
                this.templates = value;
                // BeginUpdate stops repainting while rows are added, and the finally block makes
                // sure EndUpdate runs even if adding a row throws.
                this.lvTemplates.BeginUpdate();
                try
                {
                    this.lvTemplates.Items.Clear();
                    // A null array only clears the list. OrderBy keeps templates with equal names
                    // in their input order.
                    foreach (Connection template in (value ?? new Connection[0]).OrderBy(t => t.Name))
                    {
                        ListViewItem row = new ListViewItem(new[] { template.Name, template.ConnectionType.ToString(), template.Description });
                        row.Tag = template;
                        this.lvTemplates.Items.Add(row);
                    }
                }
                finally
                {
                    this.lvTemplates.EndUpdate();
                }
            }
        }

        #endregion Properties

        #region Methods

        protected override void DoInitializeComponent()
        {
            this.lvTemplates = new ListView();
            SuspendLayout();
            this.lvTemplates.Columns.Add("Name", 200);
            this.lvTemplates.Columns.Add("Type", 120);
            this.lvTemplates.Columns.Add("Description", 250);
            this.lvTemplates.Dock = DockStyle.Fill;
            this.lvTemplates.FullRowSelect = true;
            this.lvTemplates.HideSelection = false;
            this.lvTemplates.Name = "lvTemplates";
            this.lvTemplates.View = View.Details;
            this.lvTemplates.SelectedIndexChanged += (sender, e) => SelectionChanged?.Invoke(this, EventArgs.Empty);
            this.lvTemplates.DoubleClick += (sender, e) => GridDoubleClick?.Invoke(this, EventArgs.Empty);
            Controls.Add(this.lvTemplates);
            ResumeLayout(false);
        }

        #endregion Methods
    }
}
