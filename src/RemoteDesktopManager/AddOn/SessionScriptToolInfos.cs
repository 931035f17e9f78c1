using System;
using System.Collections.Generic;

namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// The published list of session tool scripts, as its XML file holds it.
    /// </summary>
    [Serializable]
    public class SessionScriptToolInfos
    {
        public SessionScriptToolInfos()
        {
            this.List = new List<SessionScriptToolInfo>();
        }

        public List<SessionScriptToolInfo> List { get; set; }
    }
}
