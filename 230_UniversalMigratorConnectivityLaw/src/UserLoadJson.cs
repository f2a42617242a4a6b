/*
 * Wraps a user list read from the "team" key; Team stays null if that key is absent.
 */
#nullable enable
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawcus;

public record UserLoadJson : DisplayRecord
{
	[JsonPropertyName("team")]
	public ImmutableArray<UserJson>? Team { get; init; }
}
