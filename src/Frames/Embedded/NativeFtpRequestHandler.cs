/*
 * Supplies a client certificate chain when a TLS server asks for one. The answer is cached per
 * server, keyed by the hash of the server's leaf certificate, so later requests to the same server
 * return it without asking. Otherwise candidates come from the "MY" certificate store, filtered by
 * the issuers the server names when it names any, and the user picks one in a modal dialog.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Forms;
using Rebex.Net;
using Rebex.Security.Certificates;
namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    public class NativeFtpRequestHandler : ICertificateRequestHandler
    {
        /// <summary>
        /// A stored value may be null when the user confirmed without choosing a certificate; later
        /// requests then return null without prompting.
        /// </summary>
        static readonly Hashtable chosenCertificates = new Hashtable();

        #region ICertificateRequestHandler Members

        public CertificateChain Request(TlsSocket socket, DistinguishedName[] issuers)
        {
            string hash = BitConverter.ToString(socket.ServerCertificate.LeafCertificate.GetCertHash());

            if (chosenCertificates.Contains(hash))
                return chosenCertificates[hash] as CertificateChain;
            
            var certStore = new CertificateStore("MY");
            Certificate[] certs;
            if (issuers.Length > 0)
            {
                certs = certStore.FindCertificates(issuers, CertificateFindOptions.Default);
            }
            else
            {
                certs = certStore.FindCertificates(CertificateFindOptions.Default);
            }

            // With no candidates the method returns null without caching, so the store is searched
            // again on the next request.
            if (certs.Length == 0)
                return null;

            var frmSftpNativeRequestHandler = new FrmNativeFtpRequestHandler();
            frmSftpNativeRequestHandler.LoadData(certs);


            // Only OK is cached; cancelling returns null and stores nothing, so the user is asked
            // again next time.
            if (frmSftpNativeRequestHandler.ShowDialog() == DialogResult.OK)
            {
                CertificateChain certificate = null;
                if (frmSftpNativeRequestHandler.Certificate != null)
                {
                    certificate = CertificateChain.BuildFrom(frmSftpNativeRequestHandler.Certificate);
                }
                chosenCertificates.Add(hash, certificate);
                return certificate;
            }

            return null;
        }

        #endregion
    }
}
