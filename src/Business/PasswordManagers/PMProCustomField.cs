/*
 * Gives the JSON shape of one custom field: column name, label, type and value, all read as
 * strings from upper-case keys.
 */
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business.PasswordManagers
{
	public class PMProCustomField
	{
		[JsonProperty("CUSTOMFIELDCOLUMNNAME")] public string CustomFieldColumnName { get; set; }
		[JsonProperty("CUSTOMFIELDLABEL")] public string CustomFieldLabel { get; set; }
		[JsonProperty("CUSTOMFIELDTYPE")] public string CustomFieldType { get; set; }
		[JsonProperty("CUSTOMFIELDVALUE")] public string CustomFieldValue { get; set; }

	}
}
