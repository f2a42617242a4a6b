/*
 * Builds the contact record from JsonBase using string, attribute and relationship types.
 */
namespace UniversalMigrator.Connectivity.CasePeer
{
    public record ContactJson : JsonBase<string,
        ContactJsonAttributes,
        ContactJsonRelationships >
    {
    }
}
