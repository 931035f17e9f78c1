/*
 * Holds one phone number of a card with its type flags. A single table maps each TYPE name to a
 * flag. Parse uses the table to read the flags of a TEL item, and PhoneTypeToString walks it in
 * the same order to write them back, so both directions stay in step.
 */
using System.Collections.Generic;

namespace Daldevel.RemoteDesktopManager.Business.VCard
{
    /// <summary>
    /// A TEL line.
    /// </summary>
    public class VCardPhoneNumber
    {
        /// <summary>
        /// The order of this table is the output order of PhoneTypeToString; a flag without an
        /// entry here is never read or written.
        /// </summary>
        private static readonly KeyValuePair<string, VCardPhoneNumberType>[] TypeNames =
        {
            new KeyValuePair<string, VCardPhoneNumberType>("CELL", VCardPhoneNumberType.Cellular),
            new KeyValuePair<string, VCardPhoneNumberType>("WORK", VCardPhoneNumberType.Work),
            new KeyValuePair<string, VCardPhoneNumberType>("VOICE", VCardPhoneNumberType.Voice),
            new KeyValuePair<string, VCardPhoneNumberType>("HOME", VCardPhoneNumberType.Home),
            new KeyValuePair<string, VCardPhoneNumberType>("FAX", VCardPhoneNumberType.Fax)
        };

        public VCardPhoneNumber(VCardItem item, VCardPhoneNumberType numberType, string number)
        {
            this.Item = item;
            this.NumberType = numberType;
            this.Number = number;
        }

        public VCardItem Item { get; private set; }

        public string Number { get; private set; }

        public VCardPhoneNumberType NumberType { get; private set; }

        public static VCardPhoneNumber Parse(VCardItem item)
        {
            HashSet<string> types = VCardEntry.GetTypes(item.ParametersString);
            VCardPhoneNumberType type = VCardPhoneNumberType.None;
            // Each listed name found in the item's TYPE set, in any case, adds its flag, and
            // unknown names are dropped. For example, TYPE=work,voice gives Work | Voice.
            foreach (KeyValuePair<string, VCardPhoneNumberType> pair in TypeNames)
            {
                if (types.Contains(pair.Key))
                {
                    type |= pair.Value;
                }
            }

            return new VCardPhoneNumber(item, type, VCardEntry.Unescape(item.Value));
        }

        public static string PhoneTypeToString(VCardPhoneNumberType type)
        {
            List<string> types = new List<string>();
            // Names come out in table order, so Work | Cellular gives "TYPE=CELL,WORK", and None
            // gives an empty string.
            foreach (KeyValuePair<string, VCardPhoneNumberType> pair in TypeNames)
            {
                if ((type & pair.Value) != 0)
                {
                    types.Add(pair.Key);
                }
            }

            return VCardEntry.ToParameters(types);
        }
    }
}
