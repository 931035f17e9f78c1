/*
 * Gives the top-level JSON response for a resource's account list, wrapped under the operation
 * key.
 */
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business.PasswordManagers
{

	public class PMProResourceAccountListResponse
	{
		[JsonProperty("operation")] public PMProResourceAccountListOperation Operation { get; set; }
	}
}
