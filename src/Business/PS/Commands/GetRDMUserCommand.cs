/*
 * Lists the users of the current data source as PowerShell objects. ProcessRecord stops with a
 * warning unless the data source is advanced. It then reads every user row from SecurityManager
 * and wraps each row in a UserInfo and then a PSUserInfo. Finally it writes a verbose summary with
 * the data source name, ID and row count, and sends the users to the pipeline one by one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Managers;
using System.Data;
using Lapointe.PowerShell.MamlGenerator.Attributes;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [Example(Code = "PS C:\\> $list = Get-RDMUser; $list[1].Description = \"New Description\";Set-RDMUser $list[1]", Remarks = "Retrieves the list of available users, modify the name of the second user, update the user.")]
    [Example(Code = "PS C:\\> $list = Get-RDMUser; $list[0]", Remarks = "Retrieves the list of available users and displays the first item.")]
    [Example(Code = "PS C:\\> Get-RDMUser", Remarks = "Retrieves the list of available user.")]
    [Cmdlet(VerbsCommon.Get, "RDMUser")]
    [CmdletDescription("Retrieve the list of available users.", "Retrieve the list of available users for the current selected data source.")]
    [RelatedCmdlets(typeof(SetRDMUserCommand), typeof(SetRDMUserPropertyCommand), typeof(NewRDMUserCommand), typeof(RemoveRDMUserCommand))]
    public class GetRDMUserCommand : BaseCommand
    {
        protected override void ProcessRecord()
        {
            // Only advanced data sources are served; otherwise the warning is the only output and
            // nothing reaches the pipeline.
            if (!DataSourceManager.DataSource.IsAdvancedDataSource)
            {
                WriteWarning("Command available with an advanced data source only");
                return;
            }

            //Fetch
            DataTable userTable = SecurityManager.DefaultManager.GetAllUserInfos(false);

            List<PSUserInfo> userList = new List<PSUserInfo>();

            // Each row becomes one PSUserInfo, in table order; an empty table gives an empty list
            // and a verbose count of 0.
            foreach (DataRow row in userTable.Rows)
            {
                UserInfo ui =  new UserInfo(row);
                // The false flag is used for existing rows, whereas New-RDMUser passes true for a
                // freshly built user.
                PSUserInfo user = new PSUserInfo(ui, false);
                userList.Add(user);
            }

            
            string Message = String.Format("Data Source Name : {0}" +
                                  "Data Source ID   : {1}" +
                                  " User count : {2}"
                                    , ConnectionManager.DataSource.Name
                                    , ConnectionManager.DataSource.ID
                                    , userTable.Rows.Count);

            WriteVerbose(Message);
            // The true argument enumerates the array, so the pipeline receives each user
            // separately rather than one array object; this is what $list[1] in the examples
            // indexes.
            WriteObject(userList.ToArray(), true);
        }


    }
}
