/*
 * Gives the JSON operation block of a password response: its name, result status and a details
 * object holding the password.
 */
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business.PasswordManagers
{
	public class PMProPasswordOperation
	{

		[JsonProperty("Details")] public PMProPasswordDetail Details { get; set; }
		[JsonProperty("name")]public string Name { get; set; }
		[JsonProperty("result")]public PMProOperationResult Result { get; set; }
	}
}
