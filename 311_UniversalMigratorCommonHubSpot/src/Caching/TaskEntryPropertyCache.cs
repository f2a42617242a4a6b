/*
 * Property cache for TaskEntryJson records, built wholly on PropertyApiCache with no members.
 */
namespace UniversalMigrator.Common.HubSpot.Caching {
    public class TaskEntryPropertyCache : global::UniversalMigrator.Common.HubSpot.Caching.PropertyApiCache<global::UniversalMigrator.Connectivity.HubSpot.TaskEntryJson> {
    }
}
