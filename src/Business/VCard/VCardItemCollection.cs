/*
 * Holds a vCard entry's content lines in insertion order and finds them by name regardless of
 * case, comparing the ToLower forms. Duplicates are allowed. The address and e-mail collections
 * use Get, Add and Remove(VCardItem) to keep their own lists tied to these items.
 */
using System.Collections;
using System.Collections.Generic;

namespace Daldevel.RemoteDesktopManager.Business.VCard
{
    public class VCardItemCollection : IEnumerable
    {
        #region Private Fields

        private readonly List<VCardItem> items;

        #endregion

        #region Constructor

        internal VCardItemCollection()
        {
            items = new List<VCardItem>();
        }

        #endregion

        #region Public Properties

        public int Count
        {
            get
            {
                return items.Count;
            }
        }

        #endregion

        #region Public Methods

        public VCardItem Add(string name, string parametes, string value)
        {
            VCardItem item = new VCardItem(name, parametes, value);
            items.Add(item);

            return item;
        }

        /// <summary>
        /// Empties only this list; address and e-mail wrappers built earlier keep referring to the
        /// removed items.
        /// </summary>
        public void Clear()
        {
            items.Clear();
        }

        /// <summary>
        /// Returns every match in list order, or an empty array when nothing matches.
        /// </summary>
        public VCardItem[] Get(string name)
        {
            List<VCardItem> foundItems = new List<VCardItem>();

            foreach (VCardItem item in items)
            {
                if (item.Name.ToLower() == name.ToLower())
                {
                    foundItems.Add(item);
                }
            }

            return foundItems.ToArray();
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }

        public VCardItem GetFirst(string name)
        {
            foreach (VCardItem item in items)
            {
                if (item.Name.ToLower() == name.ToLower())
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Removes every item with the name. The i-- re-checks the slot that the next item shifts
        /// into, so with A, a, B, removing a takes out both A and a and leaves B.
        /// </summary>
        public void Remove(string name)
        {
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].Name.ToLower() == name.ToLower())
                {
                    items.RemoveAt(i);
                    i--;
                }
            }
        }

        public void Remove(VCardItem vcardItem)
        {
            items.Remove(vcardItem);
        }

        public void SetValue(string name, string value)
        {
            SetValue(name, string.Empty, value);
        }

        /// <summary>
        /// A null value removes all items with the name. Otherwise only the first match gets the
        /// new value and keeps its old parameters; if there is no match, a new item with the given
        /// parameters is appended.
        /// </summary>
        public void SetValue(string name, string parametes, string value)
        {
            if (value == null)
            {
                Remove(name);
                return;
            }

            VCardItem item = GetFirst(name);

            // If item exist
            if (item != null)
            {
                item.Value = value;
            }

            // Item does not exist
            else
            {
                items.Add(new VCardItem(name, parametes, value));
            }
        }

        #endregion
    }
}
