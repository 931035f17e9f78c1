/*
 * Plain record for one returned entry: its identifier, name, login and password, plus the HTML
 * element names for the user-name and password fields.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public class HttpBrowserLinkerResponseEntry
    {
        public string Login { get; set; }
        public string Name { get; set; }
        public string Password { get; set; }
        public string PasswordHtmlElementName { get; set; }
        public string UsernameHtmlElementName { get; set; }
        public string Uuid { get; set; }
    }
}
