/*
 * Presents the EMAIL items of a vCard entry as typed e-mail addresses. Each add and remove is
 * mirrored in the owner's item collection, and each address stays linked to its item.
 */
using System.Collections;
using System.Collections.Generic;

namespace Daldevel.RemoteDesktopManager.Business.VCard
{
    public class VCardEmailAddressCollection : IEnumerable
    {
        #region Private Fields

        private readonly List<VCardEmailAddress> emailAddresses;
        private readonly VCardEntry vcardOwner;

        #endregion

        #region Constructor

        /// <summary>
        /// Every EMAIL item found, matched case-insensitively, is parsed and added as is, with no
        /// check on the Parse result.
        /// </summary>
        internal VCardEmailAddressCollection(VCardEntry owner)
        {
            vcardOwner = owner;

            emailAddresses = new List<VCardEmailAddress>();

            foreach (VCardItem item in owner.VCardItemsCollection.Get("EMAIL"))
            {
                emailAddresses.Add(VCardEmailAddress.Parse(item));
            }
        }

        #endregion

        #region Public Properties

        public int Count
        {
            get
            {
                return emailAddresses.Count;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Stores the address as a new EMAIL item whose parameter text comes from the type, then
        /// returns the wrapper so callers can later pass it to Remove.
        /// </summary>
        public VCardEmailAddress Add(VCardEmailAddressType type, string email)
        {
            VCardItem item =
                vcardOwner.VCardItemsCollection.Add(
                    "EMAIL",
                    VCardEmailAddress.EmailTypeToString(type),
                    email);

            VCardEmailAddress emailAddress = new VCardEmailAddress(item, type, email);

            emailAddresses.Add(emailAddress);

            return emailAddress;
        }

        /// <summary>
        /// Removes each listed address's item from the owner before emptying the list; EMAIL items
        /// added to the owner by other means are not affected.
        /// </summary>
        public void Clear()
        {
            foreach (VCardEmailAddress address in emailAddresses)
            {
                vcardOwner.VCardItemsCollection.Remove(address.Item);
            }

            emailAddresses.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return emailAddresses.GetEnumerator();
        }

        public void Remove(VCardEmailAddress item)
        {
            vcardOwner.VCardItemsCollection.Remove(item.Item);
            emailAddresses.Remove(item);
        }

        #endregion

        #region Public Indexers

        public VCardEmailAddress this[int index]
        {
            get
            {
                return emailAddresses[index];
            }
        }

        #endregion
    }
}
