/*
 * Edits a rich-text session add-on. LoadInControls parses a TextConfiguration from XML into the
 * RTF editor and two check boxes. SaveFromControls builds a fresh TextConfiguration from those
 * same controls and serializes it back to XML. The title has no control of its own: it lives in a
 * field and passes through unchanged unless NotifyNameChanged replaces it.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO.IsolatedStorage;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.AddOn.TextAddOn
{
    public partial class FreTextConnectionSettings : UserControl, ISessionEditorUserControl
    {
        #region Variables

        /// <summary>
        /// Set by LoadInControls; until then it holds the enum's default value.
        /// </summary>
        private SessionAddOnEditMode mode;
        /// <summary>
        /// Null until LoadInControls or NotifyNameChanged sets it.
        /// </summary>
        private string title = null;
        private IContainer components;
        private TabControl tabControl;
        private TabPage tpGeneral;
        private GroupBox groupBoxA;
        private FreTextEditor freTextEditor;
        private CheckBox chkEditOnOpen;
        private CheckBox chkPreviewTextInDescription;
        #endregion
        #region Properties

        public string DefaultName
        {
            get { return null; }
        }

        #endregion
        #region Constructors

        public FreTextConnectionSettings()
        {
            InitializeComponent();
        }


        #endregion
        #region Methods

        public bool CanSaveFromControls()
        {
            // Only a null or empty Rtf fails, and only in SaveMode; in any other mode saving goes
            // ahead with empty text.
            if (string.IsNullOrEmpty(freTextEditor.Rtf) && mode == SessionAddOnEditMode.SaveMode)
            {
                UIManager.ShowValidationMessage(MsgResources.TheTextValueIsRequired);
                return false;
            }

            return true;
        }
        
        public void LoadInControls(string xml, SessionAddOnEditMode sessionMode)
        {
            mode = sessionMode;

            var textConfiguration = TextConfiguration.FromXml(xml);

            title = textConfiguration.Title;
            freTextEditor.Rtf = textConfiguration.Rtf;
            freTextEditor.ShowEditor = true;

            chkEditOnOpen.Checked = textConfiguration.EditOnOpen;
            chkPreviewTextInDescription.Checked = textConfiguration.PreviewText;
        }


        public void NotifyEmbeddedModeChanged(bool embeddedMode)
        {
        }

        public void NotifyNameChanged(string name)
        {
            // The new name reaches the XML only on the next SaveFromControls.
            title = name;
        }

        public string SaveFromControls()
        {
            var text = new TextConfiguration() { Rtf = freTextEditor.Rtf, Title = title, EditOnOpen = chkEditOnOpen.Checked, PreviewText = chkPreviewTextInDescription.Checked };

            return text.ToXml();
        }

        public void SetControlStates()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #endregion
        #region Component Designer generated code

        /// <summary>
        /// The check boxes sit on the control itself rather than the tab page, and are added before
        /// tabControl so they stay in front of the tab strip.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new TabControl();
            this.tpGeneral = new TabPage();
            this.groupBoxA = new GroupBox();
            this.freTextEditor = new FreTextEditor();
            this.chkEditOnOpen = new CheckBox();
            this.chkPreviewTextInDescription = new CheckBox();
            this.tabControl.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.groupBoxA.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpGeneral);
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Location = new Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new Size(493, 335);
            this.tabControl.TabIndex = 0;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.groupBoxA);
            this.tpGeneral.Location = new Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new Padding(3);
            this.tpGeneral.Size = new Size(485, 309);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // groupBoxA
            // 
            this.groupBoxA.Controls.Add(this.freTextEditor);
            this.groupBoxA.Dock = DockStyle.Fill;
            this.groupBoxA.Location = new Point(3, 3);
            this.groupBoxA.Name = "groupBoxA";
            this.groupBoxA.Size = new Size(479, 303);
            this.groupBoxA.TabIndex = 0;
            this.groupBoxA.TabStop = false;
            // 
            // freTextEditor
            // 
            this.freTextEditor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.freTextEditor.BorderStyle = BorderStyle.FixedSingle;
            this.freTextEditor.Location = new Point(5, 12);
            this.freTextEditor.Name = "freTextEditor";
            this.freTextEditor.Rtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang4105{\\fonttbl{\\f0\\fnil\\fcharset0 Microsoft Sans Serif;}}\r\n\\viewkind4\\uc1\\pard\\f0\\fs17\\par\r\n}\r\n";
            this.freTextEditor.Size = new Size(468, 284);
            this.freTextEditor.TabIndex = 17;
            // 
            // chkEditOnOpen
            // 
            this.chkEditOnOpen.AutoSize = true;
            this.chkEditOnOpen.Location = new Point(143, 3);
            this.chkEditOnOpen.Name = "chkEditOnOpen";
            this.chkEditOnOpen.Size = new Size(86, 17);
            this.chkEditOnOpen.TabIndex = 1;
            this.chkEditOnOpen.Text = "Edit on open";
            this.chkEditOnOpen.UseVisualStyleBackColor = true;
            // 
            // chkPreviewTextInDescription
            // 
            this.chkPreviewTextInDescription.AutoSize = true;
            this.chkPreviewTextInDescription.Location = new Point(336, 2);
            this.chkPreviewTextInDescription.Name = "chkPreviewTextInDescription";
            this.chkPreviewTextInDescription.Size = new Size(149, 17);
            this.chkPreviewTextInDescription.TabIndex = 2;
            this.chkPreviewTextInDescription.Text = "Preview text in description";
            this.chkPreviewTextInDescription.UseVisualStyleBackColor = true;
            // 
            // FreTextConnectionSettings
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.chkPreviewTextInDescription);
            this.Controls.Add(this.chkEditOnOpen);
            this.Controls.Add(this.tabControl);
            this.Name = "FreTextConnectionSettings";
            this.Size = new Size(493, 335);
            this.tabControl.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.groupBoxA.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
