/*
 * Caches person records: each API result for people is also written into PersonStorage.
 */
namespace UniversalMigrator.Connectivity.Lawmatics;

public class CachedPersonEndpoint : CachedEndpoint<PersonJson, PersonStorage>
{
  public CachedPersonEndpoint(CachedApiClient ApiClient) : base(ApiClient) { }
}
