/*
 * Property cache for NoteJson records, built wholly on PropertyApiCache.
 */
namespace UniversalMigrator.Common.HubSpot.Caching {
    public class NotePropertyCache : global::UniversalMigrator.Common.HubSpot.Caching.PropertyApiCache<global::UniversalMigrator.Connectivity.HubSpot.NoteJson> {
    }
}
