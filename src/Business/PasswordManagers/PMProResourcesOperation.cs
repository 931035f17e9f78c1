/*
 * Gives the JSON operation block for a resource listing: operation name, result status and the
 * resource list details.
 */
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business.PasswordManagers
{
	public class PMProResourcesOperation
	{
		[JsonProperty("Details")]
		public PMProResourcesDetail Details { get; set; }
		[JsonProperty("name")]
		public string Name { get; set; }
		[JsonProperty("result")]
		public PMProOperationResult Result { get; set; }
	}
}
