/*
 * Caches TaskEntryJson records with TaskEntryPropertyCache as their property cache and adds
 * nothing to DataApiCache.
 */
namespace UniversalMigrator.Common.HubSpot.Caching {
    public class TaskEntryDataCache : global::UniversalMigrator.Common.HubSpot.Caching.DataApiCache<global::UniversalMigrator.Connectivity.HubSpot.TaskEntryJson, global::UniversalMigrator.Common.HubSpot.Caching.TaskEntryPropertyCache> {
    }
}
