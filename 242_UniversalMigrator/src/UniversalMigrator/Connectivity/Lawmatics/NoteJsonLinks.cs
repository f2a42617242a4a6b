/*
 * A note's links: a single Notable id reference, which may be null.
 */
namespace UniversalMigrator.Connectivity.Lawmatics;

public record NoteJsonLinks : JsonLinks
{
	public DataJson<IdReferenceJson>? Notable { get; init; }
}
