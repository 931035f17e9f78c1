/*
 * Gives the JSON operation block for account details: operation name, result status and the
 * account detail object.
 */
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business.PasswordManagers
{
	public class PMProResourceAccountDetailsOperation
	{
		[JsonProperty("Details")]public PMProResourceAccountDetail Details { get; set; }
		[JsonProperty("name")]public string Name { get; set; }
		[JsonProperty("result")]public PMProOperationResult Result { get; set; }
	}
}
