/*
 * Shapes the JSON reply of an Aura call: an optional array of actions, each with a state string
 * and a return value from which AuraEndpoint reads a nested ReturnValue.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.SalesForceBase;

public record AuraResponseJson : JsonRecord
{
	[JsonPropertyName("actions")]
	public ImmutableArray<AuraResponseActionJson>? Actions { get; init; } = null;
}

public record AuraResponseActionJson : JsonRecord<string>
{
	[JsonPropertyName("state")]
	public string State { get; init; } = null;

	[JsonPropertyName("returnValue")]
	public AuraResponseActionReturnValue ReturnValue { get; init; } = null;
}
