/*
 * Displays a report result's HTML in a browser control under a toolbar. It keeps the descriptor
 * and the current result, so Refresh can rerun the report with that result's parameters, Print can
 * open the browser's print dialog and Save as can write the HTML to disk. The controls are only
 * created in DoInitializeComponent, so Connect and the button handlers rely on it having run
 * first.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Shows the HTML of a report's result; the report can be run again with the same
    /// parameters, printed or saved to a file.
    /// </summary>
    public class FreEmbeddedReportViewer : FreEmbeddedView
    {
        #region Fields

        private readonly ReportDescriptor report;
        private ToolStripButton butPrint;
        private ToolStripButton butRefresh;
        private ToolStripButton butSave;
        private ReportResult result;
        private ToolStrip tsCommands;
        private WebBrowser webBrowser;

        #endregion

        #region Constructors

        public FreEmbeddedReportViewer(ReportDescriptor report, ReportResult result)
        {
            this.report = report;
            this.result = result;
            // The result must not be null, because its title becomes the tab text.
            this.Text = result.Title;
        }

        #endregion

        #region Methods

        public override bool Connect()
        {
            // A null content shows an empty page instead of failing.
            this.webBrowser.DocumentText = this.result.Content ?? string.Empty;
            return true;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.webBrowser = new WebBrowser { Dock = DockStyle.Fill, Name = "webBrowser" };
            this.butRefresh = new ToolStripButton { Name = "butRefresh", Text = "Refresh" };
            this.butRefresh.Click += (sender, e) => this.RefreshReport();
            this.butPrint = new ToolStripButton { Name = "butPrint", Text = "Print" };
            this.butPrint.Click += (sender, e) => this.webBrowser.ShowPrintDialog();
            this.butSave = new ToolStripButton { Name = "butSave", Text = "Save as" };
            this.butSave.Click += (sender, e) => this.SaveReport();
            this.tsCommands = new ToolStrip { Name = "tsCommands" };
            this.tsCommands.Items.AddRange(new ToolStripItem[] { this.butRefresh, this.butPrint, this.butSave });
            this.Controls.Add(this.webBrowser);
            this.Controls.Add(this.tsCommands);
            this.Name = "FreEmbeddedReportViewer";
        }

        private void RefreshReport()
        {
            // A null answer keeps the previous result and page unchanged.
            ReportResult refreshed = this.report.Refresh(this.result.Parameters);
            if (refreshed != null)
            {
                this.result = refreshed;
                this.Connect();
            }
        }

        private void SaveReport()
        {
            using (SaveFileDialog dialog = new SaveFileDialog { DefaultExt = "html", FileName = this.result.Title, Filter = "HTML (*.html)|*.html" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Null content writes an empty file, and the text is saved as UTF-8.
                    File.WriteAllText(dialog.FileName, this.result.Content ?? string.Empty, Encoding.UTF8);
                }
            }
        }

        #endregion
    }
}
