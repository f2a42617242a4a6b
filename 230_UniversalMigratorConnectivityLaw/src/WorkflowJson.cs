/*
 * Maps a workflow from JSON to its uuid and name. The debugger display adds the name to what the
 * base record shows.
 */
#nullable enable
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawcus;

public record WorkflowJson : JsonBase<long>
{
	[JsonPropertyName("uuid")]
	public string Uuid { get; init; }

	[JsonPropertyName("name")]
	public string Name { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Name);
	}
}
