namespace Daldevel.Utils.CommandLine
{
    /// <summary>
    /// A switch that is on when present.
    /// </summary>
    public class BoolCommandLineOption : CommandLineOption
    {
        public BoolCommandLineOption(params string[] switches) : base(switches)
        {
        }

        internal override bool Accept(string inlineValue, string nextArgument)
        {
            this.Found = true;
            return false;
        }
    }
}
