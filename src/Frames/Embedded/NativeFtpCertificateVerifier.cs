/*
 * Decides whether to accept a server's TLS certificate during an FTP connection. A chain that
 * validates is accepted at once. Otherwise each failed validation flag becomes a line of text and,
 * unless the leaf certificate's hash was accepted earlier, a modal dialog shows those lines with
 * the certificate's details. The user's acceptance is remembered in a static table shared by all
 * instances, and the user may also add the chain's root to the trusted root store. A refusal is
 * turned into an acceptance code by testing the validation flags in a fixed order.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Rebex.Net;
using Rebex.Security.Certificates;
namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    public class NativeFtpCertificateVerifier : ICertificateVerifier
    {
        /// <summary>
        /// Keys are the hyphen-separated hex text of the leaf certificate hash and values are the
        /// certificate; being static, an acceptance holds for every verifier in the process.
        /// </summary>
        static readonly Hashtable acceptedCertificates = new Hashtable();

        #region ICertificateVerifier Members

        public TlsCertificateAcceptance Verify(TlsSocket socket, string commonName, CertificateChain certificateChain)
        {
            // A passing result returns before the remembered-hash lookup, so the table only
            // matters for chains that fail validation.
            var result = certificateChain.Validate(commonName, ValidationOptions.None);
            if (result.Valid)
                return TlsCertificateAcceptance.Accept;

            var problems = result.Status;
            // Status is a flags value, so walking every defined member finds each set flag; two
            // problems yield two message lines.
            var enumValues = (ValidationStatus[])Enum.GetValues(typeof(ValidationStatus));

            bool isSelfSigned = false;

            StringBuilder errorMessage = new StringBuilder();

            for (int i = 0; i < enumValues.Length;i++)
            {
                if ((problems & enumValues[i]) == 0)
                    continue;
                
                problems ^= enumValues[i];

                string errorDescription;
                switch (enumValues[i])
                {
                    case ValidationStatus.TimeNotValid:
                        errorDescription = MsgResources.ServerCertificateHasExpiredOrIsNotValidYet;
                        break;
                    case ValidationStatus.Revoked:
                        errorDescription = MsgResources.ServerCertificateHasBeenRevoked;
                        break;
                    case ValidationStatus.UnknownCA:
                        errorDescription = MsgResources.ServerCertificateWasIssuedByAnUnknownAuthority;
                        break;
                    case ValidationStatus.RootNotTrusted:
                        errorDescription = MsgResources.ServerCertificateWasIssuedByAnUntrustedAuthority;
                        // An untrusted root that is present in the chain is treated as
                        // self-signed, which shows the button for adding that root to the trusted
                        // store; without a root certificate the button stays hidden.
                        if (certificateChain.RootCertificate != null)
                            isSelfSigned = true;
                        break;
                    case ValidationStatus.IncompleteChain:
                        errorDescription = MsgResources.ServerCertificateDoesNotChainUpToATrustedRootAuthority;
                        break;
                    case ValidationStatus.Malformed:
                        errorDescription = MsgResources.ServerCertificateIsMalformed;
                        break;
                    case ValidationStatus.CnNotMatch:
                        errorDescription = MsgResources.ServerHostnameDoesNotMatchTheCertificate;
                        break;
                    case ValidationStatus.UnknownError:
                        // Only this case includes the numeric error code from the validation
                        // result.
                        errorDescription = string.Format(MsgResources.ErrorXxEncounteredWhileValidatingServerSCertificate, result.ErrorCode);
                        break;
                    default:
                        // Flags without a dedicated message fall back to the enum member's name.
                        errorDescription = enumValues[i].ToString();
                        break;
                }

                // Each description ends with CRLF, so an expired certificate with a hostname
                // mismatch gives two lines.
                errorMessage.AppendFormat("{0}\r\n", errorDescription);
            }

            Certificate cert = certificateChain.LeafCertificate;

            // BitConverter renders the hash bytes as uppercase hex pairs joined by hyphens, which
            // forms the lookup key.
            string hash = BitConverter.ToString(cert.GetCertHash());

            if (acceptedCertificates.Contains(hash))
                return TlsCertificateAcceptance.Accept;

            var frmCertificate = new FrmNativeFtpCertificateVerifier();
            frmCertificate.Problem = errorMessage.ToString();
            frmCertificate.Hostname = cert.GetCommonName();
            frmCertificate.Subject = cert.GetSubjectName();
            frmCertificate.Issuer = cert.GetIssuerName();
            frmCertificate.ShowAddIssuerToTrustedCaStoreButton = isSelfSigned;
            frmCertificate.ValidFrom = cert.GetEffectiveDate().ToString();
            frmCertificate.ValidTo = cert.GetExpirationDate().ToString();

            // Blocks until the user closes the dialog, which is owned by the application's main
            // form.
            frmCertificate.ShowDialog(UIManager.OwnerForm);

            // This check is independent of Accepted, so the root can be trusted even when the
            // certificate itself is refused.
            if (frmCertificate.AddIssuerCertificateAuthothorityToTrustedCaStore)
            {
                var store = new CertificateStore(CertificateStoreName.Root);
                Certificate caRoot = certificateChain.RootCertificate;
                store.AddCertificate(caRoot);
            }

            if (frmCertificate.Accepted)
            {
                // The Contains check above means this key is new in this call, so Add does not
                // meet a duplicate here.
                acceptedCertificates.Add(hash, cert);
                return TlsCertificateAcceptance.Accept;
            }

            // The first matching test wins, so a certificate that is both expired and revoked
            // reports Expired.
            if ((result.Status & ValidationStatus.TimeNotValid) != 0)
                return TlsCertificateAcceptance.Expired;
            if ((result.Status & ValidationStatus.Revoked) != 0)
                return TlsCertificateAcceptance.Revoked;
            if ((result.Status & (ValidationStatus.UnknownCA | ValidationStatus.RootNotTrusted | ValidationStatus.IncompleteChain)) != 0)
                return TlsCertificateAcceptance.UnknownAuthority;
            if ((result.Status & (ValidationStatus.Malformed | ValidationStatus.UnknownError)) != 0)
                return TlsCertificateAcceptance.Other;

            // Reached when only CnNotMatch or an unmapped flag is set.
            return TlsCertificateAcceptance.Bad;
        }

        #endregion
    }
}
