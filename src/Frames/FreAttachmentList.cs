/*
 * Lists the attachments of one entry and, unless read only, offers an Add button.
 * LoadConnectionInControls stores the entry in a field that the button handler reuses, so adding
 * does nothing until an entry is loaded. The list reloads only when the add returns a result.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// The documents attached to an entry; unless read only, files can be added.
    /// </summary>
    public class FreAttachmentList : FreBase
    {
        #region Fields

        private Button butAdd;
        private Connection connection;
        private ListView lvAttachments;

        #endregion Fields

        #region Properties

        [DefaultValue(false)]
        public bool ReadOnly
        {
            // ReadOnly has no storage of its own; it is only the Add button's visibility.
            get { return !this.butAdd.Visible; }
            set { this.butAdd.Visible = !value; }
        }

        [DefaultValue(AllConnectionView.List)]
        public AllConnectionView ViewMode
        {
            // Any view other than Tile reads back as List, and setting List shows Details.
            get { return this.lvAttachments.View == View.Tile ? AllConnectionView.Tile : AllConnectionView.List; }
            set { this.lvAttachments.View = value == AllConnectionView.Tile ? View.Tile : View.Details; }
        }

        #endregion Properties

        #region Methods

        public void LoadConnectionInControls(Connection connection)
        {
            this.connection = connection;
            this.lvAttachments.BeginUpdate();
            try
            {
                this.lvAttachments.Items.Clear();
                // A null entry leaves the list empty, and the return still reaches EndUpdate
                // through finally.
                if (connection == null)
                {
                    return;
                }

                foreach (AttachmentItem item in AttachmentManager.GetAttachments(connection))
                {
                    ListViewItem row = new ListViewItem(new[] { item.Title, item.Filename, item.FormattedSize, item.Description });
                    row.Tag = item;
                    this.lvAttachments.Items.Add(row);
                }
            }
            finally
            {
                this.lvAttachments.EndUpdate();
            }
        }

        protected override void DoInitializeComponent()
        {
            this.butAdd = new Button();
            this.lvAttachments = new ListView();
            SuspendLayout();

            this.butAdd.Dock = DockStyle.Top;
            this.butAdd.Name = "butAdd";
            this.butAdd.Text = "Add";
            this.butAdd.Click += (sender, e) =>
            {
                if (this.connection != null && AttachmentManager.AddAttachment(this.connection) != null)
                {
                    LoadConnectionInControls(this.connection);
                }
            };

            this.lvAttachments.Columns.Add("Title", 150);
            this.lvAttachments.Columns.Add("File name", 150);
            this.lvAttachments.Columns.Add("Size", 70);
            this.lvAttachments.Columns.Add("Description", 200);
            this.lvAttachments.Dock = DockStyle.Fill;
            this.lvAttachments.FullRowSelect = true;
            this.lvAttachments.Name = "lvAttachments";
            this.lvAttachments.View = View.Details;

            Controls.Add(this.lvAttachments);
            Controls.Add(this.butAdd);
            ResumeLayout(false);
        }

        #endregion Methods
    }
}
