/*
 * Campaign links: a list of prospect references and one source reference.
 */
namespace UniversalMigrator.Connectivity.Lawmatics;

public record CampaignJsonLinks : JsonLinks
{
    public DataJsonList<IdReferenceJson> Prospects { get; init; }
    public DataJson<IdReferenceJson> Source { get; init; }
}
