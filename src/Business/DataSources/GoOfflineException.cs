/*
 * Data-free exception type with no message and only a parameterless constructor.
 */
namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    using System;

    public class GoOfflineException : Exception
    {
        public GoOfflineException()
        {
        }
    }
}
