/*
 * Lead source as read from JSON, with flags for contact and marketing use. Its Id uses the base
 * mapping and is not renamed, unlike the role and form field records.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeadDocket;

public record LeadSourceJson : JsonRecord<long>
{
	public string SourceName { get; init => field = value; }

	public bool IsContactSource { get; init => field = value; }

	public bool IsMarketingSource { get; init => field = value; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(SourceName);
}
