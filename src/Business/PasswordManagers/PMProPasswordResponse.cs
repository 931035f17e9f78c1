/*
 * Gives the top-level JSON password response, which wraps everything under the operation key.
 */
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business.PasswordManagers
{
	public class PMProPasswordResponse
	{
		[JsonProperty("operation")] public PMProPasswordOperation Operation { get; set; }
	}
}
