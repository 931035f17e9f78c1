using System;
using System.Diagnostics;
using System.IO;
using Daldevel.RemoteDesktopManager.Managers;

namespace WaitProgress
{
    /// <summary>
    /// Drives the separate wait progress program: starts it, then sends it one command a line on
    /// its standard input (SHOW, SHOWDELAY, PROGRESS, LAST, HIDE, with '|' between the fields).
    /// </summary>
    public class WaitProgressCommunicator
    {
        #region Fields

        private readonly object syncRoot = new object();
        private Process process;

        #endregion

        #region Properties

        public string ExecutableName { get; set; }

        public bool IsVisible { get; private set; }

        #endregion

        #region Methods

        public void Hide()
        {
            this.Send("HIDE");
            this.IsVisible = false;
        }

        public void Show(string text)
        {
            this.Send("SHOW|" + Escape(text));
            this.IsVisible = true;
        }

        /// <summary>
        /// Shows the text after the delay (milliseconds) unless hidden before.
        /// </summary>
        public void Show(string text, int delay)
        {
            this.Send(string.Format("SHOWDELAY|{0}|{1}", delay, Escape(text)));
            this.IsVisible = true;
        }

        public void Show(int value, int maxValue, string text)
        {
            this.Send(string.Format("PROGRESS|{0}|{1}|{2}", value, maxValue, Escape(text)));
            this.IsVisible = true;
        }

        public void ShowLastMessage()
        {
            this.Send("LAST");
            this.IsVisible = true;
        }

        /// <summary>
        /// Starts the wait progress program, with this process's ID so that it ends with it.
        /// </summary>
        public void Start()
        {
            lock (this.syncRoot)
            {
                if (this.process != null && !this.process.HasExited)
                {
                    return;
                }
                var startInfo = new ProcessStartInfo(this.ExecutableName, SystemManager.Process.Id.ToString())
                {
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    CreateNoWindow = true
                };
                this.process = Process.Start(startInfo);
            }
        }

        private static string Escape(string text)
        {
            return (text ?? string.Empty).Replace("\r", " ").Replace("\n", " ").Replace("|", "/");
        }

        private void Send(string command)
        {
            lock (this.syncRoot)
            {
                if (this.process == null || this.process.HasExited)
                {
                    return;
                }
                try
                {
                    this.process.StandardInput.WriteLine(command);
                    this.process.StandardInput.Flush();
                }
                catch (IOException e)
                {
                    LogManager.LogSilentError(e, true);
                }
            }
        }

        #endregion
    }
}
