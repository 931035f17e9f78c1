/*
 * Gives the JSON details of one resource together with its accounts: the account and custom field
 * arrays, plus the resource's identity, owner, type, location, URL and policy, all as strings.
 */
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business.PasswordManagers
{
	public class PMProResourceAccountListResponseDetail
	{
		[JsonProperty("ACCOUNT LIST")] public PMProAccount[] Accounts { get; set; }
		[JsonProperty("CUSTOM FIELD")]public PMProCustomField[] CustomFields { get; set; }
		[JsonProperty("DNS NAME")] public string DSNName { get; set; }
		[JsonProperty("DEPARTMENT")] public string Department { get; set; }
		[JsonProperty("LOCATION")] public string Location { get; set; }
		[JsonProperty("PASSWORD POLICY")] public string PasswordPolicy { get; set; }
		[JsonProperty("RESOURCE DESCRIPTION")] public string ResourceDescription { get; set; }
		/// <summary>
		/// The resource ID is a string, like every scalar field here, so numeric IDs are never
		/// parsed into numbers.
		/// </summary>
		[JsonProperty("RESOURCE ID")] public string ResourceID { get; set; }
		[JsonProperty("RESOURCE NAME")] public string ResourceName { get; set; }
		[JsonProperty("RESOURCE OWNER")] public string ResourceOwner { get; set; }
		[JsonProperty("RESOURCE TYPE")] public string ResourceType { get; set; }
		[JsonProperty("RESOURCE URL")] public string ResourceURL { get; set; }
	}
}
