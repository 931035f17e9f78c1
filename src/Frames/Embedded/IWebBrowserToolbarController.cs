/*
 * Declares what a browser page exposes to its toolbar: whether back and forward are possible,
 * navigation commands, and two optional features, login auto-fill and a typing macro, each with
 * its own support flag.
 */
namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// The browser page that the web browser toolbar drives.
    /// </summary>
    public interface IWebBrowserToolbarController
    {
        bool CanGoBack { get; }

        bool CanGoForward { get; }

        bool SupportAutoFillLogin { get; }

        bool SupportTypingMacro { get; }

        void ExecuteTypingMacro();

        void FillAutoLogin(bool alreadySubmitedValue, out bool submited);

        void GoBack();

        void GoForward();

        void Navigate();

        void RefreshPage();

        void Stop();
    }
}
