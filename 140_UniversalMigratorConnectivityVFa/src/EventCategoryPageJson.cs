/*
 * Reads a page of event categories from its "groups" array, which is null when that key is absent.
 */
using System.Text.Json.Annotations;
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.VFairs;

public record EventCategoryPageJson : JsonRecord
{
	[JsonPropertyName("groups")]
	public ImmutableArray<EventCategoryJson>? Groups { get; init; }
}
