/*
 * Lists the given strings under a header and returns the selected one as CurrentValue. The first
 * value is preselected, so OK without any click returns it, and a double-click on the list clicks
 * OK.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Dialog that picks one value from a list under a title and subtitle.
    /// </summary>
    public class FrmSelectFromListView : FrmBorder
    {
        #region Fields

        private Button butCancel;
        private Button butOk;
        private FreWizardHeader freWizardHeader;
        private HorizontalPanel horizontalPanel;
        private ListBox lbValues;

        #endregion Fields

        #region Constructors

        public FrmSelectFromListView(string title, string subTitle, Image image, IEnumerable<string> values)
        {
            this.freWizardHeader.Title = title;
            this.freWizardHeader.SubTitle = subTitle;
            this.freWizardHeader.Image = image;
            foreach (string value in values)
            {
                this.lbValues.Items.Add(value);
            }

            // Setting SelectedIndex to 0 on an empty list would throw, so empty input leaves
            // nothing selected.
            if (this.lbValues.Items.Count > 0)
            {
                this.lbValues.SelectedIndex = 0;
            }
        }

        #endregion Constructors

        #region Properties

        public string CurrentValue
        {
            // Null when nothing is selected, since OK here does not require a selection.
            get { return this.lbValues.SelectedItem as string; }
        }

        #endregion Properties

        #region Methods

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.freWizardHeader = new FreWizardHeader();
            this.lbValues = new ListBox();
            this.horizontalPanel = new HorizontalPanel();
            this.butOk = new Button();
            this.butCancel = new Button();
            SuspendLayout();

            this.freWizardHeader.Dock = DockStyle.Top;
            this.freWizardHeader.Name = "freWizardHeader";

            this.lbValues.Dock = DockStyle.Fill;
            this.lbValues.IntegralHeight = false;
            this.lbValues.Name = "lbValues";
            this.lbValues.DoubleClick += (sender, e) => this.butOk.PerformClick();

            this.butOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butOk.DialogResult = DialogResult.OK;
            this.butOk.Location = new Point(236, 8);
            this.butOk.Name = "butOk";
            this.butOk.Size = new Size(75, 23);
            this.butOk.Text = "OK";

            this.butCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new Point(317, 8);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new Size(75, 23);
            this.butCancel.Text = "Cancel";

            this.horizontalPanel.Controls.Add(this.butOk);
            this.horizontalPanel.Controls.Add(this.butCancel);
            this.horizontalPanel.Dock = DockStyle.Bottom;
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new Size(404, 40);

            AcceptButton = this.butOk;
            CancelButton = this.butCancel;
            ClientSize = new Size(404, 320);
            Controls.Add(this.lbValues);
            Controls.Add(this.horizontalPanel);
            Controls.Add(this.freWizardHeader);
            MinimizeBox = false;
            Name = "FrmSelectFromListView";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        #endregion Methods
    }
}
