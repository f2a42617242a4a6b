/*
 * Caches user records: each API result for users is also written into UserStorage.
 */
namespace UniversalMigrator.Connectivity.Lawmatics;

public class CachedUserEndpoint : CachedEndpoint<UserJson, UserStorage>
{
  public CachedUserEndpoint(CachedApiClient ApiClient) : base(ApiClient) { }
}
