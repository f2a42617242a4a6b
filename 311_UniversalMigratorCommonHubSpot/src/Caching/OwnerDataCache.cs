/*
 * Caches OwnerJson records with EmptyPropertyCache as their property cache and adds nothing to
 * DataApiCache.
 */
namespace UniversalMigrator.Common.HubSpot.Caching {
    public class OwnerDataCache : global::UniversalMigrator.Common.HubSpot.Caching.DataApiCache<global::UniversalMigrator.Connectivity.HubSpot.OwnerJson, global::UniversalMigrator.Common.HubSpot.Caching.EmptyPropertyCache> {
    }
}
