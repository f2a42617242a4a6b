/*
 * Holds one booth's details together with its optional document and link lists.
 */
namespace UniversalMigrator.Connectivity.VFairs;

public record BoothDetailJson(): JsonRecord
{
    public BoothDetailJsonDetails Booth_Details { get; init; }

    public ImmutableArray<BoothDetailJsonDocument>? Documents { get; init; }

    public ImmutableArray<BoothDetailJsonLink>? Links { get; init; }
}
