/*
 * Short routing form listing entry, shown in the debugger by name; an absent response count stays
 * null rather than zero.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Calendly;

public record RoutingFormSummaryJson : JsonRecord<long>
{
	public string? Name { get; init; }
	public long? Response_Count { get; init; }
	public string? Uuid { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Name);
}
