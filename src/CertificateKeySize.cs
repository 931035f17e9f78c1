/*
 * Certificate key sizes, listed from the smallest to the largest.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum CertificateKeySize
    {
        K384,
        K512,
        K1024,
        K2048,
        K8192,
        K16384
    }
}
