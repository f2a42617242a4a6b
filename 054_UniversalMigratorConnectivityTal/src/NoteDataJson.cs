using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Tallerel;

/// <summary>
/// Only the Notes list of a notes page response is read.
/// </summary>
public record NoteDataJson : ApiResponseJson
{
	public ImmutableArray<NoteJson>? Notes { get; init; }
}
