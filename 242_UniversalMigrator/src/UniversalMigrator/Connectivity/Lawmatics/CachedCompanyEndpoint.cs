/*
 * Caches company records: each API result for companies is also written into CompanyStorage.
 */
namespace UniversalMigrator.Connectivity.Lawmatics;

public class CachedCompanyEndpoint : CachedEndpoint<CompanyJson, CompanyStorage>
{
  public CachedCompanyEndpoint(CachedApiClient ApiClient) : base(ApiClient) { }
}
