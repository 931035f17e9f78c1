/*
 * Parses an array of arguments against the registered CommandLineOption objects. Process first
 * resets every registered option, then walks the arguments. Each argument must be a switch. Its
 * name is split from an inline value at the first ':' or '=', matched case-insensitively against
 * the options, and passed to the option's Accept along with the following argument when that
 * argument is not a switch. When Accept reports that it used the following argument, the loop
 * skips it. Options must be registered before Process; Reset removes the registrations, not the
 * parsed results.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Daldevel.Utils.CommandLine
{
    /// <summary>
    /// Parses arguments against the registered switches. A switch starts with '/' or '-'; an
    /// unknown switch or a stray value makes Process fail and write DefaultMessage.
    /// </summary>
    public class CommandLineManager
    {
        #region Fields

        /// <summary>
        /// Kept in registration order, so when two options share a name the lookup returns the one
        /// registered first.
        /// </summary>
        private readonly List<CommandLineOption> options = new List<CommandLineOption>();

        #endregion

        #region Properties

        public string DefaultMessage { get; set; }

        #endregion

        #region Methods

        public CommandLineOption GetCommandLineOptionBySwitch(string switchName)
        {
            // Trailing colons are dropped to match the option constructor, so "out:" finds an
            // option registered as "out:" or "out".
            string name = switchName.TrimEnd(':');
            return this.options.FirstOrDefault(o => o.HasSwitch(name));
        }

        public bool Process(string[] args)
        {
            foreach (CommandLineOption option in this.options)
            {
                // Clears Found and any values left from an earlier call, so Process can run more
                // than once on the same options.
                option.Reset();
            }

            for (int i = 0; i < args.Length; i++)
            {
                string arg = args[i];
                if (!IsSwitch(arg))
                {
                    // A value that no preceding switch claimed ends here; for example "a.txt" as
                    // the first argument fails.
                    return this.Fail();
                }

                string body = arg.Substring(1);
                string inlineValue = null;
                // Only the first separator splits, so "/d:k=v" gives the name "d" and the value
                // "k=v".
                int separator = body.IndexOfAny(new[] { ':', '=' });
                if (separator >= 0)
                {
                    inlineValue = body.Substring(separator + 1);
                    body = body.Substring(0, separator);
                }

                CommandLineOption option = this.GetCommandLineOptionBySwitch(body);
                if (option == null)
                {
                    return this.Fail();
                }

                // Example: for "/out x.txt", a value option takes "x.txt" and the loop skips it; a
                // bool option returns false, so "x.txt" fails the switch check on the next pass.
                string next = i + 1 < args.Length && !IsSwitch(args[i + 1]) ? args[i + 1] : null;
                if (option.Accept(inlineValue, next))
                {
                    i++;
                }
            }

            return true;
        }

        public void RegisterCommandLineSwitch(CommandLineOption option)
        {
            this.options.Add(option);
        }

        /// <summary>
        /// Forgets the registered switches.
        /// </summary>
        public void Reset()
        {
            this.options.Clear();
        }

        private static bool IsSwitch(string arg)
        {
            // A lone "/" or "-" is not a switch, while "-5" is, so a negative number can only be
            // given inline, as in "/n:-5".
            return !string.IsNullOrEmpty(arg) && arg.Length > 1 && (arg[0] == '/' || arg[0] == '-');
        }

        private bool Fail()
        {
            // The message is printed only when it is set; the result is false either way.
            if (!string.IsNullOrEmpty(this.DefaultMessage))
            {
                Console.WriteLine(this.DefaultMessage);
            }

            return false;
        }

        #endregion
    }
}
