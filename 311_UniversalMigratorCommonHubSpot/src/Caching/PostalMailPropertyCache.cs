/*
 * Property cache for PostalMailJson records, built wholly on PropertyApiCache with no members.
 */
namespace UniversalMigrator.Common.HubSpot.Caching {
    public class PostalMailPropertyCache : global::UniversalMigrator.Common.HubSpot.Caching.PropertyApiCache<global::UniversalMigrator.Connectivity.HubSpot.PostalMailJson> {
    }
}
