/*
 * Kinds of data an XML transfer carries: Account (0), Web (1) or Credential (2).
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum XmlTransferType
    {
        Account,
        Web,
        Credential
    }
}
