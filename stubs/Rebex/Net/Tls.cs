// Stand-in for the Rebex libraries (paid, not used): the TLS settings and callbacks an FTP over TLS
// connection uses to check the server's certificate and to pick a client certificate.
using Rebex.Security.Certificates;

namespace Rebex.Net
{
    public enum TlsCertificateAcceptance
    {
        Accept,
        Expired,
        Revoked,
        UnknownAuthority,
        Other,
        Bad
    }

    public interface ICertificateVerifier
    {
        TlsCertificateAcceptance Verify(TlsSocket socket, string commonName, CertificateChain certificateChain);
    }

    public interface ICertificateRequestHandler
    {
        CertificateChain Request(TlsSocket socket, DistinguishedName[] issuers);
    }

    public class TlsSocket
    {
        public TlsSocket(CertificateChain serverCertificate)
        {
            this.ServerCertificate = serverCertificate;
        }

        public CertificateChain ServerCertificate { get; private set; }
    }

    public class TlsParameters
    {
        public ICertificateRequestHandler CertificateRequestHandler { get; set; }
        public ICertificateVerifier CertificateVerifier { get; set; }
    }
}
