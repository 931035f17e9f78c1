/*
 * Shows tray notifications in two styles: custom TrayNotifier popups built from a NotifierData,
 * and DevExpress AlertControl tooltips anchored to the main form. Initialize calls NotifyTrial,
 * which acts only for trial registrations. It builds a NotifierData with a progress bar of
 * remaining days and hands it to Show. Show stores the notification's URL in the popup's Tag so
 * the content click handler can open it through TrackingManager. The AlertControl is created on
 * first use and reused afterwards.
 */
using DevExpress.XtraBars.Alerter;
using System;
using System.Drawing;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class TrayNotifierManager
    {
        #region Members

        /// <summary>
        /// Passed with every background and close bitmap as the transparency colour argument.
        /// </summary>
        private static readonly Color transparencyColor = Color.FromArgb(255, 0, 255);
        private static AlertControl alertControl;

        #endregion

        #region Methods

        public static void Initialize()
        {
            NotifyTrial();
        }

        /// <summary>
        /// Creates and configures the shared AlertControl on first access and returns that same
        /// instance afterwards; the BeforeFormShow handler is attached only once, at creation.
        /// </summary>
        private static AlertControl Alert
        {
            get
            {
                if (alertControl == null)
                {
                    alertControl = new AlertControl
                    {
                        ShowPinButton = false,
                        ShowCloseButton = false,
                    };
                    alertControl.LookAndFeel.UseDefaultLookAndFeel = false;
                    alertControl.LookAndFeel.SkinName = "DevExpress Style";
                    alertControl.FormShowingEffect = AlertFormShowingEffect.SlideVertical;
                    alertControl.BeforeFormShow += AlertControlOnBeforeFormShow;
                }
                return alertControl;
            }
        }
        #endregion

        #region Methods

        public static void NotifyTrial()
        {
            if (RegistrationManager.IsTrial)
            {
                string text = string.Format(
                    Properties.MsgResources.TrialExpireInXDaysTrayNotifier, RegistrationManager.TrialRemainingDays);

                var notiferData = new NotifierData();
                notiferData.Text = text;
                notiferData.Url = ApplicationManager.Descriptor.WebSiteBuy;
                notiferData.ProgressWidth = 200;
                // The bar is scaled out of 30 and filled with the remaining days; for example, 12
                // days left shows 12 of 30.
                notiferData.ProgressMaxValue = 30;
                notiferData.ContentCenter = true;
                // Keeps the default content area's position and width but takes 30 pixels off its
                // height.
                notiferData.ContentRectangle = new Rectangle(notiferData.ContentRectangle.X,
                    notiferData.ContentRectangle.Y, notiferData.ContentRectangle.Width,
                    notiferData.ContentRectangle.Height - 30);
                notiferData.ProgressValue = RegistrationManager.TrialRemainingDays;
                
                Show(notiferData);
            }
        }

        public static void Show(NotifierData notifierData)
        {
            // Any exception while building or showing the popup is swallowed, so no popup appears
            // and nothing is logged.
            try
            {
                var taskbarNotifier = new TrayNotifier();

                // Background priority is the in-memory image first, then the file if its name is
                // set and it exists, and otherwise the application's default tray background.
                if (notifierData.InternalImage != null)
                {
                    taskbarNotifier.SetBackgroundBitmap(notifierData.InternalImage, transparencyColor);
                }
                else if (string.IsNullOrEmpty(notifierData.FileName) == false &&
                         System.IO.File.Exists(notifierData.FileName))
                {
                    var bmp = Image.FromFile(notifierData.FileName) as Bitmap;
                    taskbarNotifier.SetBackgroundBitmap(bmp, transparencyColor);
                }
                else
                {
                    taskbarNotifier.SetBackgroundBitmap(ApplicationManager.Descriptor.TrayNotifierBackground,
                        transparencyColor);
                }
                taskbarNotifier.SetCloseBitmap(Properties.Resources.TrayNotifierClose, transparencyColor,
                    new Point(287, 6));
                taskbarNotifier.ContentRectangle = notifierData.ContentRectangle;
                taskbarNotifier.ContentNormalColor = Color.White;
                taskbarNotifier.ContentCenter = notifierData.ContentCenter;
                taskbarNotifier.TitleRectangle = notifierData.TitleRectangle;
                taskbarNotifier.TitleClickable = false;
                taskbarNotifier.TitleNormalColor = Color.White;
                // The URL travels in Tag so TaskbarNotifierOnContentClick can read it back from
                // the sender.
                taskbarNotifier.Tag = notifierData.Url;
                taskbarNotifier.ContentClick += TaskbarNotifierOnContentClick;
                // A progress bar is drawn only when ProgressWidth is positive.
                if (notifierData.ProgressWidth > 0)
                {
                    taskbarNotifier.SetProgress(notifierData.ProgressValue, notifierData.ProgressMaxValue,
                        notifierData.ProgressWidth);
                }

                string title = notifierData.Title;
                // A null or empty title falls back to the application name.
                if (string.IsNullOrEmpty(title))
                {
                    title = ApplicationManager.ApplicationName;
                }

                taskbarNotifier.Show(title, notifierData.Text, 250, notifierData.TimeToStay, 250);
            }
            catch
            {
            }
        }

        public static void ShowStatusToolTip(string title, string message, Image image)
        {
            // The leading line break puts the message on its own line below the title.
            Alert.Show(UIManager.FrmMainAsForm(), title, "\r\n" + message, image);
        }

        #endregion

        #region Events Handlers

        /// <summary>
        /// Runs before each alert is shown, fixing its width at 300 and making it fully opaque.
        /// </summary>
        private static void AlertControlOnBeforeFormShow(object sender, AlertFormEventArgs e)
        {
            e.AlertForm.Width = 300;
            e.AlertForm.OpacityLevel = 1;
        }

        /// <summary>
        /// Ignores clicks from senders that aren't a TrayNotifier or whose Tag holds no URL.
        /// </summary>
        private static void TaskbarNotifierOnContentClick(object sender, EventArgs eventArgs)
        {
            var trayNotifier = sender as TrayNotifier;

            if (trayNotifier == null) { return; }

            var url = trayNotifier.Tag as string;

            if (string.IsNullOrEmpty(url)) { return; }

            TrackingManager.OpenUrl(url, TrackingManager.CampaignTaskbar);
        }

        #endregion
    }
}
