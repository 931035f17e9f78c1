/*
 * Types the tool's after-connection macro into the session. After a fixed half-second pause and
 * the configured initial delay, it optionally shows a tray notice, then sends the keystrokes
 * through SendKeyManager. It starts no process and returns null in every case.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class MacroSessionToolRunner : BaseSessionToolRunner
    {
        public override ToolExecuteResult Execute(Connection sessionToolConnection, Connection session)
        {
            // An empty macro returns at once, without any of the waits below.
            if (string.IsNullOrEmpty(sessionToolConnection.Events.AfterConnectionTypingMacro))
            {
                return null;
            }

            UIManager.Sleep(500);

            // The delay setting is in seconds; e.g. a value of 3 waits 3000 ms on top of the 500
            // ms above.
            UIManager.Sleep(sessionToolConnection.Events.AfterConnectionTypingMacroInitialDelay * 1000);

            // The notice needs a session for its name and is skipped when the user has turned the
            // balloon off.
            if (session != null && !OptionManager.Options.DisableExecuteTypingMacroBalloon)
            {
                string message = string.Format(MsgResources.ExecutingMacroForX, session.NameFormatted);
                TrayNotifierManager.ShowStatusToolTip(ApplicationManager.Descriptor.ApplicationName, message, Resources.RibbonExecuteMacroLarge);
            }

            // The two delay values set pacing between keystrokes and between commands; the last
            // argument lets SecurityManager decide whether password keystrokes may be sent.
            SendKeyManager.Send(sessionToolConnection.Events.AfterConnectionTypingMacro, sessionToolConnection.Events.AfterConnectionTypingMacroDelayValue, sessionToolConnection.Events.AfterConnectionTypingMacroCommandDelayValue, session, SecurityManager.AllowSendKeyPassword);

            return null;
        }

    }
}
