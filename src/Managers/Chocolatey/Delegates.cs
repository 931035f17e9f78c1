/*
 * Declares the callback signatures used around Chocolatey operations: failure, finishing with
 * packages or log lines, per-line output, a version result, a start message and package
 * completion.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers.Chocolatey;
using Path = System.IO.Path;

namespace Daldevel.RemoteDesktopManager.Managers.Chocolatey
{
	class Delegates
	{
		public delegate void FailedDelegate(Exception exc);
		public delegate void FinishedDelegate(IList<ChocolateyPackage> packages);
		public delegate void FinishedLogsDelegate(IList<String> logs);
		public delegate void LineDelegate(String line);
        public delegate void VersionResult(PackageVersion version);
        public delegate void StartedDelegate(string message);
        public delegate void FinishedPackageDelegate();
	}
}
