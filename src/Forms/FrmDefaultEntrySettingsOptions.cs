/*
 * Lists entry type descriptors sorted by name, each with its icon and a marker when it has no
 * default template, and edits or resets that template through TemplateManager. The descriptors are
 * copied once in the constructor. The ListView is rebuilt from them after each successful edit or
 * reset, keeping the selection by TypeID. The Edit and Reset buttons follow the selection, and
 * Reset is enabled only when a default template exists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Lists the entry types of one family (contacts, credentials, documents, groups...) and lets
    /// the user edit or reset the default template each type starts from. Types without a default
    /// template show a "no default" marker.
    /// </summary>
    public class FrmDefaultEntrySettingsOptions : FrmBorder
    {
        #region Fields

        /// <summary>
        /// The order is fixed after construction and also indexes imageList: descriptor i uses
        /// image i.
        /// </summary>
        private readonly List<BaseConnectionTypeDescriptor> descriptors = new List<BaseConnectionTypeDescriptor>();
        private Button butClose;
        private Button butEdit;
        private Button butReset;
        private ColumnHeader colName;
        private ColumnHeader colStatus;
        private FreWizardHeader freWizardHeader;
        private HorizontalPanel horizontalPanel;
        private ImageList imageList;
        private ListView lvItems;

        #endregion Fields

        #region Constructors

        public FrmDefaultEntrySettingsOptions(IEnumerable<BaseConnectionTypeDescriptor> descriptors)
        {
            if (descriptors != null)
            {
                // Nulls are dropped before sorting, which keeps list positions and image indexes
                // aligned.
                this.descriptors.AddRange(descriptors.Where(d => d != null).OrderBy(d => d.Name, StringComparer.CurrentCultureIgnoreCase));
            }

            foreach (BaseConnectionTypeDescriptor descriptor in this.descriptors)
            {
                // A blank 32x32 bitmap fills the slot of a descriptor without an image, so later
                // descriptors keep their image index.
                this.imageList.Images.Add(descriptor.DefaultLargeImage ?? new Bitmap(32, 32));
            }

            LoadItemsInListView();
        }

        #endregion Constructors

        #region Properties

        private BaseConnectionTypeDescriptor CurrentDescriptor
        {
            get
            {
                // MultiSelect is off, so at most one item is selected.
                return this.lvItems.SelectedItems.Count == 0 ? null : this.lvItems.SelectedItems[0].Tag as BaseConnectionTypeDescriptor;
            }
        }

        protected override string PlacementID
        {
            get { return DefaultPlacementID; }
        }

        #endregion Properties

        #region Methods

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.freWizardHeader = new FreWizardHeader();
            this.lvItems = new ListView();
            this.colName = new ColumnHeader();
            this.colStatus = new ColumnHeader();
            this.imageList = new ImageList();
            this.horizontalPanel = new HorizontalPanel();
            this.butEdit = new Button();
            this.butReset = new Button();
            this.butClose = new Button();
            SuspendLayout();

            this.freWizardHeader.Dock = DockStyle.Top;
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Title = "Default Settings";
            this.freWizardHeader.SubTitle = "Edit the default template of each entry type";

            this.imageList.ColorDepth = ColorDepth.Depth32Bit;
            this.imageList.ImageSize = new Size(32, 32);

            this.colName.Text = "Name";
            this.colName.Width = 300;
            this.colStatus.Text = string.Empty;
            this.colStatus.Width = 150;
            this.lvItems.Columns.AddRange(new[] { this.colName, this.colStatus });
            this.lvItems.Dock = DockStyle.Fill;
            this.lvItems.FullRowSelect = true;
            this.lvItems.HeaderStyle = ColumnHeaderStyle.None;
            this.lvItems.HideSelection = false;
            this.lvItems.MultiSelect = false;
            this.lvItems.Name = "lvItems";
            this.lvItems.SmallImageList = this.imageList;
            this.lvItems.View = View.Details;
            this.lvItems.SelectedIndexChanged += (sender, e) => SetControlStates();
            this.lvItems.DoubleClick += (sender, e) => EditDefaultTypeTemplate();

            this.butEdit.Location = new Point(8, 8);
            this.butEdit.Name = "butEdit";
            this.butEdit.Size = new Size(90, 26);
            this.butEdit.Text = "Edit";
            this.butEdit.Click += (sender, e) => EditDefaultTypeTemplate();

            this.butReset.Location = new Point(104, 8);
            this.butReset.Name = "butReset";
            this.butReset.Size = new Size(90, 26);
            this.butReset.Text = "Reset";
            this.butReset.Click += (sender, e) => ResetDefaultTypeTemplate();

            this.butClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butClose.DialogResult = DialogResult.Cancel;
            this.butClose.Location = new Point(386, 8);
            this.butClose.Name = "butClose";
            this.butClose.Size = new Size(90, 26);
            this.butClose.Text = "Close";

            this.horizontalPanel.Controls.Add(this.butEdit);
            this.horizontalPanel.Controls.Add(this.butReset);
            this.horizontalPanel.Controls.Add(this.butClose);
            this.horizontalPanel.Dock = DockStyle.Bottom;
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new Size(484, 42);

            this.CancelButton = this.butClose;
            this.ClientSize = new Size(484, 461);
            this.Controls.Add(this.lvItems);
            this.Controls.Add(this.horizontalPanel);
            this.Controls.Add(this.freWizardHeader);
            this.MinimumSize = new Size(400, 300);
            this.Name = "FrmDefaultEntrySettingsOptions";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Default Settings";
            ResumeLayout(false);

            SetControlStates();
        }

        private static string GetTemplateStatusText(BaseConnectionTypeDescriptor descriptor)
        {
            // Empty when a default template exists; otherwise the no-default label in brackets.
            return TemplateManager.HasDefaultTypeTemplate(descriptor.TypeID)
                ? string.Empty
                : "[" + UIResources.lblNoDefault + "]";
        }

        private void EditDefaultTypeTemplate()
        {
            BaseConnectionTypeDescriptor descriptor = CurrentDescriptor;
            if (descriptor == null)
            {
                return;
            }

            // The list is reloaded only when the editor returns true, which refreshes the marker
            // and the Reset state.
            if (TemplateManager.EditDefaultTypeTemplate(descriptor.TypeID))
            {
                LoadItemsInListView();
            }
        }

        private void LoadItemsInListView()
        {
            // The selection is captured before Clear drops it; matching by TypeID then reselects
            // the same type on the rebuilt item.
            string selectedTypeId = CurrentDescriptor == null ? null : CurrentDescriptor.TypeID;

            this.lvItems.BeginUpdate();
            try
            {
                this.lvItems.Items.Clear();
                for (int i = 0; i < this.descriptors.Count; i++)
                {
                    BaseConnectionTypeDescriptor descriptor = this.descriptors[i];
                    // Image index i matches the icon added for the same descriptor in the
                    // constructor.
                    ListViewItem item = new ListViewItem(descriptor.Name, i) { Tag = descriptor };
                    item.SubItems.Add(GetTemplateStatusText(descriptor));
                    this.lvItems.Items.Add(item);
                    if (descriptor.TypeID == selectedTypeId)
                    {
                        item.Selected = true;
                    }
                }
            }
            finally
            {
                this.lvItems.EndUpdate();
            }

            // Rechecks the buttons against the template state that may just have changed.
            SetControlStates();
        }

        private void ResetDefaultTypeTemplate()
        {
            BaseConnectionTypeDescriptor descriptor = CurrentDescriptor;
            // There is nothing to reset without a default template; the button is disabled in that
            // case too.
            if (descriptor == null || !TemplateManager.HasDefaultTypeTemplate(descriptor.TypeID))
            {
                return;
            }

            TemplateManager.ResetDefaultTypeTemplate(descriptor.TypeID);
            LoadItemsInListView();
        }

        private void SetControlStates()
        {
            BaseConnectionTypeDescriptor descriptor = CurrentDescriptor;
            this.butEdit.Enabled = descriptor != null;
            // Reset requires both a selection and an existing default template.
            this.butReset.Enabled = descriptor != null && TemplateManager.HasDefaultTypeTemplate(descriptor.TypeID);
        }

        #endregion Methods
    }
}
