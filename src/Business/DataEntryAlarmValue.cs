/*
 * Plain data holder for an alarm entry: alarm code, employee, employee code, note and a protected
 * flag. For Employee, AlarmCode, Note and IsProtected, the constructor sets the values their
 * DefaultValue attributes declare, so serializers that honour those attributes can leave untouched
 * fields out.
 */
using System.ComponentModel;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class DataEntryAlarmValue
    {
        public DataEntryAlarmValue()
        {
            this.Employee = string.Empty;
            this.AlarmCode = string.Empty;
            this.Note = string.Empty;
            this.IsProtected = true;
        }

        [DefaultValue("")]
        public string AlarmCode { get; set; }

        [DefaultValue("")]
        public string EmployeeCode { get; set; }

        [DefaultValue(true)]
        public bool IsProtected { get; set; }

        [DefaultValue("")]
        public string Employee { get; set; }

        [DefaultValue("")]
        public string Note { get; set; }
    }
}
