/*
 * Options page that shows five path and folder settings of an Option object and writes them back.
 * LoadOptionInControls copies each value into its control, and SaveOptionFromControls copies the
 * same five back, so the two lists must stay in step. DoInitializeComponent builds the controls
 * once, stacking a caption and a text box for each path in a top-down flow panel.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Options;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Paths options page: where the application writes its files.
    /// </summary>
    public class FrePathOptionPanel : FreBaseOptionPanel
    {
        #region Fields

        private FlowLayoutPanel pnlOptions;
        private TextBox txtApplicationLogPath;
        private TextBox txtDefaultSaveAsDocumentPath;
        private TextBox txtDefaultScreenShotFolder;
        private TextBox txtDefaultTemplatePath;
        private CheckBox chkUseTempFolder;

        #endregion Fields

        #region Methods

        public override void LoadOptionInControls(Option option)
        {
            this.txtApplicationLogPath.Text = option.ApplicationLogPath;
            this.txtDefaultSaveAsDocumentPath.Text = option.DefaultSaveAsDocumentPath;
            this.txtDefaultScreenShotFolder.Text = option.DefaultScreenShotFolder;
            this.txtDefaultTemplatePath.Text = option.DefaultTemplatePath;
            this.chkUseTempFolder.Checked = option.UseTempFolder;
        }

        public override void SaveOptionFromControls(Option option)
        {
            option.ApplicationLogPath = this.txtApplicationLogPath.Text;
            option.DefaultSaveAsDocumentPath = this.txtDefaultSaveAsDocumentPath.Text;
            option.DefaultScreenShotFolder = this.txtDefaultScreenShotFolder.Text;
            option.DefaultTemplatePath = this.txtDefaultTemplatePath.Text;
            option.UseTempFolder = this.chkUseTempFolder.Checked;
        }

        /// <summary>
        /// pnlOptions must exist before the Add helpers run, because each helper adds its control
        /// to it. The order of the calls sets the order on screen.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.pnlOptions = new FlowLayoutPanel { AutoScroll = true, Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Name = "pnlOptions", WrapContents = false };
            this.txtApplicationLogPath = this.AddTextBox("Application log", "txtApplicationLogPath");
            this.txtDefaultSaveAsDocumentPath = this.AddTextBox("Saved documents", "txtDefaultSaveAsDocumentPath");
            this.txtDefaultScreenShotFolder = this.AddTextBox("Screenshots", "txtDefaultScreenShotFolder");
            this.txtDefaultTemplatePath = this.AddTextBox("Templates", "txtDefaultTemplatePath");
            this.chkUseTempFolder = this.AddCheckBox("Use the temporary folder", "chkUseTempFolder");
            this.Controls.Add(this.pnlOptions);
            this.Name = "FrePathOptionPanel";
        }

        private CheckBox AddCheckBox(string text, string name)
        {
            var checkBox = new CheckBox { AutoSize = true, Name = name, Text = text };
            this.pnlOptions.Controls.Add(checkBox);
            return checkBox;
        }

        private void AddLabel(string text, string name)
        {
            // The caption's name swaps the three-letter prefix for "lbl", so
            // "txtDefaultTemplatePath" gives "lblDefaultTemplatePath". A name shorter than three
            // characters would make Substring throw.
            this.pnlOptions.Controls.Add(new Label { AutoSize = true, Name = "lbl" + name.Substring(3), Text = text });
        }

        private TextBox AddTextBox(string text, string name)
        {
            // The label is added first so that, in the top-down flow, it sits above its text box.
            this.AddLabel(text, name);
            var textBox = new TextBox { Name = name, Width = 400 };
            this.pnlOptions.Controls.Add(textBox);
            return textBox;
        }

        #endregion Methods
    }
}
