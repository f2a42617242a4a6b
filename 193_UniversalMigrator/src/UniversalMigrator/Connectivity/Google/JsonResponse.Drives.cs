/*
 * A page of drives; Data is overridden only to rename it, so the "drives" JSON array fills the
 * shared paging property.
 */
namespace UniversalMigrator.Connectivity.Google;

using System.Collections.Immutable;
using System.Text.Json.Serialization;

// https://developers.google.com/workspace/drive/api/reference/rest/v3/drives/list
public record DriveResponseJson
: PageResponseJson<DriveJson>
{
	[JsonPropertyName("drives")]
	public override ImmutableArray<DriveJson>? Data { get; init; }
}
