/*
 * Checks VariableManager.ReplaceVariables on entries built in place. It covers $NAME$, $HOST$,
 * $USERNAME$ and $ID$, the parent and password placeholders, and environment variable expansion,
 * with and without the two boolean flags of the longer overload.
 */
using System;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Xunit;

namespace RemoteDesktopManager.Tests.Managers
{
    public class VariableManagerTests
    {
        private static Connection NewEntry(string name, string host, string userName)
        {
            var connection = new Connection();
            connection.Name = name;
            connection.Host = host;
            connection.HostUserName = userName;
            return connection;
        }

        [Fact]
        public void ReplacesTheEntryFieldsInText()
        {
            var connection = NewEntry("srv1", "$NAME$.corp", "bob");

            // The host itself holds $NAME$ and is expected as "srv1.corp", so variables inside
            // field values are replaced too.
            Assert.Equal("mstsc /v:srv1.corp /u:bob srv1 " + connection.ID, VariableManager.ReplaceVariables("mstsc /v:$HOST$ /u:$USERNAME$ $NAME$ $ID$", connection));
        }

        [Fact]
        public void ParentPasswordAndEnvironmentRules()
        {
            var connection = NewEntry("child", "srv2", "bob");
            // With AllowPasswordVariable off, $PASSWORD$ must stay as written.
            connection.AllowPasswordVariable = false;

            // No parent: parent placeholders stay; a password the entry does not allow stays.
            Assert.Equal("$PARENT_HOST$ $PASSWORD$ srv2", VariableManager.ReplaceVariables("$PARENT_HOST$ $PASSWORD$ $HOST$", connection));

            connection.Parent = NewEntry("parent", "gw.corp", "alice");
            // With a Parent set, $PARENT_HOST$ and $PARENT_USERNAME$ take the parent's values.
            // Here they are "gw.corp" and "alice", not the child's.
            Assert.Equal("gw.corp alice", VariableManager.ReplaceVariables("$PARENT_HOST$ $PARENT_USERNAME$", false, true, connection));

            // Environment variables expand outside ad hoc text only.
            Environment.SetEnvironmentVariable("RDM_TEST_VAR", "x1");
            Assert.Equal("x1", VariableManager.ReplaceVariables("%RDM_TEST_VAR%", connection));
            // The (false, true) overload leaves %RDM_TEST_VAR% unexpanded, while the short
            // overload above expands it.
            Assert.Equal("%RDM_TEST_VAR%", VariableManager.ReplaceVariables("%RDM_TEST_VAR%", false, true, connection));
        }
    }
}
