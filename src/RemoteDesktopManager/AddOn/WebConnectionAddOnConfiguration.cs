namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// How an add-on asks the program to open a web page and fill its login form.
    /// </summary>
    public class WebConnectionAddOnConfiguration
    {
        public string DomainControlId { get; set; }

        public string Host { get; set; }

        public string PasswordControlId { get; set; }

        public string SubmitControlId { get; set; }

        public string UserNameControlId { get; set; }
    }
}
