/*
 * Caches NoteJson records with NotePropertyCache as their property cache and adds nothing to
 * DataApiCache.
 */
namespace UniversalMigrator.Common.HubSpot.Caching {
    public class NoteDataCache : global::UniversalMigrator.Common.HubSpot.Caching.DataApiCache<global::UniversalMigrator.Connectivity.HubSpot.NoteJson, global::UniversalMigrator.Common.HubSpot.Caching.NotePropertyCache> {
    }
}
