/*
 * A page of Drive revisions, mapping the JSON "revisions" array onto the shared Data property.
 */
namespace UniversalMigrator.Connectivity.Google;

using System.Collections.Immutable;
using System.Text.Json.Serialization;

public record DriveVersionResponseJson
: PageResponseJson<DriveVersionJson>
{
	[JsonPropertyName("revisions")]
	public override ImmutableArray<DriveVersionJson>? Data { get; init; }
}
