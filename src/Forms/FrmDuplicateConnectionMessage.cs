/*
 * A choice dialog for an entry that already exists. It offers Cancel, Ignore, Add and Overwrite,
 * plus "all" variants of the last three that stay hidden unless IsAllEnabled is set. The caller
 * reads Action after the dialog closes.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Asks what to do with an entry that already exists: overwrite it, add a copy or ignore it
    /// (for all the entries when IsAllEnabled).
    /// </summary>
    public class FrmDuplicateConnectionMessage : FrmChoiceMessage
    {
        private Button butAddAll;
        private Button butIgnoreAll;
        private Button butOverwriteAll;

        public FrmDuplicateConnectionMessage(string message)
        {
            MessageText = message;
            MessageImage = System.Drawing.SystemIcons.Question.ToBitmap();
            // The three "all" buttons start hidden. The getter checks only butAddAll because the
            // setter always changes all three together.
            IsAllEnabled = false;
        }

        public DuplicateAction Action
        {
            // Any Choice that is not a DuplicateAction, null included, is reported as Cancel.
            get { return Choice is DuplicateAction ? (DuplicateAction)Choice : DuplicateAction.Cancel; }
        }

        [DefaultValue(false)]
        public bool IsAllEnabled
        {
            get { return this.butAddAll.Visible; }
            set
            {
                this.butAddAll.Visible = value;
                this.butIgnoreAll.Visible = value;
                this.butOverwriteAll.Visible = value;
            }
        }

        /// <summary>
        /// Every choice except Cancel closes with DialogResult.OK, so callers must tell them apart
        /// through Action. Overwrite is the accept button, so Enter picks it. The height is kept
        /// and the width is set to 620.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            AddChoice("butCancel", "Cancel", DialogResult.Cancel, DuplicateAction.Cancel);
            this.butIgnoreAll = AddChoice("butIgnoreAll", "Ignore all", DialogResult.OK, DuplicateAction.IgnoreAll);
            AddChoice("butIgnore", "Ignore", DialogResult.OK, DuplicateAction.Ignore);
            this.butAddAll = AddChoice("butAddAll", "Add all", DialogResult.OK, DuplicateAction.AddAll);
            AddChoice("butAdd", "Add", DialogResult.OK, DuplicateAction.Add);
            this.butOverwriteAll = AddChoice("butOverwriteAll", "Overwrite all", DialogResult.OK, DuplicateAction.OverwriteAll);
            AcceptButton = AddChoice("butOverwrite", "Overwrite", DialogResult.OK, DuplicateAction.Overwrite);
            ClientSize = new System.Drawing.Size(620, ClientSize.Height);
            Name = "FrmDuplicateConnectionMessage";
        }
    }
}
