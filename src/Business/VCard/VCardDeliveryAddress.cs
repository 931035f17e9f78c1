/*
 * Holds one delivery address read from a card line. Parse turns an ADR item into address type
 * flags and seven structured parts, and AddressTypeToString turns the flags back into a TYPE
 * parameter string. Both rely on the shared helpers of VCardEntry, and each address keeps the item
 * it was read from.
 */
using System.Collections.Generic;

namespace Daldevel.RemoteDesktopManager.Business.VCard
{
    /// <summary>
    /// An ADR line: post office box; extended address; street; locality; region; postal code;
    /// country.
    /// </summary>
    public class VCardDeliveryAddress
    {
        #region Constructor

        public VCardDeliveryAddress(VCardItem item, VCardDeliveryAddressType addressType, string postOfficeAddress, string extendedAddress,
            string street, string locality, string region, string postalCode, string country)
        {
            this.Item = item;
            this.AddressType = addressType;
            this.PostOfficeAddress = postOfficeAddress;
            this.ExtendedAddress = extendedAddress;
            this.Street = street;
            this.Locality = locality;
            this.Region = region;
            this.PostalCode = postalCode;
            this.Country = country;
        }

        #endregion

        #region Public Properties

        public VCardDeliveryAddressType AddressType { get; private set; }

        public string Country { get; private set; }

        public string ExtendedAddress { get; private set; }

        public VCardItem Item { get; private set; }

        public string Locality { get; private set; }

        public string PostalCode { get; private set; }

        public string PostOfficeAddress { get; private set; }

        public string Region { get; private set; }

        public string Street { get; private set; }

        #endregion

        #region Public Methods

        public static string AddressTypeToString(VCardDeliveryAddressType type)
        {
            // Flags are checked in a fixed order, so Work | Preferred gives "TYPE=WORK,PREF" and
            // None gives an empty string.
            List<string> types = new List<string>();
            if ((type & VCardDeliveryAddressType.Work) != 0)
            {
                types.Add("WORK");
            }

            if ((type & VCardDeliveryAddressType.Home) != 0)
            {
                types.Add("HOME");
            }

            if ((type & VCardDeliveryAddressType.Preferred) != 0)
            {
                types.Add("PREF");
            }

            return VCardEntry.ToParameters(types);
        }

        /// <summary>
        /// Null for an item that is not an ADR line.
        /// </summary>
        public static VCardDeliveryAddress Parse(VCardItem item)
        {
            // The name is compared after upper-casing, so a lower-case "adr" also matches.
            if (item == null || item.Name.ToUpperInvariant() != "ADR")
            {
                return null;
            }

            VCardDeliveryAddressType type = VCardDeliveryAddressType.None;
            // GetTypes ignores case and reads both the TYPE=home,work form and bare names such as
            // ;WORK;PREF, so either form sets the same flags; type names not tested below are
            // dropped.
            HashSet<string> types = VCardEntry.GetTypes(item.ParametersString);
            if (types.Contains("WORK"))
            {
                type |= VCardDeliveryAddressType.Work;
            }

            if (types.Contains("HOME"))
            {
                type |= VCardDeliveryAddressType.Home;
            }

            if (types.Contains("PREF"))
            {
                type |= VCardDeliveryAddressType.Preferred;
            }

            // Pads to at least seven parts so the indexes below stay in range, and any parts past
            // the seventh are ignored. For example, ";;Main St;Town" gives "", "", "Main St",
            // "Town", "", "", "".
            string[] parts = VCardEntry.SplitStructured(item.Value, 7);
            return new VCardDeliveryAddress(item, type, parts[0], parts[1], parts[2], parts[3], parts[4], parts[5], parts[6]);
        }

        #endregion
    }
}
