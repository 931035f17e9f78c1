/*
 * Small tool window that finds text in a TerminalControl. Each FindNext saves the terminal's whole
 * contents as plain text, splits it into lines, and scans from the line after or before lastLine,
 * so repeated presses step through the matches. lastLine goes back to -1 when the search text
 * changes or nothing is found, which restarts the next scan at the first or last line. A match is
 * shown by scrolling the terminal.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Rebex.TerminalEmulation;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Modeless find window of a terminal: searches its text, history included, line by line up
    /// or down from the last match, and scrolls the terminal to the line found.
    /// </summary>
    public class FrmTerminalControlFind : FrmBase
    {
        #region Fields

        private readonly TerminalControl terminalControl;

        private Button butClose;
        private Button butFindNext;
        private CheckBox chkMatchCase;
        /// <summary>
        /// -1 means there is no previous match to continue from.
        /// </summary>
        private int lastLine = -1;
        private Label lblFind;
        private Label lblStatus;
        private RadioButton rbDown;
        private RadioButton rbUp;
        private TextBox txtFind;

        #endregion

        #region Constructors

        public FrmTerminalControlFind(TerminalControl terminalControl)
        {
            this.terminalControl = terminalControl;
        }

        #endregion

        #region Methods

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
        }

        private void ButFindNextClick(object sender, EventArgs e)
        {
            this.FindNext();
        }

        private void FindNext()
        {
            this.lblStatus.Text = string.Empty;
            string text = this.txtFind.Text;
            if (string.IsNullOrEmpty(text) || this.terminalControl == null || this.terminalControl.IsDisposed)
            {
                return;
            }

            string[] lines = this.GetLines();
            // Both choices compare ordinally; without Match case, letter case is ignored.
            StringComparison comparison = this.chkMatchCase.Checked ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            int step = this.rbUp.Checked ? -1 : 1;
            int start = this.lastLine < 0 || this.lastLine >= lines.Length ? (step > 0 ? 0 : lines.Length - 1) : this.lastLine + step;

            // The scan stops at either end without wrapping around.
            for (int i = start; i >= 0 && i < lines.Length; i += step)
            {
                if (lines[i].IndexOf(text, comparison) >= 0)
                {
                    this.lastLine = i;
                    this.ShowLine(i, lines.Length);
                    return;
                }
            }

            // A miss resets lastLine, so the next press starts again from the end.
            this.lastLine = -1;
            this.lblStatus.Text = string.Format("\"{0}\" was not found.", text);
        }

        private string[] GetLines()
        {
            using (var stream = new MemoryStream())
            {
                this.terminalControl.Save(stream, TerminalCaptureFormat.PlainText, TerminalCaptureOptions.NoTrailingSpaces);
                // GetBuffer can be longer than the data written, so only Length bytes are decoded.
                string all = Encoding.UTF8.GetString(stream.GetBuffer(), 0, (int)stream.Length);
                // CRLF is turned into LF first, so no '\r' is left at the end of a line.
                string[] lines = all.Replace("\r\n", "\n").Split('\n');

                // Every line is written with a line end, so the last piece is empty.
                Array.Resize(ref lines, Math.Max(0, lines.Length - 1));
                return lines;
            }
        }

        /// <summary>
        /// Scrolls to the newest output first, then back so the line is the bottom visible row.
        /// </summary>
        private void ShowLine(int line, int lineCount)
        {
            // Arithmetic example: with 100 lines and a match at index 40, the second call scrolls
            // by 59, the number of lines after the match.
            this.terminalControl.Scroll(-lineCount);
            this.terminalControl.Scroll(lineCount - line - 1);
        }

        private void InitializeComponent()
        {
            this.lblFind = new Label();
            this.txtFind = new TextBox();
            this.chkMatchCase = new CheckBox();
            this.rbUp = new RadioButton();
            this.rbDown = new RadioButton();
            this.butFindNext = new Button();
            this.butClose = new Button();
            this.lblStatus = new Label();
            this.SuspendLayout();

            this.lblFind.AutoSize = true;
            this.lblFind.Location = new Point(10, 15);
            this.lblFind.Name = "lblFind";
            this.lblFind.Text = "Find what";
            this.txtFind.Location = new Point(80, 11);
            this.txtFind.Name = "txtFind";
            this.txtFind.Size = new Size(220, 21);
            this.txtFind.TabIndex = 0;
            this.txtFind.TextChanged += (sender, e) => this.lastLine = -1;
            this.chkMatchCase.AutoSize = true;
            this.chkMatchCase.Location = new Point(80, 42);
            this.chkMatchCase.Name = "chkMatchCase";
            this.chkMatchCase.TabIndex = 1;
            this.chkMatchCase.Text = "Match case";
            this.rbUp.AutoSize = true;
            this.rbUp.Location = new Point(180, 42);
            this.rbUp.Name = "rbUp";
            this.rbUp.TabIndex = 2;
            this.rbUp.Text = "Up";
            this.rbDown.AutoSize = true;
            this.rbDown.Checked = true;
            this.rbDown.Location = new Point(230, 42);
            this.rbDown.Name = "rbDown";
            this.rbDown.TabIndex = 3;
            this.rbDown.Text = "Down";
            this.butFindNext.Location = new Point(312, 9);
            this.butFindNext.Name = "butFindNext";
            this.butFindNext.Size = new Size(80, 26);
            this.butFindNext.TabIndex = 4;
            this.butFindNext.Text = "Find next";
            this.butFindNext.Click += this.ButFindNextClick;
            this.butClose.DialogResult = DialogResult.Cancel;
            this.butClose.Location = new Point(312, 39);
            this.butClose.Name = "butClose";
            this.butClose.Size = new Size(80, 26);
            this.butClose.TabIndex = 5;
            this.butClose.Text = "Close";
            this.butClose.Click += (sender, e) => this.Close();
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new Point(10, 72);
            this.lblStatus.Name = "lblStatus";

            this.AcceptButton = this.butFindNext;
            this.CancelButton = this.butClose;
            this.ClientSize = new Size(404, 94);
            this.Controls.Add(this.lblFind);
            this.Controls.Add(this.txtFind);
            this.Controls.Add(this.chkMatchCase);
            this.Controls.Add(this.rbUp);
            this.Controls.Add(this.rbDown);
            this.Controls.Add(this.butFindNext);
            this.Controls.Add(this.butClose);
            this.Controls.Add(this.lblStatus);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FrmTerminalControlFind";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Find";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
