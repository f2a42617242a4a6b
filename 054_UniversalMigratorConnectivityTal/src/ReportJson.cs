/*
 * Generic report response holding column descriptions and rows deserialized as TRecord.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Tallerel;

public record ReportJson<TRecord> : JsonBase
{
	/// <summary>
	/// Both arrays are nullable, so a missing property stays null rather than becoming empty.
	/// </summary>
	[JsonPropertyName("Columns")]
	public ImmutableArray<ReportColumnJson>? Columns { get; init; }

	[JsonPropertyName("Data")]
	public ImmutableArray<TRecord>? Data { get; init; }

	/// <summary>
	/// Adds item counts for both arrays to the base debugger display.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.AddCount<ReportColumnJson>(Columns, "Columns").Data.AddCount<TRecord>(Data, "Data");
	}
}
