/*
 * Caches TicketJson records with TicketPropertyCache as their property cache and adds nothing to
 * DataApiCache.
 */
namespace UniversalMigrator.Common.HubSpot.Caching {
    public class TicketDataCache : global::UniversalMigrator.Common.HubSpot.Caching.DataApiCache<global::UniversalMigrator.Connectivity.HubSpot.TicketJson, global::UniversalMigrator.Common.HubSpot.Caching.TicketPropertyCache> {
    }
}
