using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Alarm Code kind of data entry.
    /// </summary>
    public class DataEntryAlarmConnectionTypeDescriptor : DataEntryConnectionTypeDescriptor
    {
        public DataEntryAlarmConnectionTypeDescriptor()
            : base("Alarm Code", DataEntryConnectionType.Alarm, Resources.DataEntryAlarmSmall, Resources.DataEntryAlarmLarge)
        {
        }

    }
}
