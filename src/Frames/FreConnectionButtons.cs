namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Button bar of the entry editor.
    /// </summary>
    public class FreConnectionButtons : FreBase
    {
        public void SetControlStates()
        {
        }
    }
}
