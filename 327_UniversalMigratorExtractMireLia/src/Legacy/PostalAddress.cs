/*
 * Holds the five text parts of a postal address, and each part must be set whenever an instance is
 * created.
 */
namespace UniversalMigrator.Extract.MireLia.Legacy;

internal record PostalAddress
{
    public required string Street_1 { get; init; }
    public required string Street_2 { get; init; }
    public required string City { get; init; }
    public required string State { get; init; }
    public required string Zip { get; init; }
}
