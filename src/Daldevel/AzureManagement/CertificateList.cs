/*
 * A list of certificates, as ListCertificates and EndListCertificates return.
 */
using System.Collections.Generic;

namespace Daldevel.AzureManagement
{
    public class CertificateList : List<Certificate>
    {
    }
}
