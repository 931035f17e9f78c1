using System.Diagnostics;
using System.Text;

namespace Daldevel.Utils.Helpers
{
    /// <summary>
    /// Starts a process and waits up to WaitForExit milliseconds for it. With RedirectOutput,
    /// what the process writes to its output and error streams is collected in Message.
    /// </summary>
    public class StartProcessHelper
    {
        #region Fields

        private readonly ProcessStartInfo startInfo;
        private readonly StringBuilder output = new StringBuilder();

        #endregion

        #region Constructors

        public StartProcessHelper(ProcessStartInfo startInfo)
        {
            this.startInfo = startInfo;
        }

        #endregion

        #region Properties

        public string Message
        {
            get
            {
                lock (this.output)
                {
                    return this.output.ToString().Trim();
                }
            }
        }

        public Process Process { get; private set; }

        public bool RedirectOutput { get; set; }

        /// <summary>
        /// Milliseconds to wait for the process to end; 0 does not wait.
        /// </summary>
        public int WaitForExit { get; set; }

        #endregion

        #region Methods

        public void Start()
        {
            if (this.RedirectOutput)
            {
                this.startInfo.UseShellExecute = false;
                this.startInfo.RedirectStandardOutput = true;
                this.startInfo.RedirectStandardError = true;
            }

            this.Process = new Process { StartInfo = this.startInfo };
            if (this.RedirectOutput)
            {
                this.Process.OutputDataReceived += this.OnDataReceived;
                this.Process.ErrorDataReceived += this.OnDataReceived;
            }

            this.Process.Start();

            if (this.RedirectOutput)
            {
                this.Process.BeginOutputReadLine();
                this.Process.BeginErrorReadLine();
            }

            if (this.WaitForExit > 0 && this.Process.WaitForExit(this.WaitForExit) && this.RedirectOutput)
            {
                // Lets the asynchronous readers deliver the last lines.
                this.Process.WaitForExit();
            }
        }

        private void OnDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (e.Data == null)
            {
                return;
            }

            lock (this.output)
            {
                this.output.AppendLine(e.Data);
            }
        }

        #endregion
    }
}
