/*
 * Holds one e-mail address of a card with its preferred flag. Parse reads it from an EMAIL item,
 * and EmailTypeToString writes the flags back as a TYPE parameter.
 */
using System.Collections.Generic;

namespace Daldevel.RemoteDesktopManager.Business.VCard
{
    /// <summary>
    /// An EMAIL line.
    /// </summary>
    public class VCardEmailAddress
    {
        public VCardEmailAddress(VCardItem item, VCardEmailAddressType emailType, string email)
        {
            this.Item = item;
            this.EmailType = emailType;
            this.Email = email;
        }

        public string Email { get; private set; }

        public VCardEmailAddressType EmailType { get; private set; }

        public VCardItem Item { get; private set; }

        public static string EmailTypeToString(VCardEmailAddressType type)
        {
            // INTERNET always comes first, so the result is never empty: None gives
            // "TYPE=INTERNET" and Preferred gives "TYPE=INTERNET,PREF".
            List<string> types = new List<string> { "INTERNET" };
            if ((type & VCardEmailAddressType.Preferred) != 0)
            {
                types.Add("PREF");
            }

            return VCardEntry.ToParameters(types);
        }

        public static VCardEmailAddress Parse(VCardItem item)
        {
            // Only PREF, in any case, is read; every other type name is dropped.
            VCardEmailAddressType type = VCardEntry.GetTypes(item.ParametersString).Contains("PREF") ? VCardEmailAddressType.Preferred : VCardEmailAddressType.None;
            // Unescape turns "\," into "," and "\n" into a line break.
            return new VCardEmailAddress(item, type, VCardEntry.Unescape(item.Value));
        }
    }
}
