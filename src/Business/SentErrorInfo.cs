/*
 * Holds an email, a company name and details for a sent error report, all starting as empty
 * strings rather than null.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public class SentErrorInfo
    {
        public SentErrorInfo()
        {
            this.Email = string.Empty;
            this.CompanyName = string.Empty;
            this.Details = string.Empty;

        }

        public string Email { get; set; }
        public string CompanyName { get; set; }
        public string Details { get; set; }
    }

}
