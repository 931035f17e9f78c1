/*
 * Wraps an Intel AMT instance from the Intel.Manageability library in static helpers for
 * connecting, reading and clearing boot settings, checking and running power transitions, and
 * opening a KVM session. Connect produces the IAMTInstance that every other helper takes as its
 * first argument. Most helpers return a fallback value (false, null, NO_BOOT_OPTIONS or
 * INVALID_VERBOSITY) when the instance is null and write a ManageabilityException to the console
 * instead of rethrowing it. PerformRemoteBoot chains SetBootOptions and PerformPowerOperation,
 * which in turn asks IsCommandAllowed before sending the power command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Intel.Manageability;
using System.Net;
using Intel.Manageability.BootControl;
using Intel.Manageability.Power;
using Intel.Manageability.Exceptions;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Properties;
using System.IO;
using System.IO.Pipes;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class IntelAMTManager
    {
        /// <summary>
        /// Port given to the connection built by OpenKVM.
        /// </summary>
        public const int DefaultKvmPort = 5900;

        /// <summary>
        /// Returns true only when the library call returns without a ManageabilityException; a null
        /// instance or a caught exception both give false.
        /// </summary>
        public static bool ClearBootOptions(IAMTInstance amt)
        {
            if (amt == null)
            {
                return false;
            }

            try
            {
                amt.BootControl.ClearBootOptions();
                return true;
            }

            catch (ManageabilityException ex)
            {
                Console.WriteLine(ex);
            }

            return false;
        }

        /// <summary>
        /// Builds digest-authenticated connection info with no web or SOCKS proxy and lets the
        /// factory create the instance. Returns null when the factory throws a
        /// ManageabilityException, so callers must test for null before using the result.
        /// </summary>
        public static IAMTInstance Connect(string host, string username, string password)
        {
            try
            {
                ConnectionInfo connectionInfo = new ConnectionInfo(host, username, password, false, string.Empty, ConnectionInfo.AuthMethod.AMT_DIGEST, (IWebProxy) null, (ConnectionInfo.SocksProxy) null);
                IAMTInstance amt = AMTInstanceFactory.Create(connectionInfo);
                return amt;
            }
            catch (ManageabilityException ex)
            {
                Console.WriteLine(ex);
            }

            return null;
        }

        /// <summary>
        /// Reads the full current settings through GetCurrentSetting and keeps only the flags, so
        /// each call is a fresh query.
        /// </summary>
        public static BootOptionsFlags GetBootOptions(IAMTInstance amt)
        {
            if (amt == null)
            {
                return BootOptionsFlags.NO_BOOT_OPTIONS;
            }

            try
            {
                BootSource bootSource;
                BootOptionsFlags bootOptionsFlag;
                FirmwareVerbosityEnum firmwareVerbosity;
                GetCurrentSetting(amt, out bootSource, out bootOptionsFlag, out firmwareVerbosity);

                return bootOptionsFlag;
            }
            catch (ManageabilityException ex)
            {
                Console.WriteLine(ex);
            }

            return BootOptionsFlags.NO_BOOT_OPTIONS;
        }
        /// <summary>
        /// Same path as GetBootOptions, keeping only the boot source; null when the instance is
        /// null.
        /// </summary>
        public static BootSource GetBootSource(IAMTInstance amt)
        {
            if (amt == null)
            {
                return null;
            }

            try
            {
                BootSource bootSource;
                BootOptionsFlags bootOptionsFlag;
                FirmwareVerbosityEnum firmwareVerbosity;
                GetCurrentSetting(amt, out bootSource, out bootOptionsFlag, out firmwareVerbosity);

                return bootSource;
            }
            catch (ManageabilityException ex)
            {
                Console.WriteLine(ex);
            }

            return null;
        }

        /// <summary>
        /// Reads BootCapabilities straight from the instance; a ManageabilityException raised by
        /// the property read yields null.
        /// </summary>
        public static BootCapabilities GetCapabilities(IAMTInstance amt)
        {
            if (amt == null)
            {
                return null;
            }

            try
            {
                BootCapabilities capabilities = amt.BootControl.BootCapabilities;

                return capabilities;
            }
            catch (ManageabilityException ex)
            {
                Console.WriteLine(ex);
            }

            return null;
        }

        /// <summary>
        /// The out values are set to defaults before the null check so they are always assigned,
        /// even when the instance is null or the library call throws. This method catches
        /// ManageabilityException itself, so the try blocks in the three getters above never see an
        /// exception from this call.
        /// </summary>
        public static void GetCurrentSetting(IAMTInstance amt, out BootSource bootSource, out BootOptionsFlags bootOptionsFlags, out FirmwareVerbosityEnum firmwareVerbosityEnum)
        {
            bootSource = null;
            bootOptionsFlags = BootOptionsFlags.NO_BOOT_OPTIONS;
            firmwareVerbosityEnum = FirmwareVerbosityEnum.SYSTEM_DEFINED;

            if (amt == null)
            {
                return;
            }

            try
            {
                amt.BootControl.GetCurrentSettings(out bootSource, out bootOptionsFlags, out firmwareVerbosityEnum);
            }
            catch (ManageabilityException ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Falls back to INVALID_VERBOSITY rather than SYSTEM_DEFINED, so a caller can tell "not
        /// read" apart from the default that GetCurrentSetting assigns.
        /// </summary>
        public static FirmwareVerbosityEnum GetFirmwareVerbosity(IAMTInstance amt)
        {
            if (amt == null)
            {
                return FirmwareVerbosityEnum.INVALID_VERBOSITY;
            }

            try
            {
                BootSource bootSource;
                BootOptionsFlags bootOptionsFlag;
                FirmwareVerbosityEnum firmwareVerbosity;
                GetCurrentSetting(amt, out bootSource, out bootOptionsFlag, out firmwareVerbosity);

                return firmwareVerbosity;
            }
            catch (ManageabilityException ex)
            {
                Console.WriteLine(ex);
            }

            return FirmwareVerbosityEnum.INVALID_VERBOSITY;
        }

        /// <summary>
        /// Has no exception handler of its own, so a ManageabilityException from reading the power
        /// state reaches the caller. The answer comes from the transitions the library allows from
        /// the current state; for example, if the list holds only PowerUp, a Reset request returns
        /// false. A command not covered by the switch also returns false.
        /// </summary>
        public static bool IsCommandAllowed(IAMTInstance amt, IntelAMTPowerCommand action)
        {
            if (amt == null)
            {
                return false;
            }

            Intel.Manageability.Power.PowerState currentPowerState = amt.Power.CurrentPowerState;
            PowerTransition[] allowedTransitions;
            amt.Power.AllowedTransitions(currentPowerState, out allowedTransitions);
            if (allowedTransitions == null)
            {
                return false;
            }

            switch (action)
            {
                case IntelAMTPowerCommand.PowerCycle:
                    return CommandInList(PowerTransition.PowerCycle, allowedTransitions);
                case IntelAMTPowerCommand.PowerDown:
                    return CommandInList(PowerTransition.PowerDown, allowedTransitions);
                case IntelAMTPowerCommand.PowerUp:
                    return CommandInList(PowerTransition.PowerUp, allowedTransitions);
                case IntelAMTPowerCommand.Reset:
                    return CommandInList(PowerTransition.Reset, allowedTransitions);
            }

            return false;
        }

        /// <summary>
        /// Returns without opening anything when the host is empty. The connection is created
        /// through ConnectionManager as an Intel AMT type, marked embedded, and opened in default
        /// mode.
        /// </summary>
        public static void OpenKVM(string host, string name, string password)
        {
            if (string.IsNullOrEmpty(host))
            {
                return;
            }

            var connection = ConnectionManager.CreateConnectionInstance(ConnectionType.IntelAMT, true);
            connection.Name = name;
            connection.Host = host;
            connection.HostPort = DefaultKvmPort;
            connection.OpenEmbedded = true;
            connection.Intel.Password = password;
            connection.Tools.IntelAMTIsSupported = true;

            ConnectionManager.OpenConnection(connection, OpenConnectionMode.Default);
        }

        /// <summary>
        /// Success stays false unless the command was allowed and the call returned. A disallowed
        /// command gets a formatted message naming the command; a ManageabilityException leaves
        /// both Success false and Message null.
        /// </summary>
        public static IntelAmtResult PerformPowerOperation(IAMTInstance amt, IntelAMTPowerCommand intelAmtPowerCommand)
        {
            if (amt == null)
            {
                return null;
            }

            IntelAmtResult result = new IntelAmtResult();

            try
            {
                if (IsCommandAllowed(amt, intelAmtPowerCommand))
                {
                    switch (intelAmtPowerCommand)
                    {
                        case IntelAMTPowerCommand.PowerUp:
                            amt.Power.Powerup();
                            break;
                        case IntelAMTPowerCommand.PowerDown:
                            amt.Power.PowerDown();
                            break;
                        case IntelAMTPowerCommand.PowerCycle:
                            amt.Power.PowerCycle();
                            break;
                        case IntelAMTPowerCommand.Reset:
                            amt.Power.Reset();
                            break;
                    }

                    result.Success = true;
                    result.Message = string.Format(MsgResources.IntelAmtOperationCompletedSuccessfully, intelAmtPowerCommand);
                }
                else
                {
                    result.Message = string.Format(MsgResources.IntelAmtRequestedOperationIsNotAllowedInCurrentState, intelAmtPowerCommand);
                }
            }
            catch (ManageabilityException ex)
            {
                Console.WriteLine(ex);
            }

            return result;
        }

        /// <summary>
        /// Reboots to a boot target: the remote control boot options are set, then the machine is
        /// reset. Null only when the instance is null.
        /// </summary>
        public static IntelAmtResult PerformRemoteBoot(IAMTInstance amt, int specialCommand, int specialCommandParameter, int oemParameters)
        {
            if (amt == null)
            {
                return null;
            }

            try
            {
                amt.BootControl.SetBootOptions(specialCommand, specialCommandParameter, oemParameters);
            }
            catch (ManageabilityException ex)
            {
                Console.WriteLine(ex);
                return new IntelAmtResult();
            }

            // Runs only after the boot options were set without error; the reset then goes through
            // the same allowed-transition check as any other power command.
            return PerformPowerOperation(amt, IntelAMTPowerCommand.Reset);
        }

        /// <summary>
        /// Linear scan of the allowed transitions; an empty list gives false.
        /// </summary>
        private static bool CommandInList(PowerTransition powerTransition, IEnumerable<PowerTransition> list)
        {
            return list.Any(t => t == powerTransition);
        }

        /// <summary>
        /// Success defaults to false and Message to null, which is what callers see when an
        /// operation fails with an exception.
        /// </summary>
        public class IntelAmtResult
        {
            public string Message { get; set; }
            public bool Success { get; set; }
        }
    }
}
