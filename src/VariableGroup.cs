namespace Daldevel.RemoteDesktopManager
{
    /// <summary>
    /// Group a session variable is listed under; no value is named by this code.
    /// </summary>
    public enum VariableGroup
    {
    }
}
