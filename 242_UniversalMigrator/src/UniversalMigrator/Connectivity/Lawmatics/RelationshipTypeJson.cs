/*
 * Relationship type resource, pairing its attribute and link record types.
 */
namespace UniversalMigrator.Connectivity.Lawmatics
{
    public record RelationshipTypeJson : JsonBase<RelationshipTypeJsonAttributes, RelationshipTypeJsonLinks>
    {
    }
}
