using System;
using System.Diagnostics;

namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// The process an add-on started for an entry, with the ID the program logs it under.
    /// </summary>
    public class ExternalConnectionAddOnResult
    {
        public ExternalConnectionAddOnResult(Process process)
        {
            this.Process = process;
            this.ResultID = Guid.NewGuid();
        }

        public Process Process { get; private set; }

        public Guid ResultID { get; private set; }
    }
}
