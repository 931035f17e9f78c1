namespace Daldevel.RemoteDesktopManager.Localizations
{
    /// <summary>
    /// The combo box of one enum type T.
    /// </summary>
    public class ComboBoxEnum<T> : ComboBoxBaseEnum
    {
    }
}
