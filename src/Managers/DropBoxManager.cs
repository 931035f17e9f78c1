/*
 * Obtains a Dropbox OAuth1 access token for the app. One way is a confirmation dialog. The other
 * drives a hidden WinForms WebBrowser through the Dropbox authorization pages. The browser-driven
 * GetDropBoxToken navigates to the authorization URL and pumps messages in a polling loop. Each
 * DocumentCompleted event, and each poll with no pending load, calls CheckDocumentStatus, which
 * logs out a mismatched session, clicks the allow button, or fills the login or security-code form
 * after prompting the user. Progress lives in static fields shared by these methods. Both
 * overloads change ServicePointManager settings and restore them in finally.
 */
using System;
using System.Net;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using DropNet;
using DropNet.Exceptions;
using DropNet.Models;

namespace Daldevel.RemoteDesktopManager.Managers
{
	public static class DropBoxManager
	{
		#region Constants

		private const string ALLOW_ACCESS_ID = "allow_access"; // id allow dropbox to use curently connected account    
		private const string CODE_ID = "code"; // id of security code login field
		/// <summary>
		/// CODE_TAG and LOGIN_TAG are matched against a form's outer HTML to find form ids, while
		/// ERROR_MESSAGE_TAG, LOGOUT_TAG and ALLOW_ACCESS_ID are searched in the whole page text.
		/// </summary>
		private const string CODE_TAG = "ajax_verify_code";
		private const string ERROR_MESSAGE_TAG = "error-message";
		private const string LOGIN_TAG = "ajax_captcha_login";
		private const string LOGOUT_TAG = @"/logout?";
		private const string PASSWORD_ID = "login_password"; // id of password login field
		private const string USERNAME_ID = "login_email"; // id of username login field

		#endregion

		#region Properties

		public static string ApiKey
		{
			get { return "YOUR_DROPBOX_APP_KEY"; }
		}

		public static string AppSecret
		{
			get { return "YOUR_DROPBOX_APP_SECRET"; }
		} 

		/// <summary>
		/// True only when the focused element of the loaded page is named like the email field;
		/// false when there is no browser, document or focused element.
		/// </summary>
		private static bool IsLoginForm
		{
			get
			{
				if ((webBrowser == null) ||
					(webBrowser.Document == null) ||
					(webBrowser.Document.ActiveElement == null))
					return false;

				return webBrowser.Document.ActiveElement.Name == USERNAME_ID;
			}
		}

		private static bool IsSecurityCodeForm
		{
			get
			{
				if ((webBrowser == null) ||
					(webBrowser.Document == null) ||
					(webBrowser.Document.ActiveElement == null))
					return false;

				return webBrowser.Document.ActiveElement.Name == CODE_ID;
			}
		}

		/// <summary>
		/// Returns the id of the first form whose outer HTML contains LOGIN_TAG, or an empty string
		/// when no page is loaded or no form matches; the id is handed to WebConnection.FormId.
		/// </summary>
		private static string LoginFormID
		{
			get
			{
				if ((webBrowser == null) ||
					(webBrowser.Document == null))
					return string.Empty;

				foreach (HtmlElement form in webBrowser.Document.Forms)
				{
					if (form.OuterHtml.Contains(LOGIN_TAG)) return form.Id;
				}
				return string.Empty;
			}
		}

		private static string SecurtyCodeFormID
		{
			get
			{
				if ((webBrowser == null) ||
					(webBrowser.Document == null))
					return string.Empty;

				foreach (HtmlElement form in webBrowser.Document.Forms)
				{
					if (form.OuterHtml.Contains(CODE_TAG)) return form.Id;
				}
				return string.Empty;
			}
		}

		#endregion

		#region Fields

		/// <summary>
		/// Run state shared by the polling loop, the DocumentCompleted handler and
		/// CheckDocumentStatus; the browser-driven overload resets these flags at the start of each
		/// run.
		/// </summary>
		private static bool alreadyConfirm;
		private static bool alreadyLogin;
		private static DropNetClient dropNetclient;
		private static string email;
		private static bool forceNewSessionAfterLogout;
		private static bool inProgress;
		private static bool securityCodeSent;
		private static string urlRequest;
		private static bool useCurrentSession;
		private static bool userCanceled;
		private static UserLogin userLogin;
		/// <summary>
		/// True while a navigation is pending or a prompt is open, which keeps the polling loop
		/// from calling CheckDocumentStatus; the handler and the prompt methods clear it.
		/// </summary>
		private static bool waitDocumentCompleted;
		private static WebBrowser webBrowser;

		#endregion

		#region Methods

		/// <summary>
		/// Turns backslashes into forward slashes, so "Folder\Sub\a.rdm" becomes
		/// "Folder/Sub/a.rdm"; null or empty input gives an empty string.
		/// </summary>
		public static string FixupPath(string path)
		{
			if (string.IsNullOrEmpty(path)) return string.Empty;
			return path.Replace(@"\", @"/");
		}

		/// <summary>
		/// Lets the user authorize through FrmDropBoxWebConfirmation; any dialog result other than
		/// OK yields a result with Cancel set, and the saved network settings are restored even if
		/// the dialog throws.
		/// </summary>
		public static DropBoxLoginResult GetDropBoxToken(bool forceSsl3, bool forceExpect100Continue)
		{
			System.Net.SecurityProtocolType protocol = ServicePointManager.SecurityProtocol;
			bool expect100Continue = ServicePointManager.Expect100Continue;

			try
			{
				if (forceSsl3)
				{
					ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3;
				}
				ServicePointManager.Expect100Continue = forceExpect100Continue;

				UIManager.ShowWarningMessage(MsgResources.PleaseMakeSureToValidateWithTheRightCredentialUnderDropBox);
				dropNetclient = new DropNetClient(ApiKey, AppSecret, DropNetClient.AuthenticationMethod.OAuth1);
				userLogin = null;
				using (var form = new FrmDropBoxWebConfirmation(dropNetclient))
				{
					if (form.ShowDialog() == DialogResult.OK)
					{
						userLogin = form.UserLogin;
						return new DropBoxLoginResult(userLogin);
					}
					return new DropBoxLoginResult();
				}
			}
			finally
			{
				ServicePointManager.Expect100Continue = expect100Continue;
				ServicePointManager.SecurityProtocol = protocol;
			}
		}

		/// <summary>
		/// Returns null for an empty email, for an Unauthorized DropboxException and for any other
		/// exception, which is logged. A cancelled run returns a Cancel result; otherwise the
		/// result holds userLogin, which stays null when the access-token request failed.
		/// </summary>
		public static DropBoxLoginResult GetDropBoxToken(bool forceSsl3, bool forceExpect100Continue, string userEmail, bool currentSession)
		{
			if (string.IsNullOrEmpty(userEmail)) return null;

			useCurrentSession = currentSession;
			email = userEmail;
			var securityProtocol = ServicePointManager.SecurityProtocol;
			bool expect100Continue = ServicePointManager.Expect100Continue;

			using (new WaitCursor())
			{
				try
				{
					if (forceSsl3)
					{
						ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3;
					}
					ServicePointManager.Expect100Continue = forceExpect100Continue;

					WebBrowserManager.DisableClickSounds();
					// The browser is created once and kept across calls; removing the handler
					// before adding it keeps repeated calls from attaching it twice.
					if (webBrowser == null) webBrowser = new WebBrowser();
					webBrowser.DocumentCompleted -= webBrowser_DocumentCompleted;
					webBrowser.DocumentCompleted += webBrowser_DocumentCompleted;
					waitDocumentCompleted = true;

					alreadyConfirm = false;
					alreadyLogin = false;
					securityCodeSent = false;
					forceNewSessionAfterLogout = false;

					dropNetclient = new DropNetClient(ApiKey, AppSecret, DropNetClient.AuthenticationMethod.OAuth1);
					// The authorization URL is kept in urlRequest so the handler can return to it
					// after a forced logout.
					urlRequest = dropNetclient.GetTokenAndBuildUrl();
					userLogin = null;
					
					inProgress = true;
					userCanceled = false;
					webBrowser.ScriptErrorsSuppressed = true;
					webBrowser.Navigate(urlRequest);
					// DoEvents lets the browser load pages and raise DocumentCompleted on this
					// thread. The loop ends when an access-token callback clears inProgress or
					// when a prompt or error sets userCanceled. Between loads it calls
					// CheckDocumentStatus every 100 ms.
					while (inProgress && !userCanceled)
					{
						Application.DoEvents();
						System.Threading.Thread.Sleep(100);
						if (!waitDocumentCompleted && !userCanceled)
						{
							CheckDocumentStatus();
						}
					}

					webBrowser.DocumentCompleted -= webBrowser_DocumentCompleted;
					if (userCanceled) return new DropBoxLoginResult();

					return new DropBoxLoginResult(userLogin);
				}
				catch (Exception ex)
				{
					if (ex is DropboxException &&
						((DropboxException)ex).StatusCode == HttpStatusCode.Unauthorized)
					{
						UIManager.ShowMessage(MsgResources.UnableToConnectToDropboxPleaseVerifyYourEmailAndPassword);
						return null;
					}
					LogManager.LogSilentError(ex);
				}
				finally
				{
					WebBrowserManager.EnableClickSounds();
					ServicePointManager.Expect100Continue = expect100Continue;
					ServicePointManager.SecurityProtocol = securityProtocol;
				}
			}
			return null;
		}

		/// <summary>
		/// Takes at most one step per call, chosen from the page text. The step is one of: log out,
		/// click allow, fill the login form, fill the security-code form, or stop on an error
		/// marker. Failures and empty prompts set userCanceled, which ends the polling loop.
		/// </summary>
		private static void CheckDocumentStatus()
		{
			if ((webBrowser == null) ||
				(webBrowser.Document == null))
				return;


			// An allow page is refused when the page lacks the email, or when no login was made in
			// this run and the current session is not to be used. Example: useCurrentSession false
			// and no login yet, so even an allow page showing the email triggers a logout, and the
			// handler then reloads urlRequest.
			if (((!alreadyLogin) && (!useCurrentSession)) ||
				(!webBrowser.DocumentText.Contains(email)))
			{
				if (webBrowser.DocumentText.Contains(ALLOW_ACCESS_ID))
				{
					webBrowser.Navigate(GetLogoutUrl());
					waitDocumentCompleted = true;
					forceNewSessionAfterLogout = true;
					return;
				}
			}

			// Clicked at most once per run; the access token itself is requested by the handler
			// once the URL ends with authorize or authorize_submit.
			if (!alreadyConfirm && webBrowser.DocumentText.Contains(email) && webBrowser.DocumentText.Contains(ALLOW_ACCESS_ID))
			{
				WebBrowserManager.ClickElement(webBrowser.Document, ALLOW_ACCESS_ID);
				alreadyConfirm = true;

				return;
			}

			// The login form is filled once per run and only when focus is on the email field
			// rather than the code field; an empty password from the prompt is treated as a
			// cancel.
			if (!alreadyLogin && IsLoginForm && !IsSecurityCodeForm)
			{
				var pass = GetDropBoxPassword(email);
				if (string.IsNullOrEmpty(pass))
				{
					userCanceled = true;
					return;
				}

				var conn = new WebConnection();
				conn.AutoFillLogin = true;
				conn.ShowFavicon = false;
				conn.FormId = LoginFormID;
				conn.UserNameControlId = USERNAME_ID;
				conn.PasswordControlId = PASSWORD_ID;
				conn.SubmitControlId = "[SUBMIT]";
				conn.UserName = email;
				conn.Password = pass;

				bool result;
				WebBrowserManager.FillAutoLogin(webBrowser, conn, false, out result);

				if (!result)
				{
					UIManager.ShowErrorMessage(MsgResources.UnableToConnectToDropBox, false);
					userCanceled = true;
					return;
				}
				alreadyLogin = true;
			}
			else if (!securityCodeSent && !IsLoginForm && IsSecurityCodeForm)
			{
				var code = GetDropBoxSecurityCode();
				if (string.IsNullOrEmpty(code))
				{
					userCanceled = true;
					return;
				}

				var conn = new WebConnection();
				conn.AutoFillLogin = true;
				conn.ShowFavicon = false;
				conn.FormId = SecurtyCodeFormID;
				conn.UserNameControlId = CODE_ID;
				conn.UserName = code;
				conn.SubmitControlId = "[SUBMIT]";

				bool result;
				WebBrowserManager.FillAutoLogin(webBrowser, conn, false, out result);

				if (!result)
				{
					UIManager.ShowErrorMessage(MsgResources.UnableToConnectToDropBox, false);
					userCanceled = true;
					return;
				}

				securityCodeSent = true;
			}
			else if (webBrowser.DocumentText.Contains(ERROR_MESSAGE_TAG))
			{
				UIManager.ShowErrorMessage(MsgResources.UnableToValidateWithDropBox, false);
				userCanceled = true;
			}
		}

		/// <summary>
		/// Returns null unless the dialog is confirmed with OK; waitDocumentCompleted is set while
		/// the dialog is shown and cleared afterwards, so polling resumes once it closes.
		/// </summary>
		private static string GetDropBoxPassword(string userEmail)
		{
			waitDocumentCompleted = true;
			try
			{
				using (var frm = new FrmDropboxLogin())
				{
					frm.Email = userEmail;
					frm.ActionDescription = UIResources.butValidate;
					if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK) return null;
					return frm.Password;
				}
			}
			finally
			{
				waitDocumentCompleted = false;
			}
		}

		private static string GetDropBoxSecurityCode()
		{
			waitDocumentCompleted = true;
			try
			{
				using (var frm = new FrmDropboxSecurityCodeLogin())
				{
					frm.ActionDescription = UIResources.butValidate;
					if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK) return null;
					return frm.SecurityCode;
				}
			}
			finally
			{
				waitDocumentCompleted = false;
			}
		}

		/// <summary>
		/// Appends the page text from the first LOGOUT_TAG up to the next double quote to the base
		/// logout address. For example, a page containing href="/logout?t=x1" yields the suffix
		/// /logout?t=x1. Without a page or tag, the bare address is used.
		/// </summary>
		private static string GetLogoutUrl()
		{
			if ((webBrowser == null) ||
				(webBrowser.Document == null) ||
				(!webBrowser.DocumentText.Contains(LOGOUT_TAG)))
				return @"https://www.dropbox.com/logout?";

			var url = webBrowser.DocumentText.Remove(0, webBrowser.DocumentText.IndexOf(LOGOUT_TAG, StringComparison.Ordinal));
			url = url.Remove(url.IndexOf("\"", StringComparison.Ordinal));

			return @"https://www.dropbox.com/logout?" + url;
		}

		/// <summary>
		/// Clears the pending-load flag, reloads the authorization URL after a forced logout, then
		/// runs CheckDocumentStatus. When the URL ends with authorize or authorize_submit, it
		/// requests the access token asynchronously. Both callbacks clear inProgress so the loop
		/// ends, but only the success callback stores userLogin.
		/// </summary>
		private static void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			waitDocumentCompleted = false;
			if (forceNewSessionAfterLogout)
			{
				waitDocumentCompleted = true;
				forceNewSessionAfterLogout = false;
				alreadyLogin = false;
				webBrowser.Navigate(urlRequest);
			}
			CheckDocumentStatus();
			if (webBrowser.Url.AbsoluteUri.EndsWith("authorize_submit") || webBrowser.Url.AbsoluteUri.EndsWith("authorize"))
			{
				dropNetclient.GetAccessTokenAsync(login =>
				{
					userLogin = login;
					inProgress = false;
				}, error =>
				{
					UIManager.ShowErrorMessage(MsgResources.UnableToValidateWithDropBox, false);
					LogManager.LogSilentError(error.Response.Content);
					inProgress = false;
				});
			}
		}

		#endregion

		#region Nested Classes

		/// <summary>
		/// The parameterless constructor marks a cancelled attempt; the other carries the login
		/// with Cancel false, even when that login is null.
		/// </summary>
		public class DropBoxLoginResult
		{
			#region Properties

			public bool Cancel { get; private set; }
			public UserLogin Login { get; private set; }

			#endregion

			#region Constructors

			public DropBoxLoginResult(UserLogin login)
			{
				Login = login;
			}

			public DropBoxLoginResult()
			{
				Cancel = true;
			}

			#endregion
		}

		#endregion
	}
}
