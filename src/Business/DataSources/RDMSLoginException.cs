/*
 * Exception type with a parameterless constructor and one that forwards a message to Exception.
 */
namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    using System;

    public class RDMSLoginException : Exception
    {
        public RDMSLoginException()
        {
        }
        public RDMSLoginException(string message)
            : base(message)
        {
        }

    }
}
