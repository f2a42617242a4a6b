/*
 * One party on a matter summary: an optional name reference, relationship text and an our-client
 * flag.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Valravik;

public record MatterSummaryGetJsonParty : JsonRecord<string>
{
	public JsonRecord<string>? Name { get; init; }
	public string? Relationship { get; init; }
	public bool OurClient { get; init; }
}
