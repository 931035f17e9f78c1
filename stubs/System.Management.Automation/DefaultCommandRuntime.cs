// Stand-in for PowerShell's System.Management.Automation: the runtime a cmdlet writes to when it is
// run outside a PowerShell session. It keeps what the cmdlet writes; with no user to ask,
// confirmations are answered yes, as PowerShell's own default runtime does.
using System.Collections;
using System.Collections.Generic;

namespace System.Management.Automation
{
    public class DefaultCommandRuntime
    {
        public DefaultCommandRuntime()
        {
            this.Output = new List<object>();
            this.Warnings = new List<string>();
            this.Verbose = new List<string>();
        }

        public List<object> Output { get; private set; }

        public List<string> Warnings { get; private set; }

        public List<string> Verbose { get; private set; }

        public virtual bool ShouldContinue(string query, string caption, ref bool yesToAll, ref bool noToAll)
        {
            return true;
        }

        public virtual void WriteObject(object sendToPipeline)
        {
            this.Output.Add(sendToPipeline);
        }

        public virtual void WriteObject(object sendToPipeline, bool enumerateCollection)
        {
            var collection = sendToPipeline as IEnumerable;
            if (!enumerateCollection || collection == null || sendToPipeline is string)
            {
                this.WriteObject(sendToPipeline);
                return;
            }

            foreach (object item in collection)
                this.WriteObject(item);
        }

        public virtual void WriteVerbose(string text)
        {
            this.Verbose.Add(text);
        }

        public virtual void WriteWarning(string text)
        {
            this.Warnings.Add(text);
        }
    }
}
