/*
 * Caches CommunicationJson records with CommunicationPropertyCache as their property cache and
 * adds nothing to DataApiCache.
 */
namespace UniversalMigrator.Common.HubSpot.Caching {
    public class CommunicationDataCache : global::UniversalMigrator.Common.HubSpot.Caching.DataApiCache<global::UniversalMigrator.Connectivity.HubSpot.CommunicationJson, global::UniversalMigrator.Common.HubSpot.Caching.CommunicationPropertyCache> {
    }
}
