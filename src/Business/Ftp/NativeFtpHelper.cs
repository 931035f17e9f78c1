using System;
using System.IO;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using Rebex.Net;

namespace Daldevel.RemoteDesktopManager.Business.Ftp
{
    /// <summary>
    /// Static helpers that open, authenticate and use a Rebex FTP connection for a stored FTP
    /// session.
    /// </summary>
    public class NativeFtpHelper
    {
        /// <summary>
        /// Reads the whole remote file into memory; errors are logged and give null.
        /// </summary>
        public static MemoryStream GetFileStream(string fullPath, Rebex.Net.Ftp ftp)
        {
            if (string.IsNullOrEmpty(fullPath) || ftp == null)
                return null;

            try
            {
                Stream stream = ftp.GetDownloadStream(fullPath);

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
        /// Returns the given connection while it is still signed in; otherwise connects and signs
        /// in again, and gives null when that fails or the user cancels the password prompt.
        /// </summary>
        public static Rebex.Net.Ftp GetFtpConnection(FtpConnection ftpConnection, Rebex.Net.Ftp ftp)
        {
            if (ftp != null)
            {
                if (ftp.IsAuthenticated)
                    return ftp;

                ftp.Dispose();
            }

            using (new WaitCursor())
            {
                ftp = new Rebex.Net.Ftp();

                // Session timeout is stored in seconds while Ftp.Timeout is milliseconds.
                ftp.Timeout = ftpConnection.Timeout * 1000;

                try
                {
                    FtpSecurity security = GetSecurity(ftpConnection);
                    if (security == FtpSecurity.Unsecure)
                    {
                        ftp.Connect(ftpConnection.Host, ftpConnection.Port);
                    }
                    else
                    {
                        if (ftpConnection.TlsParameters == null)
                        {
                            ftpConnection.TlsParameters = new TlsParameters();
                            ftpConnection.TlsParameters.CertificateVerifier = new NativeFtpCertificateVerifier();
                            ftpConnection.TlsParameters.CertificateRequestHandler = new NativeFtpRequestHandler();
                        }

                        ftp.Connect(ftpConnection.Host, ftpConnection.Port, ftpConnection.TlsParameters, security);
                    }

                    if (!FtpLogin(ftpConnection, ftp))
                    {
                        ftp.Dispose();
                        return null;
                    }

                    if (!string.IsNullOrEmpty(ftpConnection.Directory))
                        ftp.ChangeDirectory(ftpConnection.Directory);

                    return ftp;
                }
                catch (Exception ex)
                {
                    if (!(ex is FtpException))
                        LogManager.LogSilentError(ex, true);

                    ftp.Dispose();
                    return null;
                }
            }
        }

        /// <summary>
        /// Implicit encryption uses its own TLS port; both explicit kinds upgrade the command
        /// channel after connecting.
        /// </summary>
        public static FtpSecurity GetSecurity(FtpConnection ftpConnection)
        {
            switch (ftpConnection.Encryption)
            {
                case FtpEncryption.ImplicitEncryption:
                    return FtpSecurity.Implicit;
                case FtpEncryption.ExplicitSSLEncryption:
                case FtpEncryption.ExplicitTLSEncryption:
                    return FtpSecurity.Explicit;
                default:
                    return FtpSecurity.Unsecure;
            }
        }

        //put session data on server
        public static bool PutFileStream(MemoryStream sessionData, string fullPath, Rebex.Net.Ftp ftp)
        {
            if (sessionData == null || string.IsNullOrEmpty(fullPath) || ftp == null)
                return false;

            try
            {
                ftp.PutFile(sessionData, fullPath);
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
                return false;
            }
        }

        /// <summary>
        /// Asks the user for the answers the server prompts for (keyboard-interactive sign-in); the
        /// dialog writes them into the request items. It is shown on the UI thread.
        /// </summary>
        public static void SessionAuthenticationRequest(object sender, SshAuthenticationRequestEventArgs e)
        {
            Form owner = UIManager.OwnerForm;
            if (owner != null && owner.InvokeRequired)
            {
                owner.Invoke(new SshAuthenticationRequestEventHandler(SessionAuthenticationRequest), sender, e);
                return;
            }

            using (var frm = new FrmPromptAuthenticationRequest(e))
            {
                frm.ShowDialog(owner);
            }
        }

        private static bool DoLogin(string userName, string password, Rebex.Net.Ftp ftp)
        {
            try
            {
                ftp.Login(userName, password);
                return true;
            }
            catch (Exception ex)
            {
                if (!(ex is FtpException))
                    LogManager.LogSilentError(ex, true);

                return false;
            }
        }

        /// <summary>
        /// Anonymous sessions sign in as "anonymous"; otherwise the stored password, then the
        /// session password, then the user is asked until signed in or cancelled.
        /// </summary>
        private static bool FtpLogin(FtpConnection ftpConnection, Rebex.Net.Ftp ftp)
        {
            if (ftpConnection.Anonymous)
                return DoLogin("anonymous", string.Empty, ftp);

            if (!ftpConnection.AlwaysAskForPassword && !string.IsNullOrEmpty(ftpConnection.Password))
            {
                if (!DoLogin(ftpConnection.UserName, ftpConnection.Password, ftp))
                    return false;
            }

            if (!ftp.IsAuthenticated && !string.IsNullOrEmpty(ftpConnection.SessionPassword))
            {
                DoLogin(ftpConnection.UserName, ftpConnection.SessionPassword, ftp);
            }

            bool first = true;
            while (!ftp.IsAuthenticated)
            {
                using (FrmNativeFtpLogin frm = new FrmNativeFtpLogin())
                {
                    frm.UserName = ftpConnection.UserName;

                    if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                        return false;

                    ftpConnection.SessionPassword = frm.Password;
                }

                //empty password not authorized
                if (ftpConnection.SessionPassword == string.Empty && !first)
                    return false;

                DoLogin(ftpConnection.UserName, ftpConnection.SessionPassword, ftp);
                first = false;
            }

            return true;
        }
    }
}
