/*
 * Caches DealJson records with DealPropertyCache as their property cache and adds nothing to
 * DataApiCache.
 */
namespace UniversalMigrator.Common.HubSpot.Caching {
    public class DealDataCache : global::UniversalMigrator.Common.HubSpot.Caching.DataApiCache<global::UniversalMigrator.Connectivity.HubSpot.DealJson, global::UniversalMigrator.Common.HubSpot.Caching.DealPropertyCache> {
    }
}
