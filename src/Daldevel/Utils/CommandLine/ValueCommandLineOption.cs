using System.Collections.Generic;

namespace Daldevel.Utils.CommandLine
{
    /// <summary>
    /// A switch with a value, written "/name:value", "/name=value" or "/name value"; a repeated
    /// switch adds a value each time.
    /// </summary>
    public class ValueCommandLineOption : CommandLineOption
    {
        private readonly List<string> values = new List<string>();

        public ValueCommandLineOption(params string[] switches) : base(switches)
        {
        }

        public string[] Values
        {
            get { return this.values.ToArray(); }
        }

        internal override bool Accept(string inlineValue, string nextArgument)
        {
            this.Found = true;
            if (inlineValue != null)
            {
                this.values.Add(inlineValue);
                return false;
            }

            if (nextArgument != null)
            {
                this.values.Add(nextArgument);
                return true;
            }

            return false;
        }

        internal override void Reset()
        {
            base.Reset();
            this.values.Clear();
        }
    }
}
