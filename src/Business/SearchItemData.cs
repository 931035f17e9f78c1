/*
 * Holds one criterion of an advanced search: the field kind in SearchItemType plus the value, date
 * range, flag and text-matching options used to test it. IsIncluded hands the actual test to the
 * SearchDescriptor that the advanced search manager returns for that type. The DefaultValue
 * attributes agree with the constructor, and BeginDate, EndDate and BoolValue rely on the language
 * defaults of null and false.
 */
using System;
using System.ComponentModel;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class SearchItemData
    {
        /// <summary>
        /// Cached on the first IsIncluded call that finds a descriptor; changing SearchItemType
        /// afterwards does not change which descriptor is used.
        /// </summary>
        private SearchDescriptor descriptor = null;

        public SearchItemData()
        {
            CustomField = CustomFields.CustomField1;
            CustomFieldTitle = string.Empty;
            DateFilter = DateFilter.LastWeek;
            CaseSensitive = false;
            ExpressionOption = SearchItemText.Contains;
            SearchItemType = SearchItemType.None;
            Value = string.Empty;
        }

        [DefaultValue(null)]
        public DateTime? BeginDate { get; set; }

        [DefaultValue(false)]
        public bool BoolValue { get; set; }

        [DefaultValue(false)]
        public bool CaseSensitive { get; set; }

        [DefaultValue(CustomFields.CustomField1)]
        public CustomFields CustomField { get; set; }

        [DefaultValue("")]
        public string CustomFieldTitle { get; set; }

        [DefaultValue(DateFilter.LastWeek)]
        public DateFilter DateFilter { get; set; }

        [DefaultValue(null)]
        public DateTime? EndDate { get; set; }

        [DefaultValue(SearchItemText.Contains)]
        public SearchItemText ExpressionOption { get; set; }

        [DefaultValue(SearchItemType.None)]
        public SearchItemType SearchItemType { get; set; }

        [DefaultValue("")]
        public string Value { get; set; }

        public bool IsIncluded(Connection connection)
        {
            if (descriptor == null)
            {
                // While the lookup returns null the field stays null, so the lookup runs again on
                // the next call.
                descriptor = Managers.AdvancedSearchManager.GetDescriptor(SearchItemType);
            }
            
            if (descriptor == null)
            {
                // A type with no descriptor matches no connection.
                return false;
            }
            
            return descriptor.IsIncluded(this, connection);
        }
    }
}
