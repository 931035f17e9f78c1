namespace Daldevel.RemoteDesktopManager.Localizations
{
    /// <summary>
    /// Marks a control that translates its own children, so a form does not descend into it.
    /// </summary>
    public interface ITranslateControl
    {
    }
}
