/*
 * Caches CompanyJson records with CompanyPropertyCache as their property cache and adds nothing to
 * DataApiCache.
 */
namespace UniversalMigrator.Common.HubSpot.Caching {
    public class CompanyDataCache : global::UniversalMigrator.Common.HubSpot.Caching.DataApiCache<global::UniversalMigrator.Connectivity.HubSpot.CompanyJson, global::UniversalMigrator.Common.HubSpot.Caching.CompanyPropertyCache> {
    }
}
