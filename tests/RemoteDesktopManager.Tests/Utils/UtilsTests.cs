/*
 * Checks EncryptionUtils, CompressionUtils and StringUtils on the results callers rely on.
 * Encryption must round-trip, differ on every call and not give the text back with another key.
 * Gzip base64 compression must round-trip non-ASCII text. A set of string helpers must keep their
 * exact edge-case results.
 */
using System.Security.Cryptography;
using System.Text;
using Daldevel.Utils;
using Xunit;

namespace RemoteDesktopManager.Tests.Utils
{
    public class UtilsTests
    {
        /// <summary>
        /// Turns the CryptographicException that a wrong key may raise into null. The assertion
        /// then holds whether decryption throws or returns other text.
        /// </summary>
        private static string DecryptOrNull(string cipherText, string passPhrase)
        {
            try
            {
                return EncryptionUtils.Decrypt(cipherText, passPhrase);
            }
            catch (CryptographicException)
            {
                return null;
            }
        }

        [Fact]
        public void EncryptionRoundTripsAndAWrongKeyGivesNothingBack()
        {
            string cipherText = EncryptionUtils.Encrypt("pa$$wörd", "key1");

            // Two encryptions of the same text differ, so equal plaintexts cannot be spotted by
            // comparing their ciphertexts.
            Assert.NotEqual(cipherText, EncryptionUtils.Encrypt("pa$$wörd", "key1"));
            Assert.Equal("pa$$wörd", EncryptionUtils.Decrypt(cipherText, "key1"));
            Assert.NotEqual("pa$$wörd", DecryptOrNull(cipherText, "key2"));
            // Empty text encrypts to the empty string, not to a ciphertext.
            Assert.Equal(string.Empty, EncryptionUtils.Encrypt(string.Empty, "key1"));

            byte[] data = Encoding.UTF8.GetBytes("data");
            Assert.Equal(data, EncryptionUtils.Decrypt(EncryptionUtils.Encrypt(data, "key1"), "key1"));
        }

        [Fact]
        public void CompressionRoundTrips()
        {
            string text = new string('x', 1000) + "é";
            string compressed = CompressionUtils.CompressStringBase64(text, CompressionUtilsMode.GZip);

            // A thousand repeated characters compress to fewer characters than the input, even
            // after base64.
            Assert.True(compressed.Length < text.Length);
            Assert.Equal(text, CompressionUtils.DecompressBase64AsString(compressed, CompressionUtilsMode.GZip));
            Assert.Null(CompressionUtils.CompressStringBase64(null, CompressionUtilsMode.GZip));
        }

        [Fact]
        public void StringRulesTheCallersRelyOn()
        {
            // The search starts at index 5, past the first <TD>, so the second cell's text comes
            // back. With no closing tag the result is empty.
            Assert.Equal("user", StringUtils.GetStringBetween("<TD>x</TD><TD>user</TD>", 5, "<TD>", "</TD>"));
            Assert.Equal(string.Empty, StringUtils.GetStringBetween("<TD>x", 0, "<TD>", "</TD>"));
            Assert.Equal("\"a b\"", StringUtils.EnsureQuote("a b", false));
            // EnsureQuote does not quote twice. With true, inner quotes are escaped with
            // backslashes.
            Assert.Equal("\"a b\"", StringUtils.EnsureQuote("\"a b\"", false));
            Assert.Equal("\"say \\\"hi\\\"\"", StringUtils.EnsureQuote("say \"hi\"", true));
            // RemoveQuotes drops only the outer pair and keeps the inner quote.
            Assert.Equal("a\"b", "\"a\"b\"".RemoveQuotes());
            Assert.Equal("a-b-c", "a+b-c".ReplaceFirst("+", "-"));
            // Every trailing backslash is removed, not just one.
            Assert.Equal("C:\\x", StringUtils.TrimEnd("C:\\x\\\\", "\\"));
            Assert.Equal("a&lt;b&amp;c", StringUtils.XmlEncode("a<b&c"));
            Assert.Equal("a<b&c", StringUtils.XmlToString("a&lt;b&amp;c"));
        }
    }
}
