/*
 * Lists templates in a grid control and reports the ones the user chose: as the current entry, as
 * an ID string, or as an ID array when several may be selected. OK, which a double-click in the
 * grid also fires, is held back when nothing is selected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Picks a template (or several) for new entries. Unless other templates are given, the
    /// templates of the program are listed (only the local ones when localOnly). With
    /// AllowBlankTemplate a Blank button closes with DialogResult.Ignore for an entry without
    /// template.
    /// </summary>
    public class FrmSelectTemplate : FrmBorder
    {
        #region Fields

        private Button butBlank;
        private Button butCancel;
        private Button butOk;
        private FreTemplates freTemplates;
        private HorizontalPanel horizontalPanel;

        #endregion Fields

        #region Constructors

        public FrmSelectTemplate(bool localOnly)
        {
            // freTemplates is created in DoInitializeComponent, so that method must have run
            // before this line; the list is copied into an array.
            this.freTemplates.Templates = (localOnly ? TemplateManager.LocalTemplates : TemplateManager.Templates).ToArray();
        }

        #endregion Constructors

        #region Properties

        [DefaultValue(true)]
        public bool AllowBlankTemplate
        {
            // Stored as the Blank button's visibility rather than in a field.
            get { return this.butBlank.Visible; }
            set { this.butBlank.Visible = value; }
        }

        public Connection CurrentTemplate
        {
            get { return this.freTemplates.CurrentTemplate; }
        }

        [DefaultValue(false)]
        public bool MultiSelect
        {
            get { return this.freTemplates.MultiSelect; }
            set { this.freTemplates.MultiSelect = value; }
        }

        public Guid[] SelectedTemplatesID
        {
            get { return SelectedTemplates.Select(t => t.ID).ToArray(); }
        }

        public string TemplateID
        {
            // Null when no template is current, else the Guid in its default string form.
            get { return CurrentTemplate == null ? null : CurrentTemplate.ID.ToString(); }
        }

        public Connection[] Templates
        {
            get { return this.freTemplates.Templates; }
            set { this.freTemplates.Templates = value; }
        }

        protected override string PlacementID
        {
            get { return DefaultPlacementID; }
        }

        private Connection[] SelectedTemplates
        {
            get { return this.freTemplates.SelectedTemplates; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Wires a grid double-click to PerformClick on OK, so the empty-selection check in OK's
        /// handler also guards double-clicks. That handler calls CancelClose when no template is
        /// selected.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.freTemplates = new FreTemplates();
            this.horizontalPanel = new HorizontalPanel();
            this.butBlank = new Button();
            this.butOk = new Button();
            this.butCancel = new Button();
            SuspendLayout();

            this.freTemplates.Dock = DockStyle.Fill;
            this.freTemplates.MultiSelect = false;
            this.freTemplates.Name = "freTemplates";
            this.freTemplates.GridDoubleClick += (sender, e) => this.butOk.PerformClick();

            this.butBlank.DialogResult = DialogResult.Ignore;
            this.butBlank.Location = new Point(12, 8);
            this.butBlank.Name = "butBlank";
            this.butBlank.Size = new Size(75, 23);
            this.butBlank.Text = "Blank";

            this.butOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butOk.DialogResult = DialogResult.OK;
            this.butOk.Location = new Point(416, 8);
            this.butOk.Name = "butOk";
            this.butOk.Size = new Size(75, 23);
            this.butOk.Text = "OK";
            this.butOk.Click += (sender, e) =>
            {
                if (SelectedTemplates.Length == 0)
                {
                    CancelClose();
                }
            };

            this.butCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(497, 8);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(75, 23);
            this.butCancel.Text = "Cancel";

            this.horizontalPanel.Controls.Add(this.butBlank);
            this.horizontalPanel.Controls.Add(this.butOk);
            this.horizontalPanel.Controls.Add(this.butCancel);
            this.horizontalPanel.Dock = DockStyle.Bottom;
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new Size(584, 40);

            AcceptButton = this.butOk;
            CancelButton = this.butCancel;
            ClientSize = new Size(584, 400);
            Controls.Add(this.freTemplates);
            Controls.Add(this.horizontalPanel);
            MinimizeBox = false;
            Name = "FrmSelectTemplate";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Templates";
            ResumeLayout(false);
        }

        #endregion Methods
    }
}
