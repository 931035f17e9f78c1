/*
 * Keeps a most-recently-used list of strings, newest first and capped at MaxItem entries; Add
 * moves a value to the front and Trim cuts the tail.
 */
using System.Collections.Generic;
using Daldevel.Utils;
namespace Daldevel.RemoteDesktopManager.Business
{
    public class MRUStrings
    {
        readonly List<string> values = new List<string>();

        public MRUStrings(int maxItem)
        {
            this.MaxItem = maxItem;
        }

        public string First
        {
            get
            {
                if (this.values.Count == 0)
                {
                    return null;
                }
                else
                {
                    return this.values[0];
                }
            }
        }
        public int MaxItem { get; private set; }

        /// <summary>
        /// Returns the live list, so edits made through it bypass Add's de-duplication and cap.
        /// </summary>
        public List<string> Values
        {
            get { return this.values; }
        }
        public string[] ValuesArray
        {
            get
            {
                return this.values.ToArray();
            }
            // Replaces the contents exactly as given, with no de-duplication and no trimming to
            // MaxItem.
            set
            {
                this.values.Clear();
                if (!ArrayUtils.IsNullOrEmpty(value))
                {
                    this.values.AddRange(value);
                }
            }
        }

        /// <summary>
        /// Null or empty values are ignored, and matching is case-sensitive. Example with MaxItem 3
        /// and [a,b,c]: Add(b) gives [b,a,c]; Add(d) gives [d,b,a,c], which is trimmed to [d,b,a].
        /// </summary>
        public void Add(string value)
        {
            if (string.IsNullOrEmpty(value)) return;

            int index = this.values.IndexOf(value);
            if (index > -1)
            {
                this.values.RemoveAt(index);
            }

            this.values.Insert(0, value);
            this.Trim();
        }

        public void Clear()
        {
            this.values.Clear();
        }

        public void Trim()
        {
            // Removes from the end, where the least recent items sit; a MaxItem of zero or less
            // empties the list.
            while (this.values.Count > this.MaxItem)
            {
                this.values.RemoveAt(this.values.Count - 1);
            }
        }
    }
}
