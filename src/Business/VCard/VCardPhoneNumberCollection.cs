/*
 * Keeps a typed list of phone numbers in step with the owning vCard entry's raw TEL items. The
 * constructor parses each TEL item present at that moment. After that, Add, Remove and Clear
 * change both the entry's item collection and the local list, so edits made here reach the entry.
 * TEL items added to the entry by other means later are not picked up.
 */
using System.Collections;
using System.Collections.Generic;

namespace Daldevel.RemoteDesktopManager.Business.VCard
{
    public class VCardPhoneNumberCollection : IEnumerable
    {
        private readonly List<VCardPhoneNumber> phoneNumbers;

        private readonly VCardEntry vcardOwner;

        internal VCardPhoneNumberCollection(VCardEntry owner)
        {
            this.vcardOwner = owner;
            this.phoneNumbers = new List<VCardPhoneNumber>();

            foreach (VCardItem item in owner.VCardItemsCollection.Get("TEL"))
                this.phoneNumbers.Add(VCardPhoneNumber.Parse(item));
        }

        public int Count
        {
            get
            {
                return this.phoneNumbers.Count;
            }
        }

        public void Add(VCardPhoneNumberType type, string number)
        {
            // The raw item is created first so the new phone number can keep a reference to it,
            // which Remove and Clear later use to delete it from the entry.
            VCardItem item = this.vcardOwner.VCardItemsCollection.Add("TEL", VCardPhoneNumber.PhoneTypeToString(type), number);
            this.phoneNumbers.Add(new VCardPhoneNumber(item, type, number));
        }

        public void Clear()
        {
            // Each number's own raw item is removed from the entry before the local list is
            // emptied.
            foreach (VCardPhoneNumber item in this.phoneNumbers)
                this.vcardOwner.VCardItemsCollection.Remove(item.Item);

            this.phoneNumbers.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return this.phoneNumbers.GetEnumerator();
        }

        public void Remove(VCardPhoneNumber item)
        {
            this.vcardOwner.VCardItemsCollection.Remove(item.Item);
            this.phoneNumbers.Remove(item);
        }
    }
}
