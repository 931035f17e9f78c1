/*
 * Gives the JSON shape of one account in a PMPro account list; each property maps to an upper-case
 * key with spaces, and every value, flags included, is read as a string.
 */
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business.PasswordManagers
{
	public class PMProAccount
	{
		[JsonProperty("ACCOUNT ID")] public string AccountID { get; set; }
		[JsonProperty("ACCOUNT NAME")] public string AccountName { get; set; }
		[JsonProperty("ISFAVPASS")] public string IsFavPass { get; set; }
		[JsonProperty("PASSWDID")] public string PasswordID { get; set; }
		[JsonProperty("PASSWORD STATUS")] public string PasswordStatus { get; set; }
	}
}
