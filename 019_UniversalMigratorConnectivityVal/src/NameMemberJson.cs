/*
 * Links a record to a name through NameId, which, unlike the other records' properties, is
 * settable.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Valravik
{
	public record NameMemberJson : JsonRecord<string>
	{
		public string NameId { get; set; }
	}
}
