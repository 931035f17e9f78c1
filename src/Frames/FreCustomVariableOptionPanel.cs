namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Options page: custom variables.
    /// </summary>
    public class FreCustomVariableOptionPanel : FreBaseOptionPanel
    {
    }
}
