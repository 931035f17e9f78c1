/*
 * Shows a document's bytes as UTF-8 text in a rich text box: as RTF when they begin with the RTF
 * header, otherwise as plain text. CanSave decides from EditConnection's document whether the box
 * is editable and whether the Save button is shown. Each edit raises ModifiedChanged, which reruns
 * SetControlStates. Save writes the text back in the format it was loaded in, either into the
 * entry or to the linked file. Closing with unsaved changes asks whether to save them.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Shows a text or RTF document. When EditConnection is set and its document is kept in the
    /// entry or in a local file, the text can be edited and saved back there.
    /// </summary>
    public class FreEmbeddedText : FreEmbeddedView
    {
        #region Fields

        private readonly bool isRtf;
        private ToolStripButton butSave;
        private RichTextBox rtbText;
        private ToolStrip tsCommands;

        #endregion

        #region Constructors

        public FreEmbeddedText(EmbededConnectionResult connectionResult, byte[] data)
            : base(connectionResult)
        {
            // Null data is shown as empty plain text.
            string text = data == null ? string.Empty : Encoding.UTF8.GetString(data);
            this.isRtf = text.StartsWith(@"{\rtf", StringComparison.Ordinal);
            if (this.isRtf)
            {
                // rtbText must already exist here, so DoInitializeComponent has to have run before
                // this body.
                this.rtbText.Rtf = text;
            }
            else
            {
                this.rtbText.Text = text;
            }

            // The loaded text counts as unchanged, so the Save button starts disabled and closing
            // does not prompt.
            this.rtbText.Modified = false;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The entry whose document is saved back; null keeps the view read only.
        /// </summary>
        public Connection EditConnection { get; set; }

        private bool CanSave
        {
            get
            {
                if (this.EditConnection == null)
                {
                    return false;
                }

                DocumentConnection document = this.EditConnection.Document;
                return document.DocumentDataMode == DocumentDataMode.EmbeddedInConnection
                    || (document.DocumentDataMode == DocumentDataMode.Link && !string.IsNullOrEmpty(document.Filename) && !Uri.IsWellFormedUriString(document.Filename, UriKind.Absolute));
            }
        }

        #endregion

        #region Methods

        public override bool Connect()
        {
            // EditConnection is read here, so it must be set before Connect for the text to become
            // editable.
            this.SetControlStates();
            return true;
        }

        public override void OnBeforeClosing(FormClosingEventArgs e)
        {
            base.OnBeforeClosing(e);
            if (!this.rtbText.Modified || !this.CanSave)
            {
                return;
            }

            // Answering No closes without saving; Cancel keeps the view open.
            switch (MessageBox.Show(this, "Save the changes to the document?", this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
            {
                case DialogResult.Yes:
                    this.Save();
                    break;
                case DialogResult.Cancel:
                    e.Cancel = true;
                    break;
            }
        }

        public override void SetControlStates()
        {
            base.SetControlStates();
            this.rtbText.ReadOnly = !this.CanSave;
            this.butSave.Visible = this.CanSave;
            // Save is enabled only while there are unsaved edits.
            this.butSave.Enabled = this.rtbText.Modified;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.rtbText = new RichTextBox { BorderStyle = BorderStyle.None, Dock = DockStyle.Fill, Name = "rtbText", ReadOnly = true };
            this.rtbText.ModifiedChanged += (sender, e) => this.SetControlStates();
            this.butSave = new ToolStripButton { Name = "butSave", Text = "Save", Visible = false };
            this.butSave.Click += (sender, e) => this.Save();
            this.tsCommands = new ToolStrip { Name = "tsCommands" };
            this.tsCommands.Items.Add(this.butSave);
            this.Controls.Add(this.rtbText);
            this.Controls.Add(this.tsCommands);
            this.Name = "FreEmbeddedText";
        }

        private void Save()
        {
            // The text is written back in the format it was loaded in, encoded as UTF-8.
            byte[] data = Encoding.UTF8.GetBytes(this.isRtf ? this.rtbText.Rtf : this.rtbText.Text);
            DocumentConnection document = this.EditConnection.Document;
            if (document.DocumentDataMode == DocumentDataMode.EmbeddedInConnection)
            {
                document.Data = data;
                ConnectionManager.SaveConnection(ConnectionManager.DataSource, this.EditConnection);
            }
            else
            {
                // A linked document is written to its file at the path resolved by FileManager.
                File.WriteAllBytes(FileManager.GetFullPath(document.Filename), data);
            }

            // Clearing Modified raises ModifiedChanged, which disables Save again.
            this.rtbText.Modified = false;
        }

        #endregion
    }
}
