/*
 * Session add-on that opens a folder in Windows Explorer, either as an external explorer.exe
 * process or as an embedded frame, and edits its settings. All session settings travel as an XML
 * string that each method parses into a WindowsExplorerConfiguration. Getters read one field, and
 * setters change one field and return the reserialized XML. Both launch paths first store the
 * configured host, user name, domain and password in the Windows credential vault before anything
 * is opened.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class WindowsExplorerAddOn : BaseSessionAddOn4
    {
        #region Constants
        private const string APPLICATION_EXECUTABLE = "explorer.exe";
        /// <summary>
        /// Fixed identifier string; AddOnID parses it into a new Guid on each read.
        /// </summary>
        public const string ADDON_ID = "{2B657353-30DC-411a-891D-8874E457F35F}";
        #endregion

        #region Properties

        public override string AddOnDescription
        {
            get { return "Windows Explorer AddOn"; }
        }

        public override Guid AddOnID
        {
            get { return new Guid(ADDON_ID); }
        }

        public override Image LargeImage
        {
            get { return Resources.WindowsExplorerLarge; }
        }

        public override string Name
        {
            get { return "Windows Explorer"; }
        }

        public override Image SmallImage
        {
            get { return Resources.WindowsExplorerSmall; }
        }

        public override bool SupportCredentialRepository
        {
            get { return true; }
        }

        public override bool SupportCredentials
        {
            get { return true; }
        }

        public override bool SupportEmbedded
        {
            get { return true; }
        }
        #endregion

        #region Methods

        #region Static Methods

        /// <summary>
        /// Parses the settings itself, so callers pass the raw XML; ConnectExternal and
        /// CreateEmbeddedFrame both call it before opening anything.
        /// </summary>
        public static void PrepareCredentials(string parameters)
        {
            WindowsExplorerConfiguration conf = WindowsExplorerConfiguration.FromXml(parameters);

            WindowsCredentialManager.SetWindowsCredentialVault(conf.Host, conf.UserName, conf.Domain, conf.Password);
        }

        /// <summary>
        /// Wraps str in the quote string on both sides. For example, C:\Shared Files with the
        /// default double quote becomes "C:\Shared Files", which keeps a path containing spaces as
        /// a single command-line argument.
        /// </summary>
        public static string QuoteString(string str, string quote)
        {
            return quote + str + quote;
        }

        public static string QuoteString(string str)
        {
            return QuoteString(str, "\"");
        }

        #endregion

        public override Process ConnectExternal(string parameters)
        {
            WindowsExplorerConfiguration conf = WindowsExplorerConfiguration.FromXml(parameters);
            PrepareCredentials(parameters);

            // Explorer is asked to open the Folder setting, not Host.
            string quotedFolder = QuoteString(conf.Folder);
            // Explorer is located under the windir environment variable, with c:\Windows used when
            // that variable is unset or empty; for example, windir C:\Windows gives
            // C:\Windows\explorer.exe.
            string fileName = Environment.GetEnvironmentVariable("windir");
            if (string.IsNullOrEmpty(fileName))
            {
                fileName = @"c:\Windows";
            }

            fileName = FileUtils.Combine(fileName, APPLICATION_EXECUTABLE);

            // A missing executable shows a message and returns null instead of letting
            // Process.Start throw.
            if (!File.Exists(fileName))
            {
                UIManager.ShowMessage(MsgResources.UnableToFindWindowsExplorerExecutable);
                return null;
            }

            // Credentials were already stored by PrepareCredentials above, and the caller receives
            // the process to track.
            return Process.Start(fileName, quotedFolder); 
        }

        public override ISessionEditorUserControl CreateEditor()
        {
            return new FreWindowsExplorerConnectionSettings();
        }

        /// <summary>
        /// Only the credentials are prepared from the parameters here; the frame itself is created
        /// without them.
        /// </summary>
        public override IEmbeddedSessionUserControl CreateEmbeddedFrame(string parameters)
        {
            PrepareCredentials(parameters);

            return new FreEmbeddedWindowsExplorer();
        }

        public override string GetDomain(string parameters)
        {
            WindowsExplorerConfiguration conf = WindowsExplorerConfiguration.FromXml(parameters);
            return conf.Domain;
        }

        public override string GetHost(string parameters)
        {
            WindowsExplorerConfiguration conf = WindowsExplorerConfiguration.FromXml(parameters);
            return conf.Host;
        }

        public override string GetPassword(string parameters)
        {
            WindowsExplorerConfiguration conf = WindowsExplorerConfiguration.FromXml(parameters);
            return conf.Password;
        }

        public override string GetUserName(string parameters)
        {
            WindowsExplorerConfiguration conf = WindowsExplorerConfiguration.FromXml(parameters);
            return conf.UserName;
        }

        /// <summary>
        /// Setters do not change the parameters string in place, so the caller must keep the
        /// returned XML, which carries the changed field.
        /// </summary>
        public override string SetDomain(string parameters, string domain)
        {
            WindowsExplorerConfiguration conf = WindowsExplorerConfiguration.FromXml(parameters);
            conf.Domain = domain;
            return conf.ToXml();
        }

        /// <summary>
        /// Writes the given host into Folder, the value ConnectExternal opens, and returns the
        /// reserialized XML.
        /// </summary>
        public override string SetHost(string parameters, string host)
        {
            WindowsExplorerConfiguration conf = WindowsExplorerConfiguration.FromXml(parameters);
            conf.Folder = host;
            return conf.ToXml();
        }

        public override string SetPassword(string parameters, string password)
        {
            WindowsExplorerConfiguration conf = WindowsExplorerConfiguration.FromXml(parameters);
            conf.Password = password;
            return conf.ToXml(); 
        }

        public override string SetUserName(string parameters, string userName)
        {
            WindowsExplorerConfiguration conf = WindowsExplorerConfiguration.FromXml(parameters);
            conf.UserName = userName;
            return conf.ToXml(); 
        }

        #endregion
    }
}
