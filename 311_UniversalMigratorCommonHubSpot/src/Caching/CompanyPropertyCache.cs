/*
 * Property cache for CompanyJson records, built wholly on PropertyApiCache.
 */
namespace UniversalMigrator.Common.HubSpot.Caching {
    public class CompanyPropertyCache : global::UniversalMigrator.Common.HubSpot.Caching.PropertyApiCache<global::UniversalMigrator.Connectivity.HubSpot.CompanyJson> {
    }
}
