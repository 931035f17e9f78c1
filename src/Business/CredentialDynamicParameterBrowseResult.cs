namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// What the user picked when browsing the credential store for the dynamic value of an
    /// entry: Result is false when nothing was picked.
    /// </summary>
    public class CredentialDynamicParameterBrowseResult
    {
        public CredentialDynamicParameterBrowseResult(bool result, string value, string description)
        {
            this.Result = result;
            this.Value = value;
            this.Description = description;
        }

        public string Description { get; private set; }

        public bool Result { get; private set; }

        public string Value { get; private set; }
    }
}
