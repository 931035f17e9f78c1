// Stand-in for the Intel AMT High Level API (Intel.Manageability). AMT is firmware on a remote
// machine's board and no AMT client ships with this build: creating an instance fails with a
// ManageabilityException, which the program's callers already handle.
using System;
using System.Net;
using Intel.Manageability.BootControl;
using Intel.Manageability.Power;

namespace Intel.Manageability
{
    public interface IAMTInstance
    {
        IBootControl BootControl { get; }
        IPower Power { get; }
    }

    public class ConnectionInfo
    {
        public ConnectionInfo(string host, string userName, string password, bool secure, string certificate, AuthMethod authentication, IWebProxy proxy, SocksProxy socksProxy)
        {
            this.Host = host;
        }

        public enum AuthMethod
        {
            AMT_DIGEST
        }

        public string Host { get; private set; }

        public class SocksProxy
        {
        }
    }

    public static class AMTInstanceFactory
    {
        public static IAMTInstance Create(ConnectionInfo connectionInfo)
        {
            if (connectionInfo == null)
            {
                throw new ArgumentNullException("connectionInfo");
            }

            throw new Exceptions.ManageabilityException("No Intel AMT client is available to reach " + connectionInfo.Host + ".");
        }
    }
}

namespace Intel.Manageability.Exceptions
{
    public class ManageabilityException : Exception
    {
        public ManageabilityException(string message)
            : base(message)
        {
        }
    }
}

namespace Intel.Manageability.BootControl
{
    [Flags]
    public enum BootOptionsFlags
    {
        NO_BOOT_OPTIONS = 0
    }

    public enum FirmwareVerbosityEnum
    {
        SYSTEM_DEFINED,
        INVALID_VERBOSITY
    }

    public class BootSource
    {
    }

    public class BootCapabilities
    {
    }

    public interface IBootControl
    {
        BootCapabilities BootCapabilities { get; }
        void ClearBootOptions();
        void GetCurrentSettings(out BootSource bootSource, out BootOptionsFlags bootOptions, out FirmwareVerbosityEnum firmwareVerbosity);

        /// <summary>
        /// Sets the boot target of the next reset: the remote control special command with its
        /// parameter and the OEM parameters.
        /// </summary>
        void SetBootOptions(int specialCommand, int specialCommandParameter, int oemParameters);
    }
}

namespace Intel.Manageability.Power
{
    public enum PowerState
    {
        Unknown,
        On,
        Off
    }

    public enum PowerTransition
    {
        PowerUp,
        PowerDown,
        PowerCycle,
        Reset
    }

    public interface IPower
    {
        PowerState CurrentPowerState { get; }
        void AllowedTransitions(PowerState state, out PowerTransition[] transitions);
        void PowerCycle();
        void PowerDown();
        void Powerup();
        void Reset();
    }
}
