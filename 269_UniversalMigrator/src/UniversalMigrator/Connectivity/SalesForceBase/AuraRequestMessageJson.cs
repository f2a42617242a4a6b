/*
 * Models the body of an Aura request message: a list of actions serialized under the JSON key
 * "actions".
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

#pragma warning disable IDE1006

namespace UniversalMigrator.Connectivity.SalesForceBase;

public record AuraRequestMessageJson : JsonRecord
{
	/// <summary>
	/// Nullable, so a missing list is kept apart from an empty one.
	/// </summary>
	[JsonPropertyName("actions")]
	public ImmutableArray<AuraRequestActionJson>? Actions
	{
		get => _Actions;
		init => _Actions = value;
	}
	private readonly ImmutableArray<AuraRequestActionJson>? _Actions;
}
