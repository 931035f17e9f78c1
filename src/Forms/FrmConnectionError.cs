/*
 * Error dialog naming the data source, with Cancel, Retry, and an Offline button shown only when
 * offline mode is available.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Tells that a data source cannot be reached, with the error; when offline mode is
    /// available the user can choose to work offline (DialogResult.Ignore) or retry
    /// (DialogResult.Retry).
    /// </summary>
    public class FrmConnectionError : FrmChoiceMessage
    {
        private Button butOffline;

        public void LoadDataInControls(BaseConnectionDataSource dataSource, Exception exception, string subTitle, bool offlineModeAvailable)
        {
            LoadDataInControls(dataSource, exception == null ? string.Empty : exception.Message, subTitle, offlineModeAvailable);
        }

        public void LoadDataInControls(BaseConnectionDataSource dataSource, string message, string subTitle, bool offlineModeAvailable)
        {
            string name = dataSource == null ? string.Empty : dataSource.Name;
            // With a subtitle the text reads name, subtitle, a blank line, then the message;
            // without one, name then message. A null data source or exception leaves empty text in
            // its place.
            MessageText = string.IsNullOrEmpty(subTitle)
                ? string.Format("{0}{1}{2}", name, Environment.NewLine, message)
                : string.Format("{0}{1}{2}{1}{1}{3}", name, Environment.NewLine, subTitle, message);
            this.butOffline.Visible = offlineModeAvailable;
        }

        /// <summary>
        /// Retry is set as default explicitly; AddChoice alone would make Offline, the first
        /// non-Cancel button, the AcceptButton.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            AddChoice("butCancel", "Cancel", DialogResult.Cancel, null);
            this.butOffline = AddChoice("butOffline", "Offline", DialogResult.Ignore, null);
            AcceptButton = AddChoice("butRetry", "Retry", DialogResult.Retry, null);
            MessageImage = System.Drawing.SystemIcons.Error.ToBitmap();
            Name = "FrmConnectionError";
        }
    }
}
