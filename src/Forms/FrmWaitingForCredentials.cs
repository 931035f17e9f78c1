using System;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmWaitingForCredentials : FrmBorder
    {
        /// <summary>
        /// Serves the credential page for one form and keeps a reference back to it, so a valid
        /// POST can finish the dialog.
        /// </summary>
        public class HttpCredentialServer : HttpServer
        {
            public HttpCredentialServer(int port, string credentialName, string connectionName, FrmWaitingForCredentials parent)
                : base(port)
            {
                CredentialName = credentialName;
                ConnectionName = connectionName;
                this.Parent = parent;
                // A new token is made for each server instance, so only a form served by this
                // instance can post credentials that are accepted.
                this.formToken = CreateFormToken();
            }

            /// <summary>
            /// Name of the hidden input that carries the token back in the POST body.
            /// </summary>
            private const string TokenParam = "FormToken";
            private readonly string formToken;

            private static string CreateFormToken()
            {
                var bytes = new byte[32];
                using (var rng = new RNGCryptoServiceProvider())
                {
                    rng.GetBytes(bytes);
                }
                // BitConverter gives 32 bytes as 95 characters like "3F-A0-…"; removing the dashes
                // leaves 64 uppercase hex characters, which go into the value attribute with no
                // encoding.
                return BitConverter.ToString(bytes).Replace("-", "");
            }

            public static string Password { get; set; }
            public static string UserName { get; set; }
            public string ConnectionName { get; set; }
            public string CredentialName { get; set; }
            public FrmWaitingForCredentials Parent { get; private set; }
           
            /// <summary>
            /// Every GET, whatever its path, gets the status line and a blank login form; passing
            /// null removes the message placeholder.
            /// </summary>
            protected override void HandleGetRequest(HttpProcessor httpProcessor)
            {
                httpProcessor.WriteSuccess();
                this.WriteLoginHtml(httpProcessor, null);
            }

            /// <summary>
            /// The body is form-urlencoded, e.g. "Username=admin&amp;Password=x&amp;FormToken=…"
            /// parses into three keys. A missing token reads as null, and a missing or wrong token
            /// fails the ordinal, case-sensitive comparison, so the blank form is served again.
            /// </summary>
            protected override void HandlePostRequest(HttpProcessor httpProcessor, StreamReader input)
            {
                string data = input.ReadToEnd();
                var row = HttpUtility.ParseQueryString(data); 
                if (!String.Equals(row[TokenParam], this.formToken, StringComparison.Ordinal))
                {
                    httpProcessor.WriteSuccess();
                    this.WriteLoginHtml(httpProcessor, null);
                }
                else if (String.IsNullOrEmpty(row[0]) || String.IsNullOrEmpty(row[1]))
                {
                    // row[0] and row[1] are the first two posted fields by position, which in this
                    // page's form are the user name and password inputs; if either is empty, the
                    // form comes back with the message and nothing reaches the dialog.
                    this.WriteLoginHtml(httpProcessor, "Values are required");
                }
                else
                {
                    // This is the only branch that passes credentials on; WriteSuccessHtml writes
                    // the confirmation page and then hands the values to the form.
                    httpProcessor.WriteSuccess();
                    this.WriteSuccessHtml(httpProcessor, data);
                }
            }

            private void WriteLoginHtml(HttpProcessor p, string message)
            {
                var s =
@"<!DOCTYPE html PUBLIC ""-//W3C//DTD XHTML 1.0 Transitional//EN"" ""http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd"">
<html xmlns=""http://www.w3.org/1999/xhtml"">
<head>
    <title>Remote Desktop Manager - Credentials</title>
    <link href=""http://cdn.vendor.example/web/css/main/reset.css"" rel=""stylesheet"" type=""text/css"" />
	<link href=""http://cdn.vendor.example/web/css/rdmo/main.css"" rel=""stylesheet"" type=""text/css"" />
	<link href=""http://cdn.vendor.example/web/css/main/main.css"" rel=""stylesheet"" type=""text/css"" />
	
	<link rel=""icon"" type=""image/x-icon"" href=""http://www.product.example/favicon.ico"" />
    <!--[if IE]><link rel=""shortcut icon"" type=""image/x-icon"" href=""http://www.product.example/favicon.ico"" /><![endif]-->
</head>
<body>
    <div class=""page"">
		<div id=""header"" style=""left: 0px;"">
			<ul id=""MainMenu"">
				<li id=""mm-devo"">
					<a href=""http://www.vendor.example/"">Daldevel</a>
				</li>
			</ul>
        </div>
        <div id=""main"">        
            <div class=""homeBox blue"" style=""width: 500px; margin: 0 auto;"">
			<form method=""post"" action="""">
				<ul class=""loginform"">
						<li>
							<label for=""txtUserName"">Session Name</label>
							<div style=""position: relative;"">$SESSION$</div>
						</li>
						<li>
							<label for=""txtPassword"">Credential Name</label>
							<div style=""position: relative;"">$CREDENTIAL$</div>
						</li>
						<li style=""width: 100%;"">
						
							<h4>Please enter your credentials</h4>
						</li>
						<li>
							<label for=""txtUserName"">User name</label>
							<div style=""position: relative;""><input type=""text"" id=""txtUserName"" style=""width:90%"" name=""$USERNAME$"" /></div>
						</li>
						<li>
							<label for=""txtPassword"">Password</label>
							<div style=""position: relative;""><input type=""password"" style=""width:90%"" id=""txtPassword"" name=""$PASSWORD$"" /></div>
						</li>
						<li style=""text-align: right; width: 100%;"">
							<input type=""hidden"" name=""$TOKENNAME$"" value=""$TOKEN$"" />
							<input type=""submit"" class=""button small"" id=""butSubmit"" value=""Submit""/>
						</li>
						<li style=""width: 100%; font-size: 10px; line-height: 14px;"">
							$MESSAGE$
						</li>
					</ul>
				</form>
			</div>
        </div>
    </div>
</body>
</html>
";
                // The connection and credential names come from the caller, so they are
                // HTML-encoded; the token and field names are constants or hex and are inserted as
                // they are.
                s = s.Replace("$SESSION$", HttpUtility.HtmlEncode(ConnectionName));
                s = s.Replace("$CREDENTIAL$", HttpUtility.HtmlEncode(CredentialName));
                s = s.Replace("$TOKENNAME$", TokenParam);
                s = s.Replace("$TOKEN$", this.formToken);
                s = s.Replace("$USERNAME$", UserNameParam);
                s = s.Replace("$PASSWORD$", PasswordParam);
                // string.Replace with a null new value deletes the placeholder, so a null message
                // leaves that list item empty.
                s = s.Replace("$MESSAGE$", message);
                p.OutputStream.WriteLine(s);
            }

            private void WriteSuccessHtml(HttpProcessor p, string data)
            {
// The confirmation is written before the values are handed on, because closing the form runs
// StopServer, which stops the server and aborts its thread. The page's script tries to close the
// tab after 15000 ms, which is 15 seconds.
p.OutputStream.WriteLine(

@"<!DOCTYPE html PUBLIC ""-//W3C//DTD XHTML 1.0 Transitional//EN"" ""http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd"">
<html xmlns=""http://www.w3.org/1999/xhtml"">
<head>
    <title>Remote Desktop Manager - Credentials</title>
    <link href=""http://cdn.vendor.example/web/css/main/reset.css"" rel=""stylesheet"" type=""text/css"" />
	<link href=""http://cdn.vendor.example/web/css/rdmo/main.css"" rel=""stylesheet"" type=""text/css"" />
	<link href=""http://cdn.vendor.example/web/css/main/main.css"" rel=""stylesheet"" type=""text/css"" />
	
	<link rel=""icon"" type=""image/x-icon"" href=""http://www.product.example/favicon.ico"" />
    <!--[if IE]><link rel=""shortcut icon"" type=""image/x-icon"" href=""http://www.product.example/favicon.ico"" /><![endif]-->
</head>
<body onload=""setTimeout(CloseWithWindowOpenTrick, 15000)"">

    <script type=""text/javascript"">
        function CloseWithWindowOpenTrick() {
            var objWindow = window.open(location.href, ""_self"");
            self.close();
            objWindow.close();
        }  
    </script>

    <div class=""page"">
		<div id=""header"" style=""left: 0px;"">
			<ul id=""MainMenu"">
				<li id=""mm-devo"">
					<a href=""http://www.vendor.example/"">Daldevel</a>
				</li>
			</ul>
        </div>
        <div id=""main"">
			<div class=""homeBox blue"" style=""width: 500px; margin: 0px auto; padding: 62px 20px;"">
            <p><strong>Remote Desktop Manager will now process your credentials...</strong></p>
            <p style=""margin-bottom: 15px;"" >
                You can return to Remote Desktop Manager Client. 
				This page will close automatically in 15 seconds.</p>
            <p><a href=""#"" class=""button small"" onclick=""CloseWithWindowOpenTrick()"">Close Now</a></p>
			</div>
		</div>
    </div>
</body>
</html>
");
                var row = HttpUtility.ParseQueryString(data);      

                // Looks up the same constants that were written as input names in the login page,
                // so the keys match the posted fields.
                this.Parent.SetCredentials(row[FrmWaitingForCredentials.UserNameParam], row[FrmWaitingForCredentials.PasswordParam]);

                base.IsActive = false;
            }
        }
        
        /// <summary>
        /// Each constant is used twice, as an input name in the generated HTML and as the key read
        /// back from the POST, so changing it changes both.
        /// </summary>
        private const string PasswordParam = "Password";
        private const string UserNameParam = "Username";
        private readonly int port;
        private readonly WebBrowserApplication webBrowserApplication;
        /// <summary>
        /// Created in StartServer when the form loads and released through StopServer when it
        /// closes.
        /// </summary>
        private FrmWaitingForCredentials.HttpCredentialServer server;
        private Thread thread;
     
        public FrmWaitingForCredentials()
        {
        }

        /// <summary>
        /// The names are shown on the web page, the port is where the server listens, and
        /// webBrowserApplication selects the browser that opens the page.
        /// </summary>
        public FrmWaitingForCredentials(string credentialName, string connectionName, int port, Image image, WebBrowserApplication webBrowserApplication)
        {
            this.webBrowserApplication = webBrowserApplication;
            this.CredentialName = credentialName;
            this.ConnectionName = connectionName;
            this.port = port;

            if (image != null)
            {
                // This depends on imApplication having already been created by InitializeComponent
                // through DoInitializeComponent; a null image keeps the designer's default icon.
                this.imApplication.Image = image;
            }
        }

        public string ConnectionName { get; private set; }
        public string CredentialName { get; private set; }
        public string Password { get; private set; }
        public string UserName { get; private set; }

        /// <summary>
        /// Called from the server thread after a valid POST. The properties, the OK result and
        /// Close are all set inside the delegate given to ThreadManager.Invoke, not directly on the
        /// calling thread.
        /// </summary>
        public void SetCredentials(string userName, string password)
        {
            ThreadManager.Invoke(new MethodInvoker(() =>
            {
                this.UserName = userName;
                this.Password = password;
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }));
        }

        /// <summary>
        /// The base setup runs first, then the designer layout that creates this form's controls.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
        }

        /// <summary>
        /// Runs for every kind of close (Cancel, Escape, or SetCredentials), so the listener never
        /// outlives the dialog.
        /// </summary>
        private void FrmWaitingForCredentials_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.StopServer();
        }

        private void FrmWaitingForCredentials_Load(object sender, EventArgs e)
        {
            this.StartServer();
        }

        /// <summary>
        /// Load runs before Shown, so the server already exists when the first timer tick reads its
        /// port.
        /// </summary>
        private void FrmWaitingForCredentials_Shown(object sender, EventArgs e)
        {
            this.timer.Enabled = true;
        }

        private void StartServer()
        {
            this.server = new HttpCredentialServer(this.port, this.CredentialName, this.ConnectionName, this);
            // Start runs on a separate thread, which leaves the UI thread free to run the dialog.
            this.thread = new Thread(this.server.Start);
            thread.Start();
        }

        /// <summary>
        /// Each null check covers a close that happens before StartServer has set that field. Any
        /// exception from stopping or aborting is discarded so the close still completes.
        /// </summary>
        private void StopServer()
        {
            try
            {
                if (this.server != null)
                {
                    this.server.Stop();
                }

                if (this.thread != null)
                {
                    this.thread.Abort();
                }
            }
            catch
            {
            }
            
        }

        private void butFocusWebForm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Turning the timer off first makes the 500 ms timer fire once, so only one browser
            // window is opened.
            this.timer.Enabled = false;
            string s = string.Format("http://127.0.0.1:{0}/{1}/login.aspx", this.server.Port, this.CredentialName);
            WebBrowserConnector.OpenBrowser(null, null, s, this.webBrowserApplication, OpenConnectionMode.Default);
        }
    }
}
