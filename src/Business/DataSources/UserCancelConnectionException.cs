using System;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// The user cancelled the opening of a data source (a sign-in or password prompt).
    /// </summary>
    public class UserCancelConnectionException : Exception
    {
        public UserCancelConnectionException()
            : base("The connection to the data source was cancelled.")
        {
        }
    }
}
