/*
 * Gives the top-level JSON resource-listing response, wrapped under the operation key.
 */
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business.PasswordManagers
{
	public class PMProResourcesResponse
	{
		[JsonProperty("operation")]
		public PMProResourcesOperation Operation { get; set; }
	}
}
