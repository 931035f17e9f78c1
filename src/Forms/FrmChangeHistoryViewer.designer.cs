namespace Daldevel.RemoteDesktopManager.Forms
{
    partial class FrmChangeHistoryViewer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel1;
        private System.Windows.Forms.ImageList imageListListView;
        private System.Windows.Forms.Button butOk;
        private Daldevel.RemoteDesktopManager.Controls.EnhancedRichTextBox txtChangeHistory;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;
    }
}
