using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Reports the outcome of a log deletion: the backup (when one was asked for) and the
    /// deletion, each on its own line.
    /// </summary>
    public class FrmDeleteDataSourceLogResult : FrmChoiceMessage
    {
        public FrmDeleteDataSourceLogResult(bool backup, bool backupSuccess, bool deleteSuccess)
        {
            string text = string.Empty;
            if (backup)
            {
                text += backupSuccess ? "The logs have been backed up.\r\n" : "The backup of the logs failed; nothing was deleted.\r\n";
            }

            text += deleteSuccess ? "The logs have been deleted." : "The logs have not been deleted.";
            MessageText = text;
            MessageImage = (deleteSuccess && (!backup || backupSuccess) ? System.Drawing.SystemIcons.Information : System.Drawing.SystemIcons.Warning).ToBitmap();
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            AcceptButton = AddChoice("butOk", "OK", DialogResult.OK, null);
            Name = "FrmDeleteDataSourceLogResult";
            Text = "Delete Logs";
        }
    }
}
