/*
 * Wraps a connection for password analysis display. Assigning the connection, through the
 * constructor or Update, reads its host password once and stores whether it is empty and its
 * strength score; for a non-empty password it also stores its appearance count. The other
 * properties read the connection live and return null when none is set. The string properties
 * format the stored numbers for display.
 */
using System;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class PasswordAnalyzeInfo
    {
        private Connection internalConnection;

        public PasswordAnalyzeInfo(Connection connection)
        {
            Connection = connection;
        }

        public string Appearance
        {
            get
            {
                if (AppearanceValue == null)
                    return string.Empty;

                return AppearanceValue.ToString();
            }
        }

        public int? AppearanceValue { get; private set; }

        public Connection Connection
        {
            get { return internalConnection; }
            private set
            {
                internalConnection = value;

                if (Connection == null)
                {
                    return;
                }

                // The password is read only here, so later changes to the connection's password
                // are not seen until Update is called again.
                string password = ConnectionTypeManager.GetHostPassword(Connection, false);

                IsPasswordEmpty = string.IsNullOrEmpty(password);

                PasswordStrengthValue = PasswordQualityEstimator.EstimatePasswordWithGoogleMethod(password);
                if (!IsPasswordEmpty)
                {
                    // Computed only for a non-empty password; while AppearanceValue is null, the
                    // Appearance text is empty.
                    AppearanceValue = PasswordQualityEstimator.GetAppearanceCount(password);    
                }
                
            }
        }

        public DateTime? Date
        {
            get
            {
                if (Connection == null || Connection.MetaInformation.PasswordHistory.Length == 0)
                {
                    return null;
                }

                // The first password history entry supplies the date; an empty history gives null.
                return Connection.MetaInformation.PasswordHistory[0].ModifiedDateTime;
            }
        }

        public DateTime? ExpireDate
        {
            get
            {
                return Connection == null ? (DateTime?) null : Connection.MetaInformation.Expiration;
            }
        }

        public string Group
        {
            get { return Connection == null ? null : Connection.Group; }
        }

        public bool IsPasswordEmpty { get; private set; }

        public string Name
        {
            get { return Connection == null ? null : Connection.NameFormatted; }
        }

        public string PasswordStrength
        {
            get
            {
                if (PasswordStrengthValue == null)
                    return null;

                // A null score gives null text; otherwise the estimator maps the score to its
                // quality label.
                return PasswordQualityEstimator.GetPasswordQualityString(PasswordStrengthValue.Value);
            }
        }

        public int? PasswordStrengthValue { get; private set; }

        public void Update(Connection connection)
        {
            Connection = connection;
        }
    }
}
