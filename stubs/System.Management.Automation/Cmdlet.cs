// Stand-in for PowerShell's System.Management.Automation: the base class of a cmdlet. Its output
// goes to its CommandRuntime; Invoke runs it the way a host does (begin, process, end).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace System.Management.Automation
{
    public abstract class Cmdlet
    {
        public DefaultCommandRuntime CommandRuntime { get; set; }

        /// <summary>
        /// Set once the cmdlet asked to stop; the host then skips the remaining steps.
        /// </summary>
        public bool Stopping { get; private set; }

        public IEnumerable Invoke()
        {
            if (this.CommandRuntime == null)
                this.CommandRuntime = new DefaultCommandRuntime();

            this.BeginProcessing();
            if (!this.Stopping)
                this.ProcessRecord();

            if (!this.Stopping)
                this.EndProcessing();

            return this.CommandRuntime.Output;
        }

        public IEnumerable<T> Invoke<T>()
        {
            return this.Invoke().Cast<T>();
        }

        public bool ShouldContinue(string query, string caption, ref bool yesToAll, ref bool noToAll)
        {
            return this.Runtime.ShouldContinue(query, caption, ref yesToAll, ref noToAll);
        }

        public void WriteObject(object sendToPipeline)
        {
            this.Runtime.WriteObject(sendToPipeline);
        }

        public void WriteObject(object sendToPipeline, bool enumerateCollection)
        {
            this.Runtime.WriteObject(sendToPipeline, enumerateCollection);
        }

        public void WriteVerbose(string text)
        {
            this.Runtime.WriteVerbose(text);
        }

        public void WriteWarning(string text)
        {
            this.Runtime.WriteWarning(text);
        }

        protected virtual void BeginProcessing()
        {
        }

        protected virtual void ProcessRecord()
        {
        }

        protected virtual void EndProcessing()
        {
        }

        protected virtual void StopProcessing()
        {
            this.Stopping = true;
        }

        private DefaultCommandRuntime Runtime
        {
            get { return this.CommandRuntime ?? (this.CommandRuntime = new DefaultCommandRuntime()); }
        }
    }
}
