/*
 * Gives the JSON details block, which carries a single password string under the PASSWORD key.
 */
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business.PasswordManagers
{
	public class PMProPasswordDetail
	{
		[JsonProperty("PASSWORD")] public string Password { get; set; }
	}
}
