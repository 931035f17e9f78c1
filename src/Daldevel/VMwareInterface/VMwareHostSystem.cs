namespace Daldevel.VMwareInterface
{
    /// <summary>
    /// What was read from a VMware host; ErrorString tells why it could not be read.
    /// </summary>
    public class VMwareHostSystem
    {
        public string ErrorString { get; set; }
    }
}
