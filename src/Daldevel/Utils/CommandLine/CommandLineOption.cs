using System;
using System.Linq;

namespace Daldevel.Utils.CommandLine
{
    /// <summary>
    /// A switch of the command line, known by one or more names. A name may end with ':' to show
    /// that a value follows; the colon is not part of the name.
    /// </summary>
    public abstract class CommandLineOption
    {
        protected CommandLineOption(params string[] switches)
        {
            this.Switches = switches.Select(s => s.TrimEnd(':')).ToArray();
        }

        public bool Found { get; protected set; }

        internal string[] Switches { get; private set; }

        internal bool HasSwitch(string name)
        {
            return this.Switches.Any(s => string.Equals(s, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Takes the switch; returns whether it used the next argument as its value.
        /// </summary>
        internal abstract bool Accept(string inlineValue, string nextArgument);

        internal virtual void Reset()
        {
            this.Found = false;
        }
    }
}
