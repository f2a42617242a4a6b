/*
 * Caches CallJson records with CallPropertyCache as their property cache and adds nothing to
 * DataApiCache.
 */
namespace UniversalMigrator.Common.HubSpot.Caching {
    public class CallDataCache : global::UniversalMigrator.Common.HubSpot.Caching.DataApiCache<global::UniversalMigrator.Connectivity.HubSpot.CallJson, global::UniversalMigrator.Common.HubSpot.Caching.CallPropertyCache> {
    }
}
