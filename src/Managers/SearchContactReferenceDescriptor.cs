/*
 * Describes a search on the contact reference of connections. The search field is a combo box
 * filled with the names of every Contact connection, and GetText supplies each connection's
 * ContactReference as the text to search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public class SearchContactReferenceDescriptor : SearchTextDescriptor
    {
        public SearchContactReferenceDescriptor()
        {
            SearchItemType = SearchItemType.ContactReference;
        }

        public override FreBaseSearchItem CreateSearchItemType()
        {
            FreSearchItemComboBoxText search = new FreSearchItemComboBoxText(GetComboBoxContent(), false);

            return search;
        }

        protected string[] GetComboBoxContent()
        {
            List<string> contentCombobox = new List<string>();

            foreach (Connection connection in ConnectionManager.Connections)
            {
                if (connection.ConnectionType == ConnectionType.Contact)
                    contentCombobox.Add(connection.Name);
            }
            // Names are sorted with the default string comparison, and duplicate contact names
            // stay in the list.
            contentCombobox.Sort();

            return contentCombobox.ToArray();
        }

        protected override string GetText(Connection connection)
        {
            return connection.ContactReference;
        }
    }
}
