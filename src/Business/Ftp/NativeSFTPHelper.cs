/*
 * Builds and uses Rebex SFTP sessions for a connection entry. GetSFtpConnection either returns the
 * given session while it is still connected and authenticated, or creates a new one. A new session
 * gets a log writer, event handlers, transfer type, speed limits, timeout and proxy, then
 * connects, logs in and optionally changes directory. Login tries, in order, an optional private
 * key, the stored password, the session password and then repeated prompts. Other members download
 * a file into memory, upload a stream, and map the connection's proxy and transfer settings to
 * Rebex values.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using Rebex.Net;

namespace Daldevel.RemoteDesktopManager.Business.Ftp
{
    public class NativeSFtpHelper
    {
        /// <summary>
        /// Reads the whole remote file into memory. An empty path returns null, and any error is
        /// logged silently and also returns null.
        /// </summary>
        public static MemoryStream GetFileStream(string fullPath, Rebex.Net.Sftp sftp)
        {
            if (string.IsNullOrEmpty(fullPath))
                return null;

            try
            {
                //read depending on Transfer Type
                Stream stream = sftp.GetDownloadStream(fullPath);
               
                // The whole download is buffered. A MemoryStream built over a byte array starts at
                // position 0, so callers can read it at once.
                var memoryStream = new MemoryStream(StreamUtils.ReadFully(stream));
                stream.Close();

                return memoryStream;
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
                return null;
            }
        }

        /// <summary>
        /// A null connection and any proxy type not listed here both map to ProxyType.None.
        /// </summary>
        public static ProxyType GetProxyType(FtpConnection ftpConnection)
        {
            if (ftpConnection == null)
                return ProxyType.None;

            switch (ftpConnection.ProxyType)
            {
                case FtpProxyType.Socks4:
                    return ProxyType.Socks4;
                case FtpProxyType.Socks4a:
                    return ProxyType.Socks4a;
                case FtpProxyType.Socks5:
                    return ProxyType.Socks5;
                case FtpProxyType.HttpConnect:
                    return ProxyType.HttpConnect;
                default:
                    return ProxyType.None;
            }
        }

        /// <summary>
        /// Convenience overload with no default path, no log and no event handlers.
        /// </summary>
        public static Rebex.Net.Sftp GetSFtpConnection(FtpConnection ftpConnection, Rebex.Net.Sftp sftp)
        {
            return GetSFtpConnection(ftpConnection, sftp, string.Empty, null, null, null, null, null, null );
        }

        /// <summary>
        /// Returns the passed session unchanged when it is still usable. Otherwise it builds a new
        /// Sftp object instead of reconnecting the old one.
        /// </summary>
        public static Rebex.Net.Sftp GetSFtpConnection(FtpConnection ftpConnection, Rebex.Net.Sftp sftp, String defaultPath, Action<String, Color> writeToLog, EnhancedRichTextBox txtLog,
            SftpTransferProgressEventHandler ftpTransferProgress,
            SftpStateChangedEventHandler ftpStateChanged, SftpBatchTransferProgressEventHandler ftpBatchTransferProgress,
            SftpBatchTransferProblemDetectedEventHandler ftpBatchTransferProblemDetected)
        {
            if (sftp != null)
            {
                try
                {
                    var state = sftp.State;
                    // Reading the state of a dropped session can throw. The catch then logs that
                    // the connection is being re-established and falls through to build a new
                    // session.
                    if (state != SftpState.Disconnected && sftp.GetConnectionState().Connected && sftp.IsAuthenticated)
                    {
                        return sftp;
                    }
                }
                catch (Exception)
                {
                    if (writeToLog != null)
                        writeToLog(MsgResources.ConnectionLostAttemptingReestablishConnection, NativeFtpLogWriter.COLORINFO);
                }
            }

            using (new WaitCursor())
            {
                sftp = new Rebex.Net.Sftp();

                // Log output goes to the rich text box, capped at the box's MaxLength, at the
                // connection's logging level.
                if (txtLog != null)
                    sftp.LogWriter = new NativeFtpLogWriter(txtLog, txtLog.MaxLength, ftpConnection.LoggingLevel);

                if (ftpTransferProgress != null)
                    sftp.TransferProgress += ftpTransferProgress;

                if (ftpStateChanged != null)
                    sftp.StateChanged += ftpStateChanged;

                if (ftpBatchTransferProgress != null)
                    sftp.BatchTransferProgress += ftpBatchTransferProgress;

                if (ftpBatchTransferProblemDetected != null)
                    sftp.BatchTransferProblemDetected += ftpBatchTransferProblemDetected;

                // Authentication requests from the server are handled by NativeFtpHelper.
                sftp.AuthenticationRequest += NativeFtpHelper.SessionAuthenticationRequest;
                sftp.TransferType = GetTransferType(ftpConnection);

                try
                {
                    sftp.MaxDownloadSpeed = ftpConnection.MaxDownloadSpeed;
                    sftp.MaxUploadSpeed = ftpConnection.MaxUploadSpeed;

                    if (ftpConnection.UseLargeBuffers)
                    {
                        sftp.Options |= SftpOptions.UseLargeBuffers;
                    }

                    // The connection stores its timeout in seconds and Rebex takes milliseconds,
                    // so 30 becomes 30000.
                    sftp.Timeout = ftpConnection.Timeout * 1000;
                    SetProxy(ftpConnection, sftp);

                    // A failed connect or login returns null. Those methods log anything
                    // unexpected themselves.
                    if (!SFtpConnect(ftpConnection, sftp))
                    {
                        return null;
                    }

                    if (!SFtpLogin(ftpConnection, sftp))
                    {
                        return null;
                    }

                    // The directory change happens only after login, because it needs an
                    // authenticated session.
                    if (!string.IsNullOrEmpty(defaultPath))
                        sftp.ChangeDirectory(defaultPath);

                    return sftp;
                }
                catch (Exception ex)
                {
                    if (writeToLog != null)
                    {
                        // An FtpException is shown as an info line and returns null. Any other
                        // exception is written with a "* " prefix in the error colour and also
                        // logged silently.
                        if (ex is FtpException)
                        {
                            writeToLog(ex.Message, NativeFtpLogWriter.COLORINFO);
                            return null;
                        }
                        writeToLog("* " + ex, NativeFtpLogWriter.COLORERROR);
                    }
                    
                    LogManager.LogSilentError(ex, true);
                    return sftp;
                }
            }
        }

        /// <summary>
        /// Only Ascii maps to Ascii. A null connection and every other value map to Binary.
        /// </summary>
        public static SftpTransferType GetTransferType(FtpConnection ftpConnection)
        {
            if (ftpConnection == null)
                return SftpTransferType.Binary;

            switch (ftpConnection.TransferType)
            {
                case FtpTransferType.Ascii:
                    return SftpTransferType.Ascii;
                case FtpTransferType.Binary:
                    return SftpTransferType.Binary;
                default:
                    return SftpTransferType.Binary;
            }
        }

        //put session data on server
        public static bool PutFileStream(MemoryStream sessionData, string fullPath, Rebex.Net.Sftp sftp)
        {
            // A null stream or an empty path returns false without contacting the server.
            if (sessionData == null || string.IsNullOrEmpty(fullPath))
                return false;

            try
            {
                //write depending on Transfer Type
                var re = sftp.PutFile(sessionData, fullPath);
               
                return re == 0;
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
                return false;
            }
        }

        /// <summary>
        /// Starts an asynchronous connect and polls it, pumping the message loop so the UI stays
        /// responsive. The short sleep keeps the loop from spinning a CPU core.
        /// </summary>
        public static bool SFtpConnect(FtpConnection ftpConnection, Rebex.Net.Sftp sftp)
        {
            try
            {
                var async = sftp.BeginConnect(ftpConnection.Host, ftpConnection.Port, null, null, null);

                while (!async.IsCompleted)
                {
                    Application.DoEvents();
                    Thread.Sleep(1);
                }

                // EndConnect raises any error from the connect attempt, and the catch below turns
                // that error into false.
                sftp.EndConnect(async);

                return true;
            }
            catch (Exception ex)
            {
                // An SftpException counts as an ordinary connection failure and is not logged.
                // Other exceptions are logged silently.
                if (!(ex is SftpException))
                    LogManager.LogSilentError(ex, true);

                return false;
            }
        }

        public static bool SFtpLogin(FtpConnection ftpConnection, Rebex.Net.Sftp sftp)
        {
            try
            {
                // A session that is already authenticated needs no further login.
                if (sftp.IsAuthenticated)
                    return true;

                // Anonymous connections are not supported here and always fail.
                if (ftpConnection.Anonymous)
                {
                    return false;
                }

                SshPrivateKey sshPrivateKey = null;
                //check private key
                if (!string.IsNullOrEmpty(ftpConnection.PrivateKeyFileName) || !string.IsNullOrEmpty(ftpConnection.SafePrivateKeyData))
                {
                    sshPrivateKey = RebexHelper.GetPrivateKey(ftpConnection.PrivateKeyFileName, ftpConnection.PrivateKeyData, ftpConnection.PrivateKeyPassPhrase);

                    if (sshPrivateKey == null)
                        return false;
                }

                //try the default password
                if (!ftpConnection.AlwaysAskForPassword && !string.IsNullOrEmpty(ftpConnection.Password))
                {
                    //try the default password, abord on error
                    if(!DoLogin(ftpConnection.UserName, ftpConnection.Password, sshPrivateKey, sftp))
                        return false;
                }

                //try the session password, if the password is wrong: no dialog, we use the session password silently
                if (!string.IsNullOrEmpty(ftpConnection.SessionPassword))
                {
                    // The result is ignored on purpose: the loop below checks IsAuthenticated and
                    // prompts only if this attempt did not succeed.
                    DoLogin(ftpConnection.UserName, ftpConnection.SessionPassword, sshPrivateKey, sftp);
                }

                //if the two failed, ask user for a valid password
                bool first = true;
                // Each pass asks for a password and tries it. Cancel (null) ends with false, and
                // an empty password is accepted only on the first pass.
                while (!sftp.IsAuthenticated)
                {
                    // The entered password is kept on the connection, so later logins try it
                    // silently as the session password.
                    ftpConnection.SessionPassword = GetPassword(ftpConnection);
                  
                    if (ftpConnection.SessionPassword == null) //user press cancel
                        return false;

                    //empty password not authorized
                    if (ftpConnection.SessionPassword == string.Empty && !first)
                        return false;

                    DoLogin(ftpConnection.UserName, ftpConnection.SessionPassword, sshPrivateKey, sftp);

                    first = false;
                }

                return true;
            }
            catch (Exception ex)
            {
                if(!(ex is SftpException))
                     LogManager.LogSilentError(ex, true);

                return false;
            }
        }

        /// <summary>
        /// Does nothing unless UseProxy is set. A proxy user name leads to a credential-bearing
        /// proxy with the chosen authentication; without one, only type, address and port are set.
        /// </summary>
        public static void SetProxy(FtpConnection ftpConnection, Rebex.Net.Sftp sftp)
        {
            if (ftpConnection.UseProxy)
            {
                if (ftpConnection.ProxyUserName.Length > 0)
                {
                    // An empty proxy password is replaced by null on the connection object itself,
                    // so the change persists beyond this call.
                    if (ftpConnection.ProxyPassword.Length == 0)
                        ftpConnection.ProxyPassword = null;

                    System.Net.NetworkCredential cred = null;
                    if (string.IsNullOrEmpty(ftpConnection.ProxyDomain))
                    {
                        cred = new System.Net.NetworkCredential(ftpConnection.ProxyUserName, ftpConnection.ProxyPassword);
                    }
                    else 
                    {
                        cred = new System.Net.NetworkCredential(ftpConnection.ProxyUserName, ftpConnection.ProxyPassword, ftpConnection.ProxyDomain);
                    }

                    ProxyAuthentication proxyAuth = ProxyAuthentication.None;
                    // Only Ntlm maps to an authentication scheme; every other setting leaves
                    // ProxyAuthentication.None.
                    if (ftpConnection.ProxyAuthentication == ProxyAuthenticationType.Ntlm)
                        proxyAuth = ProxyAuthentication.NtlmWindows;
                    

                    sftp.Proxy = new Proxy(GetProxyType(ftpConnection), proxyAuth, ftpConnection.ProxyUrl, ftpConnection.ProxyPort, ftpConnection.ProxyBypassOnLocal, cred);
                }
                else
                {
                    sftp.Proxy = new Proxy(GetProxyType(ftpConnection), ftpConnection.ProxyUrl, ftpConnection.ProxyPort);
                }
            }
        }

        /// <summary>
        /// Chooses the login form: password only when there is no key, key with a null password
        /// when the password is empty, and key plus password otherwise.
        /// </summary>
        private static bool DoLogin(string username, string password, SshPrivateKey sshPrivateKey, Rebex.Net.Sftp sftp)
        {
            try
            {
                if (sshPrivateKey == null)
                    sftp.Login(username, password);
                else if (string.IsNullOrEmpty(password))
                    sftp.Login(username, null, sshPrivateKey);
                else
                    sftp.Login(username, password, sshPrivateKey);

                return true;
            }
            catch (Exception ex)
            {
                if(!(ex is SftpException))
                    LogManager.LogSilentError(ex, true);

                return false;
            }
        }

        /// <summary>
        /// Returns null only when the user cancels the dialog. A null connection gives an empty
        /// string, and without AlwaysAskForPassword the stored password is returned.
        /// </summary>
        private static string GetPassword(FtpConnection ftpConnection)
        {
            if (ftpConnection == null)
                return string.Empty;

            if (ftpConnection.AlwaysAskForPassword)
            {
                using (FrmNativeFtpLogin frm = new FrmNativeFtpLogin())
                {
                    frm.UserName = ftpConnection.UserName;

                    // The dialog is owned by UIManager.OwnerForm, so it opens modal over the
                    // application.
                    if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                        return null;

                    return frm.Password; 
                }
            }

            return ftpConnection.Password;
        }

       
    }
}
