/*
 * Caches PersonJson records with PersonPropertyCache as their property cache and adds nothing to
 * DataApiCache.
 */
namespace UniversalMigrator.Common.HubSpot.Caching {
    public class PersonDataCache : global::UniversalMigrator.Common.HubSpot.Caching.DataApiCache<global::UniversalMigrator.Connectivity.HubSpot.PersonJson, global::UniversalMigrator.Common.HubSpot.Caching.PersonPropertyCache> {
    }
}
