/*
 * Caches EmailJson records with EmailPropertyCache as their property cache and adds nothing to
 * DataApiCache.
 */
namespace UniversalMigrator.Common.HubSpot.Caching {
    public class EmailDataCache : global::UniversalMigrator.Common.HubSpot.Caching.DataApiCache<global::UniversalMigrator.Connectivity.HubSpot.EmailJson, global::UniversalMigrator.Common.HubSpot.Caching.EmailPropertyCache> {
    }
}
