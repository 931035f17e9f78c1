namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Base of the pages of the ribbon's backstage (file) view; a page reloads its data each time
    /// its tab is selected.
    /// </summary>
    public class FreRibbonTabView : FreBase
    {
        public virtual void LoadDataInControls()
        {
        }

        public virtual void SetControlStates()
        {
        }
    }
}
