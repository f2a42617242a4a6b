/*
 * Property cache for MeetingJson records, built wholly on PropertyApiCache.
 */
namespace UniversalMigrator.Common.HubSpot.Caching {
    public class MeetingPropertyCache : global::UniversalMigrator.Common.HubSpot.Caching.PropertyApiCache<global::UniversalMigrator.Connectivity.HubSpot.MeetingJson> {
    }
}
