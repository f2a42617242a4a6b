/*
 * Maps one custom field value record from JSON, whose value sits in one of four typed slots; all
 * four slots are added to the debugger display after the base record's own entries.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer;

public record LawSuitCustomFieldValueJson : JsonRecord<long>, IModified
{
	/// <summary>
	/// The JSON key CustomFieldValueId binds to Id, and further down CustomFieldId binds to the
	/// differently named assignment id.
	/// </summary>
	[JsonPropertyName("CustomFieldValueId")]
	public override long Id { get; init; }

	public long? LawSuitId { get; init; }

	[JsonPropertyName("CustomFieldId")]
	public long? LawSuitTypeCustomFieldAssignmentId { get; init; }

	public bool? BoolVal { get; init; }

	public DateTimeOffset? DateTimeVal { get; init; }

	public decimal? DecimalVal { get; init; }

	public string StringVal { get; init; }

	public DateTimeOffset? Modified { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(BoolVal)
			.Data.Add(DateTimeVal)
			.Data.Add(DecimalVal)
			.Data.Add(StringVal);
	}
}
