/*
 * Links of a source to its campaigns and prospects, as lists of id references.
 */
namespace UniversalMigrator.Connectivity.Lawmatics
{
    public record SourceJsonLinks : JsonLinks
    {
        public DataJsonList<IdReferenceJson> Campaigns { get; init; }
        public DataJsonList<IdReferenceJson> Prospects { get; init; }
    }
}
