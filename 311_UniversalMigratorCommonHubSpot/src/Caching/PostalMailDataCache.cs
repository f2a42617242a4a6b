/*
 * Caches PostalMailJson records with PostalMailPropertyCache as their property cache and adds
 * nothing to DataApiCache.
 */
namespace UniversalMigrator.Common.HubSpot.Caching {
    public class PostalMailDataCache : global::UniversalMigrator.Common.HubSpot.Caching.DataApiCache<global::UniversalMigrator.Connectivity.HubSpot.PostalMailJson, global::UniversalMigrator.Common.HubSpot.Caching.PostalMailPropertyCache> {
    }
}
