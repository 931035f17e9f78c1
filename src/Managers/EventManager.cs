/*
 * Runs the actions configured for a connection's lifecycle: before and after connect, before and
 * after disconnect, and the initial prompt. Each public entry point returns false for a null
 * connection. Otherwise it gets the matching ConnectionEventInfo from the connection's Events
 * object and passes it to the shared Execute dispatcher, which runs a command, shows a message or
 * does nothing.
 */
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class EventManager
    {
        /// <summary>
        /// Returns true even when no after-connect event info exists, because the Execute result is
        /// ignored here; the typing macro runs after the event action, and only when it is enabled.
        /// </summary>
        public static bool ExecuteOnAfterConnect(Connection connection)
        {
            if (connection == null)
            {
                return false;
            }

            ConnectionEventInfo info = connection.Events.GetAfterConnectEvent();
            Execute(info);

            if (connection.Events.AfterConnectionTypingMacroEnabled)
            {
                ConnectionEvents.ExecuteTypingMacro(connection);
            }

            return true;
        }

        public static bool ExecuteOnAfterDisconnect(Connection connection)
        {
            if (connection == null)
            {
                return false;
            }

            ConnectionEventInfo info = connection.Events.GetAfterDisconnectEvent();
            return Execute(info);
        }

        public static bool ExecuteOnBeforeConnect(Connection connection)
        {
            if (connection == null)
            {
                return false;
            }

            // Returns false only when no before-connect event info exists, since Execute reports
            // success for every event type, including unknown ones.
            ConnectionEventInfo info = connection.Events.GetBeforeConnectEvent(false);
            return Execute(info);
        }

        public static bool ExecuteOnBeforeDisconnect(Connection connection)
        {
            if (connection == null)
            {
                return false;
            }

            ConnectionEventInfo info = connection.Events.GetBeforeDisconnectEvent(false);
            return Execute(info);
        }

        public static bool ExecuteOnConnectionInit(Connection connection)
        {
            if (connection == null)
            {
                return false;
            }

            // Short-circuits: when the prompt is flagged as late, this returns true without
            // prompting; otherwise the result of PromptBeforeConnectionMessage decides.
            return connection.Events.BeforeConnectionPromptMessageLate || connection.Events.PromptBeforeConnectionMessage();
        }

        private static bool Execute(ConnectionEventInfo info)
        {
            if (info == null)
            {
                return false;
            }

            switch (info.EventType)
            {
                case ConnectionEventType.None:
                    return true;

                // Command-line and script events share one runner and differ only in whether
                // CommandLine or ScriptFileName is passed as the command.
                case ConnectionEventType.CommandLine:
                    BusinessHelper.RunCommandLine(info.CommandLine, info.UseDefaultWorkingDirectory, null, info.WaitForExit,
                                                  info.Timeout, info.RunAsAdmin, info.RunIn64Bits, true, info.Pause);

                    return true;

                case ConnectionEventType.Script:
                    BusinessHelper.RunCommandLine(info.ScriptFileName, info.UseDefaultWorkingDirectory, null, info.WaitForExit, 
                                                    info.Timeout, info.RunAsAdmin, info.RunIn64Bits, true, info.Pause);
                    return true;

                case ConnectionEventType.PromptMessage:

                    // A null or empty prompt text shows nothing but still counts as success.
                    if (!string.IsNullOrEmpty(info.PromptMessage))
                    {
                        UIManager.ShowMessage(info.PromptMessage);
                    }

                    return true;

                default:
                    return true;
            }
        }
    }
}
