/*
 * Runs terminal scripts on a set of connections, finds the terminal control of an open embedded
 * Telnet or SSH session, and lets the user pick a typing macro. The static constructor fills the
 * list of script type descriptors once, and Descriptors hands out a copy sorted by name. Script
 * execution gets its commands from a dialog, runs them on each connection through RebexHelper, and
 * logs each success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Rebex.TerminalEmulation;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class TerminalScriptManager
    {
        #region Fields

        /// <summary>
        /// Filled once by the static constructor through Load, and not changed anywhere else in
        /// this class.
        /// </summary>
        private static readonly List<BaseTerminalScriptTypeDescriptor> descriptors;
        #endregion

        #region Constructors
        static TerminalScriptManager()
        {
            descriptors = new List<BaseTerminalScriptTypeDescriptor>();
            Load();
        }
        #endregion

        #region Properties
        public static BaseTerminalScriptTypeDescriptor[] Descriptors
        {
            // A new array sorted by Name is built on each call, so callers cannot alter the
            // internal list.
            get { return descriptors.OrderBy(d => d.Name).ToArray(); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Nothing happens for a null or empty list, a dialog not confirmed with OK, or empty
        /// commands.
        /// </summary>
        public static void ExecuteScript(Connection[] list)
        {
            if (ArrayUtils.IsNullOrEmpty(list))
                return;

            using (FrmRunTerminalScript frmRunTerminalScript = new FrmRunTerminalScript())
            {
                if (frmRunTerminalScript.ShowDialog(UIManager.OwnerForm) != System.Windows.Forms.DialogResult.OK)
                    return;
                
                var commands = frmRunTerminalScript.Commands;
                var type = frmRunTerminalScript.TerminalScriptType;
                var log = frmRunTerminalScript.LogInfo;

                if(ArrayUtils.IsNullOrEmpty(commands))
                    return;

                bool allWorked = true;
                // Every connection is tried even after a failure. Only successes are logged, and a
                // single warning is shown afterwards if any connection failed.
                list.ForEach(c =>
                                 {
                                    if (RebexHelper.ExecuteTerminalsScript(c, commands))
                                        LogManager.LogTerminalScriptExecution(c, type, log);
                                    else
                                        allWorked = false;    
                                 });

                if (!allWorked)
                    UIManager.ShowWarningMessage(Properties.MsgResources.AtLeastOneTerminalFailedToExecuteTheScript);
            }
        }

        /// <summary>
        /// Returns null unless the connection is a Putty connection in Telnet or SSH mode that is
        /// currently open and has an EmbededConnectionResult.
        /// </summary>
        public static TerminalControl GetOpenedEmbeddedTerminal(Connection connection)
        {
            TerminalControl terminal;
            if (connection == null)
                return null;

            if (connection.ConnectionType != ConnectionType.Putty)
                return null;

            if (connection.SubMode != (int)PuttyMode.Telnet && connection.SubMode != (int)PuttyMode.SSH)
                return null;

            ConnectionWatcher watcher = OpenedConnectionManager.Find(connection.ID);
            if (watcher == null || watcher.ConnectionResult == null)
                return null;

            EmbededConnectionResult result = watcher.ConnectionResult as EmbededConnectionResult;
            if (result == null)
                return null;

            // SubMode 1 expects a FreEmbeddedTelnet view and SubMode 2 a FreEmbeddedSshShell view.
            // A view of another type, or any other SubMode value, gives null.
            switch (connection.SubMode)
            {
                case 1:
                    var view = result.View as FreEmbeddedTelnet;
                    if (view == null)
                        return null;

                    terminal = view.Terminal;
                    break;
                case 2:
                    var freEmbeddedSshShell = result.View as FreEmbeddedSshShell;
                    if (freEmbeddedSshShell == null)
                        return null;

                    terminal = freEmbeddedSshShell.Terminal;
                    break;
                default:
                    return null;
            }

            return terminal;
        }

        /// <summary>
        /// Guid.Empty means no macro was chosen: the enterprise check failed, there are no macros
        /// (the user is told), or the dialog was not confirmed with OK.
        /// </summary>
        public static Guid SelectTypingMacro()
        {
            if (!RegistrationManager.ValidateEnterprise())
                return Guid.Empty;

            if (ConnectionManager.Macros.Length == 0)
            {
                UIManager.ShowMessage(Properties.MsgResources.NoMacroFound);
                return Guid.Empty;
            }

            using (FrmSelectTypingMacro frmSelectTypingMacro = new FrmSelectTypingMacro())
            {
                frmSelectTypingMacro.LoadConnectionList(ConnectionManager.Macros, null, null, ConnectionContent.Macro);
                var result = frmSelectTypingMacro.ShowDialog(UIManager.OwnerForm);

                if (result == System.Windows.Forms.DialogResult.OK)
                    return frmSelectTypingMacro.CurrentItem.ID;
            }
            return Guid.Empty;
        }

        /// <summary>
        /// Adds the three built-in descriptor types. Their order here does not matter, because
        /// Descriptors sorts by name.
        /// </summary>
        private static void Load()
        {
            descriptors.Add(new CommandsTerminalScriptTypeDescriptor());
            descriptors.Add(new ScriptFileTerminalScriptTypeDescriptor());
            descriptors.Add(new TypingMacroTerminalScriptTypeDescriptor());
        }
        #endregion
    }
}
