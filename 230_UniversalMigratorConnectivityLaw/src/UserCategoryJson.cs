/*
 * Maps a user category from JSON to its name and the ids of its member users. Users stays null
 * when the key is absent, and the debugger text adds the name.
 */
#nullable enable
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawcus;

public record UserCategoryJson : JsonBase<long>
{
	[JsonPropertyName("name")]
	public string Name { get; init; }

	[JsonPropertyName("users")]
	public ImmutableArray<long>? Users { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Name);
	}
}
