/*
 * Holds a company name, email address, message and name; the constructor sets all of them to empty
 * except Name, which stays null.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public class EmailInfo
    {
        public EmailInfo()
        {
            this.Email = string.Empty;
            this.CompanyName = string.Empty;
            this.Message = string.Empty;
        }

        public string CompanyName { get; set; }

        public string Email { get; set; }

        public string Message { get; set; }

        public string Name { get; set; }
    }
}
