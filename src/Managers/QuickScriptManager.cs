/*
 * Sends quick scripts, or a connection chosen in a dialog, to remote machines through the channel
 * of an already-open embedded RDP session. ExecuteScript shows the dialog, then passes each
 * selected connection to one of the two SendMessage overloads. Both overloads find the open
 * embedded RDP view through GetOpenedEmbeddedRDP and rewrite the payload with that connection's
 * variables before sending it. The static constructor fills the descriptor list once, and the code
 * only reads it afterward.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.Utils;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class QuickScriptManager
    {
        /// <summary>
        /// Holds descriptors in registration order; the Descriptors property sorts them.
        /// </summary>
        private static readonly List<BaseQuickScriptTypeDescriptor> descriptors = new List<BaseQuickScriptTypeDescriptor>();

        static QuickScriptManager()
        {
            Load();
        }

        public static BaseQuickScriptTypeDescriptor[] Descriptors
        {
            get
            {
                // Builds a new array sorted by Name on every call, so callers cannot change the
                // shared list through it.
                return descriptors.OrderBy(d => d.Name).ToArray();
            }
        }

        public static void ExecuteScript(Connection[] list)
        {
            // A null or empty list returns before the dialog opens, so nothing is sent or logged.
            if (ArrayUtils.IsNullOrEmpty(list))
            {
                return;
            }

            using (FrmRunScriptViaAgent frm = new FrmRunScriptViaAgent())
            {
                if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                {
                    return;
                }

                // The lambdas capture this flag. A failed send clears it but does not stop the
                // loop, so the remaining connections are still tried and one warning is shown at
                // the end.
                bool allWorked = true;

                if (frm.Mode == RunScriptViaAgentMode.Session)
                {
                    // In Session mode the payload is the connection picked in the dialog, so the
                    // Connection overload of SendMessage is chosen.
                    var connection = frm.CurrentItem;
                    list.ForEach(c =>
                        {
                            if (SendMessage(c, connection))
                            {
                                LogManager.LogMacroScriptToolExecution(c, connection, true);
                            }
                            else
                            {
                                allWorked = false;
                            }
                        });

                    if (!allWorked)
                    {
                        UIManager.ShowWarningMessage("At least one connection failed to receive the message.\r\n\r\nPlease verify that RDMAgent is running on the target machine.");
                    }
                }
                else
                {
                    // The message is built once and shared by every target. SendMessage sends a
                    // deserialized copy, so each target's variable substitution does not carry
                    // over to the next one.
                    var message = frm.QuickScriptFrame.GetMessage();
                    string logMessage = string.Format("QuickScript [{0}] executed via RDMAgent", frm.QuickScriptFrame.QuickScriptTypeDescriptor.Name);
                    list.ForEach(c =>
                    {
                        if (SendMessage(c, message))
                        {
                            // Logs the command line from the shared message, which is the text
                            // before variables were substituted.
                            LogManager.LogMacroScriptToolExecution(c, logMessage, message.QuickScript.CommandLine);
                        }
                        else
                        {
                            allWorked = false;
                        }
                    });

                    if (!allWorked)
                    {
                        UIManager.ShowWarningMessage("At least one connection failed to receive the message.\r\n\r\nPlease verify that RDMAgent is running on the target machine.");
                    }
                }
            }
        }

        public static FreEmbeddedRDP GetOpenedEmbeddedRDP(Connection connection)
        {
            if (connection == null)
            {
                return null;
            }

            // Only RDPConfigured connections can host the embedded view; every other type yields
            // null.
            if (connection.ConnectionType != ConnectionType.RDPConfigured)
            {
                return null;
            }

            ConnectionWatcher openedConnection = OpenedConnectionManager.Find(connection.ID);
            if (openedConnection == null || openedConnection.ConnectionResult == null)
            {
                return null;
            }

            // The "as" cast turns a result that is not embedded into null, which means no channel
            // is available.
            EmbededConnectionResult result = openedConnection.ConnectionResult as EmbededConnectionResult;
            if (result == null)
            {
                return null;
            }

            return result.View as FreEmbeddedRDP;
        }
        
        private static void Load()
        {
            descriptors.Add(new RunQuickScriptTypeDescriptor());
            descriptors.Add(new PowerShellQuickScriptTypeDescriptor());
            descriptors.Add(new CommandLineQuickScriptTypeDescriptor());
            descriptors.Add(new ScriptsToolsQuickScriptTypeDescriptor());
        }


        private static bool SendMessage(Connection connection, JumpMessage message)
        {
            FreEmbeddedRDP rdp = GetOpenedEmbeddedRDP(connection);
            if (rdp == null)
            {
                return false;
            }

            // Returns false without sending when the channel is not open, so the caller can record
            // the failure.
            if (!rdp.IsChannelOpened(""))
            {
                return false;
            }

            // Serializes the message to XML, replaces variables with this connection's values, and
            // deserializes the result. The object sent is therefore a new copy, and the caller's
            // message stays unchanged.
            var xml = SerializationManager.SaveObjectToString(message);
            xml = VariableManager.ReplaceVariables(xml, false, true, connection);
            message = SerializationManager.LoadObjectFromString<JumpMessage>(xml, false);
            rdp.SendMessage(message);
            return true;
        }

        private static bool SendMessage(Connection connection, Connection toolsConnection)
        {
            FreEmbeddedRDP rdp = GetOpenedEmbeddedRDP(connection);
            if (rdp == null)
            {
                return false;
            }

            if (!rdp.IsChannelOpened(""))
            {
                return false;
            }

            // Performs the same XML round trip as the message overload, so the tool connection is
            // sent with the target's variable values and the caller's object is not changed.
            var xml = SerializationManager.SaveObjectToString(toolsConnection);
            xml = VariableManager.ReplaceVariables(xml, false, true, connection);
            toolsConnection = SerializationManager.LoadObjectFromString<Connection>(xml, false);
            rdp.SendMessage(toolsConnection);
            return true;
        }
    }
}
