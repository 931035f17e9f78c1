// Stand-in for the Rebex libraries (paid, not used): a remote shell over an SSH.NET shell stream.
using System;
using Renci.SshNet;

namespace Rebex.TerminalEmulation
{
    public enum ShellMode
    {
        Prompt,
        WellKnownShell
    }

    public class Shell : IDisposable
    {
        private readonly ShellStream stream;

        internal Shell(ShellStream stream, ShellMode mode)
        {
            this.stream = stream;
        }

        /// <summary>
        /// Milliseconds to wait for output.
        /// </summary>
        public int Timeout { get; set; } = 60000;

        internal ShellStream Stream
        {
            get { return this.stream; }
        }

        public void Dispose()
        {
            this.stream.Dispose();
        }
    }
}
