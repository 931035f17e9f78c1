using System.ComponentModel;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Settings for the terminal console dashboard. The host starts empty rather than null.
    /// </summary>
    public class TerminalConsoleConnection : BaseConnection
    {
        public TerminalConsoleConnection()
        {
            Host = string.Empty;
        }

        [DefaultValue(false)]
        public bool AutoRefresh { get; set; }

        [DefaultValue("")]
        public string Host { get; set; }

        /// <summary>
        /// Create a copy of the instance with all its value.
        /// </summary>
        /// <returns></returns>
        public TerminalConsoleConnection Clone()
        {
            // A shallow copy. The members are a string and a bool, so nothing shared can change.
            var copy = MemberwiseClone() as TerminalConsoleConnection;
            return copy;
        }
    }
}
