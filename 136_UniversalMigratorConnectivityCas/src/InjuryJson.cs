/*
 * Injury attribute and relationship records; every property is nullable and init-only, so missing
 * fields simply stay null.
 */
namespace UniversalMigrator.Connectivity.CasePeer;

public record InjuryJsonAttributes : JsonRecord, ICreated, IModified
{
	public string? Current { get; init; }
	public DateTimeOffset? Created { get; init; }
	public DateTimeOffset? Modified { get; init; }
}

public record InjuryJsonRelationships : JsonRecord
{
	public ItemIdReferenceJson<string>? Case { get; init; }
}
