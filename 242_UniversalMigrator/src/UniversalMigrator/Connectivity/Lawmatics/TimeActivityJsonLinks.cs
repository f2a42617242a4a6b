/*
 * Holds a time activity's related records, each a DataJson wrapping an id reference.
 */
namespace UniversalMigrator.Connectivity.Lawmatics;

public record TimeActivityJsonLinks : JsonLinks
{
	public DataJson<IdReferenceJson> Staff { get; init; } = null!;
	public DataJson<IdReferenceJson> Created_By { get; init; } = null!;
	public DataJson<IdReferenceJson> Contactable { get; init; } = null!;
	public DataJson<IdReferenceJson> Invoice { get; init; } = null!;
	public DataJson<IdReferenceJson> Activity_Type { get; init; } = null!;
}
