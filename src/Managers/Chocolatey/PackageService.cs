/*
 * Each request starts its own BackgroundWorker, which runs choco with standard output and error
 * redirected, raises LineChanged for every line either stream writes, and raises RunFinshed once
 * the worker completes. Only UpdatePackage raises RunStarted, before the run begins. Nothing makes
 * runs wait for one another, so several calls may run choco at the same time.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace Daldevel.RemoteDesktopManager.Managers.Chocolatey
{
    /// <summary>
    /// Runs choco to install, update or uninstall a package in the background, passing on each
    /// line it writes and telling when it is done.
    /// </summary>
    internal class PackageService
    {
        #region Events

        /// <summary>
        /// Raised from the process's output handlers on pool threads, so subscribers that touch
        /// controls have to marshal to the UI thread.
        /// </summary>
        public event Delegates.LineDelegate LineChanged;

        /// <summary>
        /// Raised from RunWorkerCompleted, after the process has exited or DoWork has failed.
        /// </summary>
        public event Delegates.FinishedPackageDelegate RunFinshed;

        public event Delegates.StartedDelegate RunStarted;

        #endregion

        #region Methods

        public void InstallPackage(string name)
        {
            // "-y" answers choco's prompts, so the hidden process never waits for input.
            this.Run("install " + name + " -y");
        }

        public void UninstallPackage(string name)
        {
            this.Run("uninstall " + name + " -y");
        }

        public void UpdatePackage(string name)
        {
            var started = this.RunStarted;
            if (started != null)
            {
                // The announced command leaves out the "-y" that the run adds.
                started("choco upgrade " + name);
            }
            this.Run("upgrade " + name + " -y");
        }

        private void OnLine(string line)
        {
            var handler = this.LineChanged;
            if (handler != null && line != null)
            {
                handler(line);
            }
        }

        private void Run(string arguments)
        {
            var worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                // choco is started by name, so it has to be found on the PATH.
                var startInfo = new ProcessStartInfo("choco", arguments)
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    CreateNoWindow = true,
                    Verb = "runas"
                };
                using (var process = new Process { StartInfo = startInfo })
                {
                    // A null Data marks the end of a stream, and OnLine drops it.
                    process.OutputDataReceived += (s, a) => this.OnLine(a.Data);
                    process.ErrorDataReceived += (s, a) => this.OnLine(a.Data);
                    process.Start();
                    process.BeginOutputReadLine();
                    process.BeginErrorReadLine();
                    // Waiting with no timeout also lets the redirected streams drain, so every
                    // line is raised before the worker completes.
                    process.WaitForExit();
                }
            };
            worker.RunWorkerCompleted += (sender, e) =>
            {
                if (e.Error != null)
                {
                    // An exception in DoWork, such as choco not being found, arrives here as
                    // e.Error; its message is sent as a line, and RunFinshed still follows.
                    this.OnLine(e.Error.Message);
                }
                var finished = this.RunFinshed;
                if (finished != null)
                {
                    finished();
                }
            };
            worker.RunWorkerAsync();
        }

        #endregion
    }
}
