using System;
using System.Text.RegularExpressions;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Checks of the text users type for an email address or a web address.
    /// </summary>
    public static class ValidationHelper
    {
        private static readonly Regex EmailRegex = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s.]+$", RegexOptions.Compiled);

        /// <summary>
        /// A single "@" with a local part before it and a dotted domain after it, no spaces.
        /// </summary>
        public static bool IsValidEmail(string email)
        {
            if (string.IsNullOrEmpty(email))
            {
                return false;
            }

            return EmailRegex.IsMatch(email.Trim());
        }

        /// <summary>
        /// An absolute http or https address with a host.
        /// </summary>
        public static bool IsValidWebUrl(string url)
        {
            Uri uri;
            if (string.IsNullOrEmpty(url) || !Uri.TryCreate(url.Trim(), UriKind.Absolute, out uri))
            {
                return false;
            }

            return (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps) && !string.IsNullOrEmpty(uri.Host);
        }
    }
}
