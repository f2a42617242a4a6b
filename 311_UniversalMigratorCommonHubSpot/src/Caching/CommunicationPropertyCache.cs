/*
 * Property cache for CommunicationJson records, built wholly on PropertyApiCache with no members.
 */
namespace UniversalMigrator.Common.HubSpot.Caching {
    public class CommunicationPropertyCache : global::UniversalMigrator.Common.HubSpot.Caching.PropertyApiCache<global::UniversalMigrator.Connectivity.HubSpot.CommunicationJson> {
    }
}
