/*
 * Starts an external process from a given ProcessStartInfo and waits up to WaitForExit
 * milliseconds for it. With RedirectOutput set, it reads standard output asynchronously in 64-byte
 * chunks and decodes each chunk with the configured command-line code page. Each chunk is appended
 * to Message and raised through OnConsoleOutput. OnRunCompleted is raised once the wait ends.
 */
using Daldevel.RemoteDesktopManager.Managers;
using System;
using System.Diagnostics;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class StartProcessHelper
    {
        private const int BUFFER_SIZE = 64;

        public delegate void ConsoleOutputEvent(string str);

        public event ConsoleOutputEvent OnConsoleOutput;

        public event EventHandler OnRunCompleted;

        private readonly byte[] bufferRead = new byte[BUFFER_SIZE];

        private readonly System.Text.Decoder streamDecode = System.Text.Encoding.UTF8.GetDecoder();

        private static System.Text.Encoding Encoding
        {
            get
            {
                try
                {
                    // Any failure to resolve the configured code page, including an invalid
                    // number, falls back to code page 1252.
                    return System.Text.Encoding.GetEncoding(OptionManager.Options.CommandLineCodePage);
                }
                catch{}
                return System.Text.Encoding.GetEncoding(1252);
            }
        }

        public StartProcessHelper(ProcessStartInfo processStartInfo)
        {
            ProcessStartInfo = processStartInfo;
        }


        #region Properties

        private ProcessStartInfo ProcessStartInfo { get; set; }

        public string Message { get; private set; }

        public Process Process { get; private set; }

        public bool RedirectOutput { get; set; }

        public int WaitForExit { get; set; }

        #endregion

        #region Methods

        public Process Start()
        {
            if (!RedirectOutput)
            {
                Process = Process.Start(ProcessStartInfo);
                // Without redirection neither event is raised and Message stays null; a
                // WaitForExit of 0, the default, returns at once.
                Process.WaitForExit(WaitForExit);
                return Process;
            }

            if (ProcessStartInfo == null)
            {
                return null;
            }

            try
            {
                // Output redirection requires UseShellExecute false, so these settings are written
                // onto the caller's start info object.
                ProcessStartInfo.RedirectStandardOutput = true;
                ProcessStartInfo.CreateNoWindow = true;
                ProcessStartInfo.UseShellExecute = false;
                Process = new Process();
                Process.EnableRaisingEvents = true;
                Process.StartInfo = ProcessStartInfo;
                Process.Start();

                // Starts the read loop. Each chunk is handled in ReadCallBack, which can run on
                // another thread, so OnConsoleOutput may fire off the caller's thread and
                // OnRunCompleted may come before all output has been read.
                Process.StandardOutput.BaseStream.BeginRead(bufferRead, 0, BUFFER_SIZE, ReadCallBack, null);
                Process.WaitForExit(WaitForExit);
                DoRunCompleted();
                return Process;
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
                DoConsoleOutput("Error, unable to execute:" + ex);
                return null;
            }
        }

        #endregion

        #region Events

        private void DoConsoleOutput(string output)
        {
            if (OnConsoleOutput != null)
            {
                OnConsoleOutput(output);
            }
        }

        private void DoRunCompleted()
        {
            if (OnRunCompleted != null)
            {
                OnRunCompleted(this, new EventArgs());
            }
        }

        private void ReadCallBack(IAsyncResult asyncResult)
        {
            int read = Process.StandardOutput.BaseStream.EndRead(asyncResult);
            if (read > 0)
            {
                char[] chars = new char[BUFFER_SIZE];
                streamDecode.GetChars(bufferRead, 0, bufferRead.Length, chars, 0);
                // Only the first read bytes are decoded, so leftover bytes from an earlier, longer
                // chunk are ignored.
                string str = Encoding.GetString(bufferRead, 0, read);
                Message += str;
                DoConsoleOutput(str);
                // Each non-empty read queues the next one; a read of 0 bytes marks the end of the
                // stream, which is closed, ending the loop.
                Process.StandardOutput.BaseStream.BeginRead(bufferRead, 0, BUFFER_SIZE, ReadCallBack, null);
            }
            else
            {
                Process.StandardOutput.BaseStream.Close();
            }
        }
        #endregion
    }
}
