/*
 * Runs a console process in a tab on behalf of an add-on, through the base console view. The
 * add-on calls Setup with a command line, and CreateStartInfo later expands its variables and
 * splits it into program and arguments. If Setup was never called, or was given an empty string,
 * the base view's start info is used instead. Close forwards to NotifyClose.
 */
using System.Diagnostics;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Managers;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// A console process started for an add-on, shown in a tab. The add-on passes the command
    /// line to Setup; without one, the entry's command line is run.
    /// </summary>
    public class FreEmbeddedProcess : FreEmbeddedCmd, IEmbeddedSessionUserControl
    {
        #region Fields

        private string commandLine;

        #endregion

        #region Constructors

        public FreEmbeddedProcess(EmbededConnectionResult connectionResult, EmbeddedFrameProcessParameter embeddedFrameProcessParameter)
            : base(connectionResult)
        {
        }

        #endregion

        #region Methods

        public void Close()
        {
            this.NotifyClose();
        }

        public bool Setup(string parameters)
        {
            // Any value is accepted, including null, and the result is always true; the value is
            // read only when the process starts.
            this.commandLine = parameters;
            return true;
        }

        protected override ProcessStartInfo CreateStartInfo()
        {
            if (string.IsNullOrEmpty(this.commandLine))
            {
                return base.CreateStartInfo();
            }

            string program;
            string arguments;
            // After expansion, surrounding spaces are trimmed before the line is split into the
            // program and its arguments.
            CommandLineConnector.SplitCommandLine(VariableManager.ExpandVariables(this.commandLine).Trim(), out program, out arguments);
            return new ProcessStartInfo(program, arguments);
        }

        #endregion
    }
}
