using System;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager
{
    /// <summary>
    /// Shows the wait progress with a text for the span of a using block and hides it when
    /// disposed. With a delay, the progress appears only if the work lasts longer than it.
    /// </summary>
    public class WaitProgressHandler : IDisposable
    {
        public WaitProgressHandler(string text)
        {
            UIManager.ShowWaitProgress(text);
        }

        public WaitProgressHandler(string text, int delay)
        {
            UIManager.ShowWaitProgress(text, delay);
        }

        public void Dispose()
        {
            UIManager.HideWaitProgress();
        }
    }
}
