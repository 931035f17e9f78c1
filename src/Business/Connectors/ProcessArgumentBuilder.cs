/*
 * Collects arguments in order and joins them with single spaces in ToString. Empty names and
 * values are skipped, switches get the prefix when they lack one, and paths holding a space are
 * quoted. More can be added after ToString, and each call joins everything added so far.
 */
using System.Collections.Generic;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    /// <summary>
    /// Builds the command line of an external program: switches, values, and paths quoted when
    /// they hold a space, joined by single spaces.
    /// </summary>
    public class ProcessArgumentBuilder
    {
        #region Fields

        private readonly List<string> arguments = new List<string>();
        private readonly string switchPrefix;

        #endregion

        #region Constructors

        /// <summary>
        /// The default switch prefix is "/".
        /// </summary>
        public ProcessArgumentBuilder()
            : this("/")
        {
        }

        /// <summary>
        /// A switch given without the prefix gets it added ("v" becomes "-v" with prefix "-").
        /// </summary>
        public ProcessArgumentBuilder(string switchPrefix)
        {
            // A null prefix becomes empty. Every name then starts with it, so names are added
            // exactly as given.
            this.switchPrefix = switchPrefix ?? string.Empty;
        }

        #endregion

        #region Methods

        public void AddPathValue(string path)
        {
            this.AddValue(QuotePath(path));
        }

        public void AddSwitch(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return;
            }

            // Names already beginning with - or / are kept whatever the prefix, so "/v" stays "/v"
            // with prefix "-".
            this.arguments.Add(name.StartsWith(this.switchPrefix) || name.StartsWith("-") || name.StartsWith("/") ? name : this.switchPrefix + name);
        }

        public void AddSwitchAndPathValue(string name, string path)
        {
            this.AddSwitch(name);
            this.AddPathValue(path);
        }

        public void AddSwitchAndValue(string name, string value)
        {
            this.AddSwitch(name);
            this.AddValue(value);
        }

        public void AddValue(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                this.arguments.Add(value);
            }
        }

        public override string ToString()
        {
            return string.Join(" ", this.arguments.ToArray());
        }

        private static string QuotePath(string path)
        {
            // A path already starting with a quote, or holding no space, is left as it is: C:\My
            // Files becomes "C:\My Files", while C:\a stays C:\a.
            if (string.IsNullOrEmpty(path) || path.StartsWith("\"") || path.IndexOf(' ') < 0)
            {
                return path;
            }

            return "\"" + path + "\"";
        }

        #endregion
    }
}
