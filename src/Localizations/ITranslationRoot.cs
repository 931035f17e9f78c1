namespace Daldevel.RemoteDesktopManager.Localizations
{
    /// <summary>
    /// A form or frame whose controls are translated under its name.
    /// </summary>
    public interface ITranslationRoot
    {
        string Name { get; }
    }
}
