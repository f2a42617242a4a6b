/*
 * Reads a page of event summaries from its "webinars" array, which is null when that key is
 * absent.
 */
using System.Text.Json.Annotations;
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.VFairs;

public record EventSummaryPageJson : JsonRecord
{
	[JsonPropertyName("webinars")]
	public ImmutableArray<EventSummaryJson>? Webinars { get; init; }
}
