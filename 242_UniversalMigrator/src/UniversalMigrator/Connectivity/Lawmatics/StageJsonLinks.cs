/*
 * Links of a stage to its one pipeline and to its list of prospects, as id references.
 */
namespace UniversalMigrator.Connectivity.Lawmatics
{
    public record StageJsonLinks : JsonLinks
    {
        public DataJsonList<IdReferenceJson> Prospects { get; init; }
        public DataJson<IdReferenceJson> Pipeline { get; init; }
    }
}
