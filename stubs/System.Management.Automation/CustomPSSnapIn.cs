// Stand-in for PowerShell's System.Management.Automation: a snap-in that lists its cmdlets and
// format files for the host that loads it.
using System.Collections.ObjectModel;
using System.Management.Automation.Runspaces;

namespace System.Management.Automation
{
    public abstract class CustomPSSnapIn
    {
        public abstract string Name { get; }

        public abstract string Vendor { get; }

        public abstract string Description { get; }

        public virtual Collection<CmdletConfigurationEntry> Cmdlets
        {
            get { return new Collection<CmdletConfigurationEntry>(); }
        }

        public virtual Collection<FormatConfigurationEntry> Formats
        {
            get { return new Collection<FormatConfigurationEntry>(); }
        }
    }
}
