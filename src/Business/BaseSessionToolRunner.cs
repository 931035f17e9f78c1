/*
 * Defines the contract the session tool runners implement: Execute receives the tool entry and the
 * session it runs against, and returns a ToolExecuteResult, or null when nothing was started.
 */
using System.Windows.Forms;
using Daldevel.Utils;
using RemoteDesktopManager.AddOn;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Business;


namespace Daldevel.RemoteDesktopManager.Business
{
    public abstract class BaseSessionToolRunner
    {
        public abstract ToolExecuteResult Execute(Connection sessionToolConnection, Connection session);
    }
}
