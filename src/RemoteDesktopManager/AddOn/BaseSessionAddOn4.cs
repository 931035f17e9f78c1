namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// An entry type add-on whose settings carry credentials: the program reads and writes the
    /// host, user name, domain and password inside the add-on's settings through these members.
    /// Each Set method returns the settings with the value written.
    /// </summary>
    public abstract class BaseSessionAddOn4 : BaseSessionAddOn3
    {
        #region Properties

        public virtual bool SupportCredentialRepository
        {
            get { return false; }
        }

        public virtual bool SupportCredentials
        {
            get { return false; }
        }

        public virtual bool SupportPreConnect
        {
            get { return false; }
        }

        #endregion

        #region Methods

        public virtual string GetDomain(string parameters)
        {
            return string.Empty;
        }

        public virtual string GetHost(string parameters)
        {
            return string.Empty;
        }

        public virtual string GetPassword(string parameters)
        {
            return string.Empty;
        }

        public virtual string GetUserName(string parameters)
        {
            return string.Empty;
        }

        public virtual string SetHost(string parameters, string host)
        {
            return parameters;
        }

        #endregion
    }
}
