/*
 * Describes the Certificate document type. Its Filter lists .cer, .crt, .pfx and .p12 in the
 * "description|patterns" form that file dialogs use. Every certificate opens through a new
 * DocumentConnector, whatever the open mode.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Certificate document type; files matching its filter open with it.
    /// </summary>
    public class CertificateDocumentTypeDescriptor : DocumentTypeDescriptor
    {
        public CertificateDocumentTypeDescriptor()
            : base("Certificate", DocumentConnectionType.Certificate, Resources.DocumentCertificateSmall, Resources.DocumentCertificateLarge)
        {
        }

        public override string Filter
        {
            get { return "Certificates (*.cer;*.crt;*.pfx;*.p12)|*.cer;*.crt;*.pfx;*.p12"; }
        }

        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            return new DocumentConnector();
        }
    }
}
