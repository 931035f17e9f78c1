/*
 * Gives the top-level JSON account-details response, wrapped under the operation key.
 */
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business.PasswordManagers
{
	public class PMProResourceAccountDetailsResponse
	{
		[JsonProperty("operation")] public PMProResourceAccountDetailsOperation Operation { get; set; }
	}
}
