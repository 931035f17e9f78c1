/*
 * Maps one resource record from a JSON response to string properties, using the upper-case,
 * space-separated key names given in the JsonProperty attributes. Every field, including the
 * account count, is read as text.
 */
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business.PasswordManagers
{
	public class PMProResourcesDetail
	{
		[JsonProperty("NOOFACCOUNTS")] public string NoOfAccounts { get; set; }
		[JsonProperty("RESOURCE DESCRIPTION")] public string ResourceDescription { get; set; }
		[JsonProperty("RESOURCE ID")] public string ResourceID { get; set; }
		[JsonProperty("RESOURCE NAME")] public string ResourceName { get; set; }
		[JsonProperty("RESOURCE TYPE")] public string ResourceType { get; set; }
	}
}
