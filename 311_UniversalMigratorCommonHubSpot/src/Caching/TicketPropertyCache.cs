/*
 * Property cache for TicketJson records, built wholly on PropertyApiCache.
 */
namespace UniversalMigrator.Common.HubSpot.Caching {
    public class TicketPropertyCache : global::UniversalMigrator.Common.HubSpot.Caching.PropertyApiCache<global::UniversalMigrator.Connectivity.HubSpot.TicketJson> {
    }
}
