/*
 * Maps the operation wrapper of a JSON resource listing: the operation name, a result object, the
 * total row count and an array of resource details. Each property is bound to its key through
 * JsonProperty.
 */
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business.PasswordManagers
{
	public class PMProResourcesOperation
	{
		[JsonProperty("Details")] public PMProResourcesDetail[] Details { get; set; }
		[JsonProperty("name")] public string Name { get; set; }
		[JsonProperty("result")] public PMProOperationResult Result { get; set; }
		[JsonProperty("totalRows")] public int TotalRows { get; set; }
	}
}
