/*
 * Caches MeetingJson records with MeetingPropertyCache as their property cache and adds nothing to
 * DataApiCache.
 */
namespace UniversalMigrator.Common.HubSpot.Caching {
    public class MeetingDataCache : global::UniversalMigrator.Common.HubSpot.Caching.DataApiCache<global::UniversalMigrator.Connectivity.HubSpot.MeetingJson, global::UniversalMigrator.Common.HubSpot.Caching.MeetingPropertyCache> {
    }
}
