/*
 * Obtains a Windows Live Connect session for SkyDrive by driving a WebBrowser through the Live
 * sign-in pages with given credentials. GetLiveToken stores the credentials in static fields,
 * navigates to the authorize URL and pumps the message loop until inProgress becomes false. The
 * DocumentCompleted handler and two 500 ms timers move the flow forward. The flow ends with a
 * parsed session, an error message or a stored exception. All state is static, so only one sign-in
 * can run at a time, and each call first resets the flags and the session.
 */
using System;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Mjollnir.Live;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class SkyDriveHelper
    {
        private const string Locale = "en";

        private static readonly string[] LiveScopes = new[] { "wl.signin", "wl.skydrive", "wl.skydrive_update" };
        private static readonly System.Windows.Forms.Timer autoLoginTimer = new System.Windows.Forms.Timer();
        private static readonly System.Windows.Forms.Timer errorDetectionTimer = new System.Windows.Forms.Timer();

        /// <summary>
        /// alreadyLogin is set once credentials have been submitted, inProgress keeps
        /// GetLiveToken's wait loop running, and previousUri filters repeated completion events for
        /// the same page.
        /// </summary>
        private static bool alreadyLogin;
        private static bool inProgress;
        private static string liveID;
        private static string password;
        private static string previousUri = string.Empty;

        public static LiveConnectSession LiveSession { get; set; }

        public static Exception Error { get; private set; }

        private static WebBrowser WebBrowser { get; set; }

        public static LiveConnectSession GetLiveToken(string clientId, WebBrowser webBrowser, string webLiveID, string webPassword)
        {
            // A missing browser, client id or credential returns null before any state is changed.
            if (webBrowser == null || string.IsNullOrEmpty(clientId) || string.IsNullOrEmpty(webLiveID) || string.IsNullOrEmpty(webPassword))
            {
                return null;
            }

            liveID = webLiveID;
            password = webPassword;
            
            WebBrowser = webBrowser;
            var uri = LiveAuthHelper.Request.Create(clientId, LiveScopes, Mjollnir.Live.Controls.SignInDialog.RedirectUri, Locale);

            // Removing before adding keeps exactly one handler attached across repeated calls; the
            // timer subscriptions below follow the same pattern.
            WebBrowser.DocumentCompleted -= WebBrowser_DocumentCompleted;
            WebBrowser.DocumentCompleted += WebBrowser_DocumentCompleted;

            autoLoginTimer.Tick -= TimerAutoLogin_Tick;
            autoLoginTimer.Tick += TimerAutoLogin_Tick;
            autoLoginTimer.Interval = 500;
            
            errorDetectionTimer.Tick -= ErrorDetection_Tick;
            errorDetectionTimer.Tick += ErrorDetection_Tick;
            errorDetectionTimer.Interval = 500;

            alreadyLogin = false;
            inProgress = true;

            LiveSession = null;

            try
            {
                WebBrowserManager.DisableClickSounds();
                
                WebBrowser.Navigate(uri);
                
                // This is a busy wait on the UI thread. DoEvents lets navigation events and timer
                // ticks run, and Sleep(1) limits CPU use. The loop ends only when a handler clears
                // inProgress.
                while (inProgress)
                {
                    Application.DoEvents();
                    Thread.Sleep(1);
                }
            }
            finally
            {
                WebBrowserManager.EnableClickSounds();
            }

            // Null unless a redirect was parsed into a session; errors have been shown or left in
            // Error.
            return LiveSession;
        }

        private static void ErrorDetection_Tick(object sender, EventArgs e)
        {
            // Keeps ticking until a document exists, then checks it once.
            if (WebBrowser.Document == null)
            {
                return;
            }
            
            errorDetectionTimer.Stop();
            var strError = WebBrowserManager.GetValueByID(WebBrowser.Document, "idTd_Tile_ErrorMsg_Login");

            // A non-empty error element ends the wait; an empty one leaves the flow to later
            // navigations.
            if (!string.IsNullOrEmpty(strError))
            {
                UIManager.ShowErrorMessage(strError, false);
                inProgress = false;
            }
        }

        private static string ExtractUrlStartingWith(string webPage, string prefix)
        {
            if (string.IsNullOrEmpty(webPage) || string.IsNullOrEmpty(prefix))
            {
                return null;
                
            }
            
            var index = webPage.IndexOf(prefix);
            
            if (index < 0)
            {
                return null;
                
            }
            
            var url = webPage.Remove(0, index);
            index = url.IndexOf("\"");
            
            url = url.Remove(index);
            
            return url;
        }

        private static void TimerAutoLogin_Tick(object sender, EventArgs e)
        {
            // One-shot: the timer starts again only on the next arrival at the login page.
            autoLoginTimer.Stop();
            
            var webConnection = new WebConnection
            {
                UserNameControlId = "[USERNAME]",
                PasswordControlId = "[PASSWORD]",
                SubmitControlId = "[SUBMIT]",
                UserName = liveID,
                Password = password
            };

            bool bProceeded;
            // When bProceeded is false the credentials were not sent, so alreadyLogin stays false.
            WebBrowserManager.FillAutoLogin(WebBrowser, webConnection, false, out bProceeded);
            
            if (!bProceeded)
            {
                UIManager.ShowErrorMessage(MsgResources.UnableToSendLoginInformations);
                
                return;
                
            }
            
            alreadyLogin = true;
        }

        private static void WebBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            var currentBrowser = sender as WebBrowser;

            if (currentBrowser == null)
            {
                return;
            }

            // The same page can raise DocumentCompleted more than once; only the first event for a
            // URL is handled.
            if (previousUri == currentBrowser.Url.AbsoluteUri)
            {
                return;
            }
            
            previousUri = currentBrowser.Url.AbsoluteUri;

            if (currentBrowser.Url.AbsoluteUri.Contains("authorize?"))
            {
                string strPage = HttpUtility.HtmlDecode(currentBrowser.DocumentText);
                
                // Before credentials are sent, the authorize page leads to the logout link
                // extracted from its HTML.
                if (!alreadyLogin)
                {
                    string strLogoutUrl = ExtractUrlStartingWith(strPage, "http://login.live.com/logout.srf?");
                    
                    currentBrowser.Navigate(strLogoutUrl);
                }
                else
                {
                    // After sign-in, the page must contain the account name and a clickable submit
                    // control, and the click continues the flow; anything else ends it with an
                    // error.
                    if (strPage != null && strPage.Contains(liveID))
                    {
                        if (WebBrowserManager.ClickElement(currentBrowser.Document, "[SUBMIT]"))
                        {
                            return;
                        }
                    }

                    UIManager.ShowErrorMessage(MsgResources.UnableToOpenSkyDriveSessionPleaseVerifyYourSetting);
                    
                    inProgress = false;
                }

                return;
            }
            
            if (currentBrowser.Url.AbsoluteUri.Contains("https://login.live.com/login"))
            {
                // Reaching the login page again after credentials were submitted is treated as a
                // failed sign-in.
                if (alreadyLogin)
                {
                    UIManager.ShowErrorMessage(MsgResources.UnableToOpenSkyDriveSessionPleaseVerifyYourSetting);
                    inProgress = false;
                }
                else
                {
                    autoLoginTimer.Start();
                }

                return;
                
            }
            
            if (currentBrowser.Url.AbsoluteUri.Contains("https://login.live.com/ppsecure/post.srf?"))
            {
                // After the credential post, the error timer checks the resulting page for a login
                // error message.
                errorDetectionTimer.Start();
                return;
            }

            var uri = e.Url;

            try
            {
                LiveConnectSession session;

                // Any other page is tried as the redirect that carries the token; a page that does
                // not parse leaves the loop running.
                if (LiveAuthHelper.Response.TryParse(uri, Mjollnir.Live.Controls.SignInDialog.RedirectUri, out session))
                {
                    LiveSession = session;
                    inProgress = false;
                }

            }
            catch (Exception ex)
            {
                // An exception is kept in Error and ends the wait, so GetLiveToken returns null.
                Error = ex;
                inProgress = false;
            }
        }
    }
}
