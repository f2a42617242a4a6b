/*
 * Immutable record pairing a contact id with a role contact id.
 */
namespace UniversalMigrator.Connectivity.Galnonix;

public record ContactJsonRole : JsonBase
{
    public required string ContactId { get; init; } = "";

    public required string RoleContactId { get; init; } = "";
}
