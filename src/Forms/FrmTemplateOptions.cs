/*
 * Two tabs, one for local templates and one for shared templates, each holding a FreTemplates
 * frame. Edit, Delete and Close buttons act on the selected template of the visible tab. The tab
 * index, through IsLocal and CurrentFrame, decides which frame is read and where the change is
 * stored: TemplateManager for local templates, the data source for shared ones. Each change ends
 * with RefreshTemplates, which reloads both frames; OnLoad does the first load.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Manages the templates: the local ones (kept in the options) and the shared ones (kept in
    /// the data source) can be edited or deleted.
    /// </summary>
    public class FrmTemplateOptions : FrmBase
    {
        #region Fields

        private FreTemplates freLocalTemplates;
        private FreTemplates freSharedTemplates;
        private TabControl tabControl;

        #endregion

        #region Properties

        /// <summary>
        /// Index 0 is the local tab because that tab is added first.
        /// </summary>
        private bool IsLocal
        {
            get { return this.tabControl.SelectedIndex == 0; }
        }

        private FreTemplates CurrentFrame
        {
            get { return this.IsLocal ? this.freLocalTemplates : this.freSharedTemplates; }
        }

        #endregion

        #region Methods

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.tabControl = new TabControl();
            this.freLocalTemplates = new FreTemplates();
            this.freSharedTemplates = new FreTemplates();
            TabPage tabLocal = new TabPage("Local templates");
            TabPage tabShared = new TabPage("Shared templates");
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            Button butClose = new Button();
            Button butEdit = new Button();
            Button butDelete = new Button();

            foreach (FreTemplates frame in new[] { this.freLocalTemplates, this.freSharedTemplates })
            {
                frame.Dock = DockStyle.Fill;
                frame.MultiSelect = false;
                frame.GridDoubleClick += this.butEdit_Click;
            }

            tabLocal.Controls.Add(this.freLocalTemplates);
            tabShared.Controls.Add(this.freSharedTemplates);
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.TabPages.Add(tabLocal);
            this.tabControl.TabPages.Add(tabShared);

            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 36;
            buttons.Padding = new Padding(4);
            butClose.DialogResult = DialogResult.Cancel;
            butClose.Text = "Close";
            butDelete.Text = "Delete";
            butDelete.Click += this.butDelete_Click;
            butEdit.Text = "Edit";
            butEdit.Click += this.butEdit_Click;
            buttons.Controls.Add(butClose);
            buttons.Controls.Add(butDelete);
            buttons.Controls.Add(butEdit);

            this.CancelButton = butClose;
            this.ClientSize = new Size(560, 400);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(buttons);
            this.MinimizeBox = false;
            this.Name = "FrmTemplateOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Templates";
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.RefreshTemplates();
        }

        private void butDelete_Click(object sender, EventArgs e)
        {
            Connection template = this.CurrentFrame.CurrentTemplate;
            // Nothing happens when no template is selected or when the user declines the
            // confirmation.
            if (template == null || !UIManager.ShowConfirmationMessage(string.Format("Delete the template {0}?", template.Name)))
            {
                return;
            }

            if (this.IsLocal)
            {
                TemplateManager.RemoveLocalTemplate(template);
            }
            else
            {
                TemplateManager.RemoveSharedTemplate(template);
            }

            this.RefreshTemplates();
        }

        /// <summary>
        /// A double-click in either frame also arrives here.
        /// </summary>
        private void butEdit_Click(object sender, EventArgs e)
        {
            Connection template = this.CurrentFrame.CurrentTemplate;
            if (template == null)
            {
                return;
            }

            // The template is edited in template mode. Any result other than OK returns without
            // storing it.
            using (FrmConnectionBase frm = ActionManager.GetFormConnectionEditor(template, null, ConnectionEditMode.Template, false))
            {
                if (frm.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }

            // A local template is stored again through TemplateManager. A shared one is saved as a
            // connection in the current data source.
            if (this.IsLocal)
            {
                TemplateManager.AddLocalTemplate(template);
            }
            else
            {
                ConnectionManager.SaveConnection(ConnectionManager.DataSource, template);
            }

            this.RefreshTemplates();
        }

        private void RefreshTemplates()
        {
            // Both frames are reloaded each time, as new arrays built from TemplateManager's
            // lists.
            this.freLocalTemplates.Templates = TemplateManager.LocalTemplates.ToArray();
            this.freSharedTemplates.Templates = TemplateManager.SharedTemplates.ToArray();
        }

        #endregion
    }
}
