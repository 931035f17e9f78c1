/*
 * Reads the first contact card of a vCard file into a flat list of items and exposes typed views
 * over them. TryParse reads all lines, then Parse unfolds continued lines and keeps the name,
 * parameters and value of each line inside the first BEGIN/END VCARD pair. Parse then rebuilds
 * Name and the address, e-mail and phone collections after the items are filled. The text
 * properties look items up on each read, and the static helpers used by the other card types read
 * and write TYPE parameters, unescape text and split structured values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Daldevel.RemoteDesktopManager.Business.VCard
{
    /// <summary>
    /// A contact read from a vCard file (versions 2.1 and 3.0). All lines are kept in
    /// VCardItemsCollection; the properties and collections read from and write to them.
    /// </summary>
    public class VCardEntry
    {
        #region Constructor

        public VCardEntry()
        {
            // The item collection is created first, because CreateCollections passes this entry to
            // each collection it builds.
            this.VCardItemsCollection = new VCardItemCollection();
            this.Name = new VCardName();
            this.CreateCollections();
        }

        #endregion

        #region Public Properties

        public VCardDeliveryAddressCollection DeliveryAddress { get; private set; }

        public VCardEmailAddressCollection EmailAddresses { get; private set; }

        public string FormattedName
        {
            get { return this.GetText("FN"); }
        }

        public VCardName Name { get; private set; }

        public string NoteText
        {
            get { return this.GetText("NOTE"); }
        }

        /// <summary>
        /// Organization name and units, separated by ';'.
        /// </summary>
        public string Organization
        {
            get
            {
                // Unlike the other text properties, ORG is returned raw, without Unescape, so
                // escaped characters stay as written.
                VCardItem item = this.VCardItemsCollection.GetFirst("ORG");
                return item == null ? null : item.Value;
            }
        }

        public VCardPhoneNumberCollection PhoneNumbers { get; private set; }

        public string Title
        {
            get { return this.GetText("TITLE"); }
        }

        public VCardItemCollection VCardItemsCollection { get; private set; }

        /// <summary>
        /// The URL marked WORK, or else the first URL.
        /// </summary>
        public string WorkURL
        {
            get
            {
                // A URL whose TYPE set holds WORK wins, in file order. If no URL is marked WORK
                // the first URL is returned, and with no URL at all the result is null.
                VCardItem[] urls = this.VCardItemsCollection.Get("URL");
                foreach (VCardItem url in urls)
                {
                    if (GetTypes(url.ParametersString).Contains("WORK"))
                    {
                        return url.Value;
                    }
                }

                return urls.Length > 0 ? urls[0].Value : null;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Reads the first card of a file; false when the file holds no card.
        /// </summary>
        public bool TryParse(string fileName)
        {
            // A missing file or directory raises an IOException and gives false, like an access
            // error. A null or empty file name raises an argument exception, which is not caught
            // here.
            try
            {
                return this.Parse(File.ReadAllLines(fileName));
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        #endregion

        #region Internal Methods

        internal static HashSet<string> GetTypes(string parameters)
        {
            HashSet<string> types = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            // Null or empty parameters give an empty set, so callers can call Contains without a
            // check.
            if (string.IsNullOrEmpty(parameters))
            {
                return types;
            }

            // Handles both forms. For "TYPE=work,pref;CHARSET=UTF-8" it keeps work and pref and
            // skips CHARSET, and for the bare form "WORK;PREF" it keeps each name. Lookups in the
            // set ignore case.
            foreach (string parameter in parameters.Split(';'))
            {
                string value = parameter;
                int index = value.IndexOf('=');
                if (index >= 0)
                {
                    if (!string.Equals(value.Substring(0, index).Trim(), "TYPE", StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    value = value.Substring(index + 1);
                }

                foreach (string type in value.Split(','))
                {
                    if (type.Trim().Length > 0)
                    {
                        // Spaces and surrounding quotes are removed, so a quoted "HOME" is added
                        // as HOME.
                        types.Add(type.Trim().Trim('"'));
                    }
                }
            }

            return types;
        }

        internal static string ToParameters(List<string> types)
        {
            // An empty list gives an empty string rather than "TYPE="; otherwise, for example,
            // CELL and WORK give "TYPE=CELL,WORK".
            return types.Count == 0 ? string.Empty : "TYPE=" + string.Join(",", types.ToArray());
        }

        /// <summary>
        /// Removes the backslash escapes of a text value ("\n", "\,", "\;", "\\").
        /// </summary>
        internal static string Unescape(string value)
        {
            // With no backslash, including a null or empty value, the input itself is returned.
            if (string.IsNullOrEmpty(value) || value.IndexOf('\\') < 0)
            {
                return value;
            }

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                // A backslash before n or N becomes a line break, and any other escaped character
                // is kept alone, so "\;" gives ";" and "\\" gives "\". A lone backslash at the
                // very end is kept.
                if (c == '\\' && i + 1 < value.Length)
                {
                    char next = value[++i];
                    sb.Append(next == 'n' || next == 'N' ? '\n' : next);
                }
                else
                {
                    sb.Append(c);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Splits a structured value on the ';' that are not escaped, unescaping each part.
        /// </summary>
        internal static string[] SplitStructured(string value, int count)
        {
            List<string> parts = new List<string>();
            System.Text.StringBuilder current = new System.Text.StringBuilder();
            // Null is treated as empty, which still yields count empty parts after padding.
            string text = value ?? string.Empty;
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '\\' && i + 1 < text.Length)
                {
                    // An escaped pair is copied with its backslash so that "\;" does not split;
                    // Unescape then removes the backslash in each part. For example, "a\;b;c"
                    // gives "a;b" and "c".
                    current.Append(text[i]).Append(text[++i]);
                }
                else if (text[i] == ';')
                {
                    parts.Add(Unescape(current.ToString()));
                    current.Length = 0;
                }
                else
                {
                    current.Append(text[i]);
                }
            }

            parts.Add(Unescape(current.ToString()));
            // Pads with empty strings up to count but never truncates, so callers can always index
            // up to count - 1.
            while (parts.Count < count)
            {
                parts.Add(string.Empty);
            }

            return parts.ToArray();
        }

        #endregion

        #region Private Methods

        private void CreateCollections()
        {
            this.DeliveryAddress = new VCardDeliveryAddressCollection(this);
            this.EmailAddresses = new VCardEmailAddressCollection(this);
            this.PhoneNumbers = new VCardPhoneNumberCollection(this);
        }

        private string GetText(string name)
        {
            // The first matching item wins, and its value is unescaped so escaped commas and line
            // breaks come out plain.
            VCardItem item = this.VCardItemsCollection.GetFirst(name);
            return item == null ? null : Unescape(item.Value);
        }

        /// <summary>
        /// Joins folded lines (a line starting with a space or a tab continues the one before),
        /// then keeps every line between BEGIN:VCARD and END:VCARD as an item. A "group." prefix
        /// of a name is dropped.
        /// </summary>
        private bool Parse(string[] lines)
        {
            List<string> unfolded = new List<string>();
            foreach (string line in lines)
            {
                // Exactly one leading space or tab is dropped from a continuation line. A
                // continuation line that comes before any other line is kept as its own line.
                if ((line.StartsWith(" ") || line.StartsWith("\t")) && unfolded.Count > 0)
                {
                    unfolded[unfolded.Count - 1] += line.Substring(1);
                }
                else
                {
                    unfolded.Add(line);
                }
            }

            // Items from any earlier parse are dropped, so the entry holds one card only.
            this.VCardItemsCollection.Clear();
            bool inCard = false;
            bool found = false;

            foreach (string line in unfolded)
            {
                int colon = line.IndexOf(':');
                // Lines with no colon, or with the colon first (an empty name), are skipped. The
                // value is everything after the first colon, so colons inside values such as URLs
                // survive.
                if (colon <= 0)
                {
                    continue;
                }

                string left = line.Substring(0, colon);
                string value = line.Substring(colon + 1);
                int semicolon = left.IndexOf(';');
                string name = semicolon < 0 ? left : left.Substring(0, semicolon);
                string parameters = semicolon < 0 ? string.Empty : left.Substring(semicolon + 1);
                // Only the text after the last dot is kept, so "item1.EMAIL" becomes EMAIL.
                int dot = name.LastIndexOf('.');
                if (dot >= 0)
                {
                    name = name.Substring(dot + 1);
                }

                if (string.Equals(name, "BEGIN", StringComparison.OrdinalIgnoreCase) && string.Equals(value.Trim(), "VCARD", StringComparison.OrdinalIgnoreCase))
                {
                    // BEGIN is not stored as an item; found records that a card started, even if
                    // no END follows.
                    inCard = true;
                    found = true;
                    continue;
                }

                if (string.Equals(name, "END", StringComparison.OrdinalIgnoreCase) && string.Equals(value.Trim(), "VCARD", StringComparison.OrdinalIgnoreCase))
                {
                    // Stops at the first END:VCARD, so any later cards in the same file are
                    // ignored.
                    break;
                }

                // Lines before BEGIN are skipped. The name is upper-cased for lookups, while the
                // parameters and the value are stored as written.
                if (inCard)
                {
                    this.VCardItemsCollection.Add(name.ToUpperInvariant(), parameters, value);
                }
            }

            VCardItem nameItem = this.VCardItemsCollection.GetFirst("N");
            // N holds family; given; additional; prefix; suffix, and padding to five keeps the
            // indexes in range when the line is missing or short. The fifth part is split off but
            // has no field in VCardName.
            string[] names = SplitStructured(nameItem == null ? string.Empty : nameItem.Value, 5);
            this.Name = new VCardName
            {
                LastName = names[0],
                FirstName = names[1],
                AdditionalNames = names[2],
                HonorificPrefix = names[3]
            };

            // Replaces the collections with new ones built after the items are filled. found is
            // false when no BEGIN:VCARD line was seen.
            this.CreateCollections();
            return found;
        }

        #endregion
    }
}
