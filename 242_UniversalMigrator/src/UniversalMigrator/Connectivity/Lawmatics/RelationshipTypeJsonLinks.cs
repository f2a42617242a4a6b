/*
 * Links of a relationship type, referencing its creator by id.
 */
namespace UniversalMigrator.Connectivity.Lawmatics
{
    public record RelationshipTypeJsonLinks : JsonLinks
    {
        public DataJson<IdReferenceJson> Created_By { get; init; }
    }
}
