/*
 * Sends log entries of a Rebex client to a rich text box as timestamped lines, red at Error level
 * and above and black otherwise. Both Write overloads drop entries below Level and format a line.
 * WriteLine then moves onto the box's UI thread with BeginInvoke and trims the oldest text to stay
 * within maxLength.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Rebex;

namespace Daldevel.RemoteDesktopManager.Business.Ftp
{
    /// <summary>
    /// Writes the log of a file-transfer client into a rich text box, one coloured line an entry,
    /// dropping the oldest text once the box holds more than its maximum length.
    /// </summary>
    public class NativeFtpLogWriter : ILogWriter
    {
        #region Constants

        public static readonly Color COLORERROR = Color.Red;
        public static readonly Color COLORINFO = Color.Black;

        #endregion

        #region Fields

        /// <summary>
        /// Zero or less turns trimming off.
        /// </summary>
        private readonly int maxLength;
        private readonly EnhancedRichTextBox txtLog;

        #endregion

        #region Constructors

        public NativeFtpLogWriter(EnhancedRichTextBox txtLog, int maxLength, FtpLoggingLevel loggingLevel)
        {
            this.txtLog = txtLog;
            this.maxLength = maxLength;
            // The cast maps by number, so each FtpLoggingLevel value becomes the LogLevel with the
            // same numeric value.
            this.Level = (LogLevel)loggingLevel;
        }

        #endregion

        #region Properties

        public LogLevel Level { get; set; }

        #endregion

        #region Methods

        public void Write(LogLevel level, Type objectType, int objectId, string area, string message)
        {
            // Entries below the configured Level are dropped; those at or above it are written.
            if (level < this.Level)
                return;

            this.WriteLine(string.Format("{0:HH:mm:ss} {1}: {2}", DateTime.Now, area, message), level >= LogLevel.Error ? COLORERROR : COLORINFO);
        }

        public void Write(LogLevel level, Type objectType, int objectId, string area, string message, byte[] buffer, int offset, int length)
        {
            if (level < this.Level)
                return;

            // Data bytes appear as hex pairs separated by spaces. For example, bytes 0x41 and 0x0D
            // give "41-0D" from BitConverter and then "41 0D".
            string data = BitConverter.ToString(buffer, offset, length).Replace('-', ' ');
            this.WriteLine(string.Format("{0:HH:mm:ss} {1}: {2} {3}", DateTime.Now, area, message, data), level >= LogLevel.Error ? COLORERROR : COLORINFO);
        }

        private void WriteLine(string text, Color color)
        {
            if (this.txtLog == null || this.txtLog.IsDisposed)
                return;

            if (this.txtLog.InvokeRequired)
            {
                // BeginInvoke queues the call without waiting, so the logging thread does not
                // block on the UI thread.
                this.txtLog.BeginInvoke(new Action<string, Color>(this.WriteLine), text, color);
                return;
            }

            if (this.maxLength > 0 && this.txtLog.TextLength + text.Length > this.maxLength)
            {
                // The extra 2 allows for the appended NewLine. For example, with maxLength 100,
                // TextLength 90 and a 20-character line, min(90, 90+20+2-100) removes the first 12
                // characters. Min keeps the selection within the existing text when the new line
                // alone exceeds the limit.
                this.txtLog.Select(0, Math.Min(this.txtLog.TextLength, this.txtLog.TextLength + text.Length + 2 - this.maxLength));
                this.txtLog.SelectedText = string.Empty;
            }

            // Placing an empty selection at the end makes SelectionColor apply only to the text
            // appended next.
            this.txtLog.SelectionStart = this.txtLog.TextLength;
            this.txtLog.SelectionLength = 0;
            this.txtLog.SelectionColor = color;
            this.txtLog.AppendText(text + Environment.NewLine);
            this.txtLog.ScrollToCaret();
        }

        #endregion
    }
}
