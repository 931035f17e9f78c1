/*
 * Gives the JSON result block of a PMPro operation, holding the status and message as strings.
 */
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business.PasswordManagers
{
	public class PMProOperationResult
	{
		[JsonProperty("message")] public string Message { get; set; }
		[JsonProperty("status")] public string Status { get; set; }
	}
}
