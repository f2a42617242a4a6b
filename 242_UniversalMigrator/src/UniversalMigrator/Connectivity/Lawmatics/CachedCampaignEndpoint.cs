/*
 * Caches campaign records: each API result for campaigns is also written into CampaignStorage.
 */
namespace UniversalMigrator.Connectivity.Lawmatics;

public class CachedCampaignEndpoint : CachedEndpoint<CampaignJson, CampaignStorage>
{
  public CachedCampaignEndpoint(CachedApiClient ApiClient) : base(ApiClient) { }
}
