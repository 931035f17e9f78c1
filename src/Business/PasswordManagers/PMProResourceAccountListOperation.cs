/*
 * Gives the JSON operation block for a resource's account list: name, result status and the
 * resource detail with its accounts.
 */
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business.PasswordManagers
{
	public class PMProResourceAccountListOperation
	{
		[JsonProperty("Details")] public PMProResourceAccountListResponseDetail Details { get; set; }
		[JsonProperty("name")] public string Name { get; set; }
		[JsonProperty("result")] public PMProOperationResult Result { get; set; }
	}
}
