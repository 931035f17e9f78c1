/*
 * Text criterion on a password strength label that is worked out for each connection. The combo
 * box offers six localized labels, ordered from a popular password up to very strong. GetText
 * builds a new PasswordAnalyzeInfo each time a connection is tested. A connection matches a chosen
 * label only when the PasswordStrength text passes the inherited text test against it.
 */
using System.Collections.Generic;

using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public class SearchPasswordStrengthDescriptor : SearchTextDescriptor
    {
        public SearchPasswordStrengthDescriptor()
        {
           SearchItemType = SearchItemType.PasswordStrength;
        }

        public override FreBaseSearchItem CreateSearchItemType()
        {
           var item = new FreSearchItemComboBoxText(GetPasswordStrengthItems(), true);
           return item;
        }

        protected string[] GetPasswordStrengthItems()
        {
            // Fixed order from weakest to strongest; the labels come from resources, so they
            // follow the current language.
            return new List<string>()
            {
                BusinessResources.PasswordQualityEstimator_PopularPassword,
                BusinessResources.PasswordQualityEstimator_VeryWeak, 
                BusinessResources.PasswordQualityEstimator_Weak, 
                BusinessResources.PasswordQualityEstimator_Good, 
                BusinessResources.PasswordQualityEstimator_Strong, 
                BusinessResources.PasswordQualityEstimator_VeryStrong
            }.ToArray();
        }

        protected override string GetText(Connection connection)
        {
            // The analysis is redone on every call, so searching many connections repeats this
            // work once per connection.
            var info = new PasswordAnalyzeInfo(connection);           
            return info.PasswordStrength;
        }
    }
}
