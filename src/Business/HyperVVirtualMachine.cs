/*
 * Turns one Msvm_ComputerSystem WMI object into display values for a grid row. Names become text,
 * the enabled, health and operational status codes become words, uptime becomes a TimeSpan, and
 * three CIM datetime strings become nullable DateTime values. Everything is read once in the
 * constructor, and the properties are read-only afterwards. A missing WMI property gives an empty
 * string, zero uptime or a null date instead of an exception.
 */
using System;
using System.Drawing;
using System.Management;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// One row of the Hyper-V virtual machine grid, read from a Msvm_ComputerSystem instance.
    /// </summary>
    public class HyperVVirtualMachine
    {
        public HyperVVirtualMachine(ManagementBaseObject computer)
        {
            this.Name = ToText(computer["Name"]);
            this.ElementName = ToText(computer["ElementName"]);
            this.EnabledState = GetEnabledStateText(computer["EnabledState"]);
            this.HealthState = GetHealthStateText(computer["HealthState"]);
            // The "as" cast gives null when OperationalStatus is absent or not a UInt16 array, and
            // the helper turns that null into an empty string.
            this.OperationalStatus = GetOperationalStatusText(computer["OperationalStatus"] as ushort[]);
            this.Uptime = GetUptime(computer["OnTimeInMilliseconds"]);
            this.TimeOfLastStateChange = ToDateTime(computer["TimeOfLastStateChange"]);
            this.TimeOfLastConfigurationChange = ToDateTime(computer["TimeOfLastConfigurationChange"]);
            this.InstallDate = ToDateTime(computer["InstallDate"]);
            this.HyperV = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonHyperVSmall;
        }

        public string ElementName { get; private set; }

        public string EnabledState { get; private set; }

        public string HealthState { get; private set; }

        /// <summary>
        /// The icon shown in the first column of the grid.
        /// </summary>
        public Image HyperV { get; private set; }

        public DateTime? InstallDate { get; private set; }

        /// <summary>
        /// The machine's GUID, by which Hyper-V knows it.
        /// </summary>
        public string Name { get; private set; }

        public string OperationalStatus { get; private set; }

        public DateTime? TimeOfLastConfigurationChange { get; private set; }

        public DateTime? TimeOfLastStateChange { get; private set; }

        public TimeSpan Uptime { get; private set; }

        private static string GetEnabledStateText(object value)
        {
            if (value == null)
            {
                return string.Empty;
            }

            // Convert.ToInt32 accepts whatever integer type WMI boxed the value as. Codes not
            // listed read "Unknown": for example, 7 gives "Unknown" and 32769 gives "Saved". Both
            // 10 and 32770 read "Starting".
            switch (Convert.ToInt32(value))
            {
                case 2: return "Running";
                case 3: return "Off";
                case 4: return "Shutting Down";
                case 6: return "Enabled but Offline";
                case 10: return "Starting";
                case 32768: return "Paused";
                case 32769: return "Saved";
                case 32770: return "Starting";
                case 32771: return "Snapshotting";
                case 32773: return "Saving";
                case 32774: return "Stopping";
                case 32776: return "Pausing";
                case 32777: return "Resuming";
                default: return "Unknown";
            }
        }

        private static string GetHealthStateText(object value)
        {
            if (value == null)
            {
                return string.Empty;
            }

            switch (Convert.ToInt32(value))
            {
                case 5: return "OK";
                case 20: return "Major Failure";
                case 25: return "Critical Failure";
                default: return "Unknown";
            }
        }

        /// <summary>
        /// Only the first element of the status array is shown; for example, {3, 11} reads
        /// "Degraded".
        /// </summary>
        private static string GetOperationalStatusText(ushort[] values)
        {
            if (values == null || values.Length == 0)
            {
                return string.Empty;
            }

            switch (values[0])
            {
                case 2: return "OK";
                case 3: return "Degraded";
                case 5: return "Predictive Failure";
                case 10: return "Stopped";
                case 11: return "In Service";
                case 15: return "Dormant";
                default: return "Unknown";
            }
        }

        private static TimeSpan GetUptime(object value)
        {
            // The value is taken as milliseconds, so 90000 gives 1 minute 30 seconds.
            return value == null ? TimeSpan.Zero : TimeSpan.FromMilliseconds(Convert.ToDouble(value));
        }

        /// <summary>
        /// A non-string, null or empty value gives null, and so does text the converter rejects
        /// with ArgumentOutOfRangeException.
        /// </summary>
        private static DateTime? ToDateTime(object value)
        {
            string text = value as string;
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }

            try
            {
                return ManagementDateTimeConverter.ToDateTime(text);
            }
            catch (ArgumentOutOfRangeException)
            {
                return null;
            }
        }

        /// <summary>
        /// Null becomes an empty string, so a grid cell never shows null.
        /// </summary>
        private static string ToText(object value)
        {
            return value == null ? string.Empty : value.ToString();
        }
    }
}
