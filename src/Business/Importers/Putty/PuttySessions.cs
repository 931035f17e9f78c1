/*
 * Holds a collection of sessions in a list that starts empty rather than null.
 */
using System.Collections.Generic;

namespace Daldevel.RemoteDesktopManager.Business.Importers.Putty
{
    public class PuttySessions
    {
        public PuttySessions()
        {
            this.Sessions = new List<PuttySession>();
        }

        public List<PuttySession> Sessions { get; set; }
    }
}
