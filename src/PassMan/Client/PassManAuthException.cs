/*
 * Signals failed authentication: a token request that fails, or a password change the server
 * forbids.
 */
using System;

namespace PassMan.Client
{
    public class PassManAuthException : Exception
    {
        public PassManAuthException(string message)
            : base(message)
        { }
    }
}
