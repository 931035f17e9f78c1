// Stand-in for the MozNet (XULRunner) browser control: engine start-up, user agent, preferences and
// global settings. There is no engine to load; preferences are kept in memory.
using System;
using System.Collections.Generic;

namespace Se7enSoft.MozNet
{
    public static class Xpcom
    {
        public static event EventHandler XPComInitCompleted;

        public static bool UseUnifiedRuntime { get; set; }

        /// <summary>
        /// In this stub xulRunnerPath is ignored and no engine is loaded. XPComInitCompleted is
        /// raised at once, before Initialize returns.
        /// </summary>
        public static void Initialize(string xulRunnerPath)
        {
            var handler = XPComInitCompleted;
            if (handler != null)
            {
                handler(null, EventArgs.Empty);
            }
        }
    }

    public static class MozUAManager
    {
        public static void SetDefaultAgent()
        {
        }
    }

    public static class GlobalSettings
    {
        public static bool EnableImageSwappingInContextMenu { get; set; }
    }

    public class MozUserPreferences
    {
        private static readonly MozUserPreferences user = new MozUserPreferences();
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static MozUserPreferences User
        {
            get { return user; }
        }

        public object this[string name]
        {
            get
            {
                object value;
                return this.values.TryGetValue(name, out value) ? value : null;
            }
            set { this.values[name] = value; }
        }
    }
}

namespace Se7enSoft.MozNet.NSExceptions
{
    public class NotRegisteredException : Exception
    {
        public NotRegisteredException(string message)
            : base(message)
        {
        }
    }
}
