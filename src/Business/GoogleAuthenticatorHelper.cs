/*
 * Produces and checks six-digit time-based one-time passwords for authenticator apps. A secret is
 * a short text string whose ASCII bytes are the HMAC key. GenerateSecret makes such a string.
 * GetQRCodeUrl writes the secret's bytes as base32 text inside an otpauth link for a chart
 * service. IsValid compares a typed code with GetPassword's output for the current 30-second step
 * and its neighbours. No state is kept apart from the constant base32 alphabet.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
    public static class GoogleAuthenticatorHelper
    {
        /// <summary>
        /// Bits per input byte and bits per base32 character; FromBase32 walks the input five bits
        /// at a time.
        /// </summary>
        private const int IN_BYTE_SIZE = 8;
        private const int OUT_BYTE_SIZE = 5;
        private static readonly char[] alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ234567".ToCharArray();

        public static string AccountName
        {
            get { return ApplicationManager.ApplicationName.Replace(" ", string.Empty); }
        }

        public static byte[] ConvertSecret(string secret)
        {
            // Encoding.ASCII turns any non-ASCII character into a '?' byte, so such characters do
            // not change the key.
            return Encoding.ASCII.GetBytes(secret);
        }

        public static string GenerateSecret()
        {
            // Nine bytes give exactly twelve Base64 characters with no '=' padding. The first ten
            // are kept, and '/' and '+' become '0' and '1', so the secret holds only letters and
            // digits.
            var buffer = new byte[9];
            RandomNumberGenerator rng = new RNGCryptoServiceProvider();
            rng.GetBytes(buffer);

            return Convert.ToBase64String(buffer).Substring(0, 10).Replace('/', '0').Replace('+', '1');
        }

        public static string GetPassword(string secret, int interval)
        {
            return GetPassword(ConvertSecret(secret), interval);
        }

        public static string GetPassword(byte[] secret, int interval)
        {
            // The counter is the number of 30-second steps since the Unix epoch, moved by interval
            // steps; e.g. timestamp 95 with interval -1 gives 3 + -1 = 2.
            var counter = Convert.ToInt64(DateUtils.GetUnixTimestampNow() / 30) + interval;
            // BitConverter uses the machine's byte order; reversing it gives the big-endian 8-byte
            // counter on little-endian hardware.
            var counterBytes = Enumerable.Reverse(BitConverter.GetBytes(counter)).ToArray();

            var hmac = new HMACSHA1(secret);
            var hash = hmac.ComputeHash(counterBytes);

            // The low four bits of the last hash byte pick an offset from 0 to 15. Four bytes from
            // there (offset+3 is at most 18, inside the 20-byte SHA-1 hash) form a 31-bit number,
            // since the top bit is masked off.
            var offset = hash.Last() & 0x0F;
            var truncatedHash = ((hash[offset] & 0x7f) << 24
                | ((hash[offset + 1] & 0xff) << 16)
                | ((hash[offset + 2] & 0xff) << 8) |
                (hash[offset + 3] & 0xff)) % 1000000;

            // The value is already below 1,000,000; the "000000" format pads it to six digits,
            // e.g. 4213 becomes "004213".
            var code = truncatedHash % (int)Math.Pow(10, 6);
            return code.ToString(new string('0', 6));
        }

        public static string GetQRCodeUrl(string identity, string secret)
        {
            var encodedSecret = FromBase32(ConvertSecret(secret));

            // %3F and %3D are the escaped '?' and '=' of the otpauth URI, so the whole URI is
            // passed as the chl parameter.
            return string.Format("https://www.google.com/chart?chs=200x200&chld=M|0&cht=qr&chl=otpauth://totp/{0}%3Fsecret%3D{1}", identity, encodedSecret);
        }

        public static string GetQRCodeUrl(string identity, byte[] secret)
        {
            var encodedSecret = FromBase32(secret);

            return string.Format("https://www.google.com/chart?chs=200x200&chld=M|0&cht=qr&chl=otpauth://totp/{0}%3Fsecret%3D{1}", identity, encodedSecret);
        }

        public static bool IsValid(string secret, string password, int checkAdjacentIntervals = 1)
        {
            if (password == GetPassword(secret, 0))
            {
                return true;
            }

            // Steps are tried as +1 then -1, +2 then -2 and so on. With the default of 1, three
            // steps (90 seconds) are accepted; with 0 or a negative count only the current step
            // is.
            for (int i = 1; i <= checkAdjacentIntervals; i++)
            {
                if (password == GetPassword(secret, i))
                {
                    return true;
                }

                if (password == GetPassword(secret, -i))
                {
                    return true;
                }
            }

            return false;
        }

        private static string FromBase32(byte[] data)
        {
            int dataPosition = 0;
            int digit = 0;
            // The capacity is only an initial size; the StringBuilder grows if more is needed.
            var sb = new StringBuilder((data.Length + 7) * IN_BYTE_SIZE / OUT_BYTE_SIZE);

            while (dataPosition < data.Length)
            {
                int currentByte = (data[dataPosition] >= 0) ? data[dataPosition] : (data[dataPosition] + 256);
                int lookup;

                // digit is the bit offset inside the current byte; past offset 3, the next five
                // bits run into the following byte.
                if (digit > (IN_BYTE_SIZE - OUT_BYTE_SIZE))
                {
                    int nextByte;
                    if (dataPosition + 1 < data.Length)
                    {
                        nextByte = (data[dataPosition + 1] >= 0) ? data[dataPosition + 1] : (data[dataPosition + 1] + 256);
                    }
                    else
                    {
                        nextByte = 0;
                    }

                    // Spanning case, e.g. digit 5 with byte 0xFF: the low 3 bits give 7, digit
                    // becomes 2, the shift gives 28, and the top two bits of the next byte fill
                    // the gap. After the last byte zeros are used, so a trailing partial group is
                    // zero-padded.
                    lookup = currentByte & (0xFF >> digit);
                    digit = (digit + OUT_BYTE_SIZE) % IN_BYTE_SIZE;
                    lookup <<= digit;
                    lookup |= nextByte >> (IN_BYTE_SIZE - digit);
                    dataPosition++;
                }
                else
                {
                    // The group lies inside the byte, e.g. digit 0 takes the top five bits. Only
                    // offset 3 ends exactly at the byte boundary (3+5=8), which moves on to the
                    // next byte.
                    lookup = (currentByte >> (IN_BYTE_SIZE - (digit + OUT_BYTE_SIZE))) & 0x1F;
                    digit = (digit + 5) % IN_BYTE_SIZE;

                    if (digit == 0)
                    {
                        dataPosition++;
                    }
                }

                // No '=' padding is appended; a single byte 0xFF gives indexes 31 and 28, that is
                // "74".
                sb.Append(alphabet[lookup]);
            }
            return sb.ToString();
        }
    }
}
