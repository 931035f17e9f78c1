/*
 * Matches a connection when the value of one of its five custom fields passes the text test in
 * SearchItemData. CustomFieldTitle chooses the field. The labels "Custom #1" to "Custom #5" map
 * straight to the slots, and any other title is matched against the connection's own custom field
 * titles. The chosen value is then compared with Value by contains, starts-with, ends-with or
 * exact equality, with both sides lower-cased unless the search is case sensitive.
 */
using System;

using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public class SearchCustomFieldDescriptor : SearchDescriptor
    {
        public SearchCustomFieldDescriptor()
        {
            SearchItemType = SearchItemType.CustomField;
        }

        public override FreBaseSearchItem CreateSearchItemType()
        {
           var item = new FreSearchItemCustomField();
           return item;
        }

        public override bool IsIncluded(SearchItemData data, Connection connection)
        {
            if (data == null || connection == null)
            {
                // A missing criterion or connection never matches.
                return false;
            }

            var customTitle = data.CustomFieldTitle;
            var value2 = data.Value;
            string value1;

            // The fixed labels are checked before the connection's own titles, so a connection
            // whose own title is "Custom #2" is still read from slot 2.
            switch (customTitle)
            {
                case "Custom #1":
                    value1 = connection.MetaInformation.CustomField1Value;
                    break;
                case "Custom #2":
                    value1 = connection.MetaInformation.CustomField2Value;
                    break;
                case "Custom #3":
                    value1 = connection.MetaInformation.CustomField3Value;
                    break;
                case "Custom #4":
                    value1 = connection.MetaInformation.CustomField4Value;
                    break;
                case "Custom #5":
                    value1 = connection.MetaInformation.CustomField5Value;
                    break;
                default:
                    // Any other title is looked up against the titles stored on this connection.
                    value1 = GetCustomFieldValueFromCustomTitle(data.CustomFieldTitle, connection);
                    break;
            }

            if (string.IsNullOrEmpty(value1))
            {
                // An empty or unset field never matches, not even when Value is empty; with a
                // value present and Value empty, Contains matches because every string contains
                // "".
                return false;
            }

            if (!data.CaseSensitive)
            {
                // ToLower uses the current culture, so case folding follows that culture's rules.
                value1 = value1.ToLower();
                value2 = value2.ToLower();
            }

            switch (data.ExpressionOption)
            {
                //     Use the option “Contains”
                case SearchItemText.Contains:
                    // Example: field "Rack-12", Value "rack", case-insensitive; after
                    // lower-casing, "rack-12".Contains("rack") is true.
                    return value1.Contains(value2);
                //     Use the option “Starts With”.
                case SearchItemText.StartsWith:
                    return value1.StartsWith(value2);
                //     Use the option “Ends With”.
                case SearchItemText.EndsWith:
                    return value1.EndsWith(value2);
            }

            // Any option other than the three handled above falls back to exact string equality.
            return value1 == value2;
        }

        /// <summary>
        /// Checks the connection's titles in slot order 1 to 5, so with duplicate titles the lowest
        /// slot wins; with no match it returns an empty string, which IsIncluded treats as no
        /// match.
        /// </summary>
        private string GetCustomFieldValueFromCustomTitle(string customTitle, Connection connection)
        {
            if (connection.MetaInformation.CustomField1Title == customTitle)
            {
                return connection.MetaInformation.CustomField1Value;
            }

            if (connection.MetaInformation.CustomField2Title == customTitle)
            {
                return connection.MetaInformation.CustomField2Value;
            }

            if (connection.MetaInformation.CustomField3Title == customTitle)
            {
                return connection.MetaInformation.CustomField3Value;
            }

            if (connection.MetaInformation.CustomField4Title == customTitle)
            {
                return connection.MetaInformation.CustomField4Value;
            }

            if (connection.MetaInformation.CustomField5Title == customTitle)
            {
                return connection.MetaInformation.CustomField5Value;
            }

            return string.Empty;
        }
    }
}
