/*
 * Updates the security settings of a user object. ProcessRecord requires an advanced data source
 * and reads the user's current CustomSecurity. It copies in each option that was given and maps
 * the offline mode text to the enum. The result is stored back on the user as XML. Options left
 * out of the call keep their existing values, and nothing is written to the pipeline.
 */
using System;
using System.Linq;
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Managers;
using Lapointe.PowerShell.MamlGenerator.Attributes;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [Example(Code = "PS C:\\> Set-RDMUserSecurity -user $user -CanImport $true -CanExport $true -AllowRevealPassword $false -OfflineMode \"Read/Write\"", Remarks = "Set user to allow it to import, export, not allow to reveal password and set offline mode to read/write and")]
    [Cmdlet(VerbsCommon.Set, "RDMUserSecurity")]
    [CmdletDescription("Assign/set user security settings.")]
    [RelatedCmdlets(typeof(GetRDMUserCommand), typeof(NewRDMUserCommand), typeof(NewRDMUserCommand), typeof( RemoveRDMUserCommand))]
    public class SetRDMUserSecurityCommand : BaseCommand
    {
        public SetRDMUserSecurityCommand()
            : base(false)
        {
            // Every option starts as null, so ProcessRecord can tell "not given" from an explicit
            // $false; only non-null values overwrite stored settings.
            AllowDragAndDrop = null;
            AllowRevealPassword = null;
            CanExport = null;
            CanImport =  null;
            CanViewDetails = null;
            CanViewGlobalLogs = null;
            CanViewInformations = null;
            DenyAddInRoot = null;
        }

        /// <summary>
        /// Positions do not follow declaration order; positional binding uses the Position numbers,
        /// with User at 0, CanExport at 1 and CanImport at 2.
        /// </summary>
        [Parameter(Position = 8, Mandatory = false, HelpMessage = "Allows the user to move the sessions using drag-and-drop from other applications.")]
        public bool? AllowDragAndDrop { get; set; }

        [Parameter(Position = 9, Mandatory = false, HelpMessage = "Allows the user to use the Reveal Password command.")]
        public bool? AllowRevealPassword { get; set; }

        [Parameter(Position = 1, Mandatory = false, HelpMessage = "Allows the user to Export sessions.")]
        public bool? CanExport { get; set; }

        [Parameter(Position = 2, Mandatory = false, HelpMessage = "Allows the user to Import sessions.")]
        public bool? CanImport { get; set; }

        [Parameter(Position = 4, Mandatory = false, HelpMessage = "Allows the user to see the content of the Details tab for all sessions.")]
        public bool? CanViewDetails { get; set; }

        [Parameter(Position = 3, Mandatory = false, HelpMessage = "Allows the user to see the content of the Logs that apply to a session.")]
        public bool? CanViewGlobalLogs { get; set; }

        [Parameter(Position = 6, Mandatory = false, HelpMessage = "Allows the user to see the content of the Information tab for all sessions.")]
        public bool? CanViewInformations { get; set; }

        [Parameter(Position = 10, Mandatory = false, HelpMessage = "Do not send refresh notification back to Remote Desktop Manager.\r\nThis should be used when looping trough sessions.")]
        public bool? DenyAddInRoot { get; set; }

        /// <summary>
        /// Matched after lowercasing against "disabled", "readonly" and "readwrite"; any other text
        /// matches no case and leaves the current mode unchanged, without a warning.
        /// </summary>
        [Parameter(Position = 7, Mandatory = false, HelpMessage = "Allows the user to enable the Offline Mode on the data sources. Choose between:\r\nDisabled  : no offline cache allowed for that user\r\nReadOnly  : a read-only cache is allowed for Advanced Data Sources.\r\nReadWrite : an advanced cache, with change synchronization, is allowed for Advanced Data Sources.")]
        public string OfflineMode { get; set; }

        /// <summary>
        /// Mandatory; its CustomSecurity string is both the source read below and the target
        /// rewritten at the end.
        /// </summary>
        [Parameter(Position = 0, Mandatory = true, HelpMessage = "User object, must be retrieved from Get-RDMUser or created via New-RDMUser.")]
        public PSUserInfoBase User { get; set; }

        protected override void ProcessRecord()
        {
            if (!DataSourceManager.DataSource.IsAdvancedDataSource)
            {
                WriteWarning("Command available with an advanced data source only");
                return;
            }

            // The user's existing settings are the starting point, so only the options given on
            // this call change.
            CustomSecurity c = User.GetCustomSecurityObject();

            // Each HasValue check keeps the stored value when the option was omitted; for example,
            // -CanImport $true -CanExport $false sets those two and leaves the other six boolean
            // settings as they were.
            if (AllowDragAndDrop.HasValue)
            {
                c.AllowDragAndDrop = AllowDragAndDrop.Value;
            }

            if (AllowRevealPassword.HasValue)
            {
                c.AllowRevealPassword = AllowRevealPassword.Value;
            }

            if (CanExport.HasValue)
            {
                c.CanExport = CanExport.Value;
            }

            if (CanImport.HasValue)
            {
                c.CanImport = CanImport.Value;
            }

            if (CanViewDetails.HasValue)
            {
                c.CanViewDetails = CanViewDetails.Value;
            }

            if (CanViewGlobalLogs.HasValue)
            {
                c.CanViewGlobalLogs = CanViewGlobalLogs.Value;
            }

            if (CanViewInformations.HasValue)
            {
                c.CanViewInformations = CanViewInformations.Value;
            }

            if (DenyAddInRoot.HasValue)
            {
                c.DenyAddInRoot = DenyAddInRoot.Value;
            }


            // A null or empty value skips the mode mapping entirely.
            if (!String.IsNullOrEmpty(OfflineMode))
            {
                // Lowercasing makes the match ignore case, so "ReadOnly", "READONLY" and
                // "readonly" all select OfflineMode.ReadOnly.
                switch( OfflineMode.ToLower())
	            {
                    case "disabled":
                        c.OfflineMode = Daldevel.RemoteDesktopManager.OfflineMode.Disabled;
                        break;

                    case "readonly":
                        c.OfflineMode = Daldevel.RemoteDesktopManager.OfflineMode.ReadOnly;
                        break;

                    case "readwrite":
                        c.OfflineMode = Daldevel.RemoteDesktopManager.OfflineMode.ReadWrite;
                        break;
	            }
            }

            // Writes the updated settings back as XML text on the user object; this command makes
            // no separate save call.
            User.CustomSecurity = c.ToXml();

        }

    }
}
