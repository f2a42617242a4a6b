/*
 * A listing page whose "files" array is mapped onto the shared Data property, plus an
 * IncompleteSearch flag.
 */
namespace UniversalMigrator.Connectivity.Google;

using System.Collections.Immutable;
using System.Text.Json.Serialization;

public record DriveEntryResponseJson
: PageResponseJson<DriveEntryJson>
{
	[JsonPropertyName("files")]
	public override ImmutableArray<DriveEntryJson>? Data { get; init; }

	public bool IncompleteSearch { get; init; }
}
