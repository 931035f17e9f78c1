/*
 * Presents the ADR items of a vCard entry as typed delivery addresses while keeping the entry's
 * own item collection in step. Each change goes to both the owner's VCardItemsCollection and the
 * private list. Each address keeps a reference to its underlying item so that it can be removed
 * later.
 */
using System.Collections;
using System.Collections.Generic;

namespace Daldevel.RemoteDesktopManager.Business.VCard
{
    public class VCardDeliveryAddressCollection : IEnumerable
    {
        #region Private Fields

        private readonly List<VCardDeliveryAddress> deliveryAddresses;
        private readonly VCardEntry vcardOwner;

        #endregion

        #region Constructor

        /// <summary>
        /// Builds the list from the existing ADR items, which Get matches case-insensitively. Items
        /// for which VCardDeliveryAddress.Parse returns null are left out of the list but stay
        /// among the owner's items, so Clear and Remove never touch them.
        /// </summary>
        internal VCardDeliveryAddressCollection(VCardEntry owner)
        {
            vcardOwner = owner;

            deliveryAddresses = new List<VCardDeliveryAddress>();

            foreach (VCardItem item in owner.VCardItemsCollection.Get("ADR"))
            {
                VCardDeliveryAddress address = VCardDeliveryAddress.Parse(item);
                if (address != null)
                {
                    deliveryAddresses.Add(address);
                }
            }
        }

        #endregion

        #region Public Properties

        public int Count
        {
            get
            {
                return deliveryAddresses.Count;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Joins the seven parts with six semicolons, in the fixed order post office, extended,
        /// street, locality, region, postal code, country; a null part becomes empty text. For
        /// example, two empty parts followed by 1 Main St, Springfield, IL, 62701 and USA give ;;1
        /// Main St;Springfield;IL;62701;USA.
        /// </summary>
        public void Add(VCardDeliveryAddressType type, string postOfficeAddress, string extendedAddress,
            string street, string locality, string region, string postalCode, string country)
        {
            string addressValue
                = string.Empty
                + postOfficeAddress + ";"
                + extendedAddress + ";"
                + street + ";"
                + locality + ";"
                + region + ";"
                + postalCode + ";"
                + country;

            VCardItem item = vcardOwner.VCardItemsCollection.Add(
                "ADR",
                VCardDeliveryAddress.AddressTypeToString(type),
                addressValue);

            deliveryAddresses.Add(new VCardDeliveryAddress(item, type, postOfficeAddress, extendedAddress,
                street, locality, region, postalCode, country));
        }

        /// <summary>
        /// Removes each listed address's item from the owner before emptying the list; ADR items
        /// that are not in the list stay.
        /// </summary>
        public void Clear()
        {
            foreach (VCardDeliveryAddress address in deliveryAddresses)
            {
                vcardOwner.VCardItemsCollection.Remove(address.Item);
            }

            deliveryAddresses.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return deliveryAddresses.GetEnumerator();
        }

        public void Remove(VCardDeliveryAddress item)
        {
            vcardOwner.VCardItemsCollection.Remove(item.Item);
            deliveryAddresses.Remove(item);
        }

        #endregion

        #region Public Indexers

        public VCardDeliveryAddress this[int index]
        {
            get
            {
                return deliveryAddresses[index];
            }
        }

        #endregion
    }
}
