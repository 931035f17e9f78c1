/*
 * Defines a tool type whose Execute does nothing, so running it has no effect; everything else it
 * offers comes from the base tool class.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using DataRow = System.Data.DataRow;
using DataTable = System.Data.DataTable;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Forms;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class ApplicationToolCustom : BaseApplicationTool
    {
        public override void Execute()
        {
        }
    }
}
