namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The extra values of a data entry that the advanced settings dialogs edit; the dialogs keep
    /// a reference to it and no value of it is read by this code.
    /// </summary>
    public class DataEntryOtherValue
    {
    }
}
