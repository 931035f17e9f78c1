/*
 * Implements New-RDMDataSource, which builds an unsaved data source object of the requested kind,
 * names it and writes it to the pipeline. It skips the connection refresh in BaseCommand and
 * leaves every setting but Name at the new object's defaults.
 */
using System;
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Managers;
using Lapointe.PowerShell.MamlGenerator.Attributes;
using MsgResources = Daldevel.RemoteDesktopManager.Properties.MsgResources;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    using Daldevel.RemoteDesktopManager.Business.DataSources;

    [Cmdlet(VerbsCommon.New, "RDMDataSource", SupportsShouldProcess = false, SupportsTransactions = false)]
    [CmdletDescription("Create a new datasource instance.", "Create a new datasource instance. The instance has not yet been saved. Assign the result to a variable then call \"Set-RDMDatasource $s\" to save the datasource.")]
    [RelatedCmdlets(typeof(SetRDMDatasourceCommand))]
    public class NewRDMDatasourceCommand : BaseCommand
    {
        public NewRDMDatasourceCommand()
            : base(false)
        {

        }

        [Parameter(Position = 0, Mandatory = true, HelpMessage = "New datasource name.")]
        public string Name { get; set; }

        [Parameter(Position = 2, Mandatory = true, HelpMessage = "New datasource type. Must be on of the following:\r\n\r\n\"XML\", \"SQLite\",")]
        public string Type { get; set; }
    

        protected override void ProcessRecord()
        {
            BaseConnectionDataSource dataSource = null;
            // Type is upper-cased before matching, so "sqlite" and "SqLite" both select
            // SQLiteConnectionDataSource. Thirteen names are recognised.
            switch (this.Type.ToUpper())
            {
                case "XML":
                    dataSource = new XmlConnectionDataSource();
                    break;
                case "SQLITE":
                    dataSource = new SQLiteConnectionDataSource();
                    break;
                case "SQLSERVER":
                    dataSource = new SQLServerConnectionDataSource();
                    break;
                case "DROPBOX":
                    dataSource = new DropBoxConnectionDataSource();
                    break;
                case "RDMO":
                    dataSource = new RDMOConnectionDataSource();
                    break;
                case "S3":
                    dataSource = new S3ConnectionDataSource();
                    break;
                case "FTP":
                    dataSource = new FtpConnectionDataSource();
                    break;
                case "MARIADB":
                    dataSource = new MariaDBConnectionDataSource();
                    break;
                case "ACCESS":
                    dataSource = new AccessConnectionDataSource();
                    break;
                case "MYSQL":
                    dataSource = new MySQLConnectionDataSource();
                    break;
                case "RDMS":
                    dataSource = new RDMSConnectionDataSource();
                    break;
                case "SFTP":
                    dataSource = new SFTPConnectionDataSource();
                    break;
                case "WEB":
                    dataSource = new WebConnectionDataSource();
                    break;
                // An unrecognised name leaves dataSource null, which the check below turns into a
                // warning.
                default:
                    break;
            }

            // Nothing is written for an unknown type, so assigning the command's result gives
            // $null.
            if (dataSource == null)
            {
                WriteWarning("Invalid type name");
                return;
            }

            // Only Name is set here. Storing the data source is up to what the caller does with
            // the written object.
            dataSource.Name = this.Name;
            WriteObject(dataSource);
        }
    }
}
