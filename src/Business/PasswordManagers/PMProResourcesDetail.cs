/*
 * Gives the JSON details block that holds the array of resources under RESOURCE LIST.
 */
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business.PasswordManagers
{
	public class PMProResourcesDetail
	{
		[JsonProperty("RESOURCE LIST")]
		public PMProResource[] ResourceList { get; set; }
	}
}
