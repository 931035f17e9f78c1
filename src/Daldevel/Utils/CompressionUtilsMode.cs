/*
 * Compression formats that CompressionUtils accepts; GZip is its only member.
 */
namespace Daldevel.Utils
{
    public enum CompressionUtilsMode
    {
        GZip
    }
}
