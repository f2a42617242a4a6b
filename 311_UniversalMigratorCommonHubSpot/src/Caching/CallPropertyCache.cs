/*
 * Property cache for CallJson records, built wholly on PropertyApiCache.
 */
namespace UniversalMigrator.Common.HubSpot.Caching {
    public class CallPropertyCache : global::UniversalMigrator.Common.HubSpot.Caching.PropertyApiCache<global::UniversalMigrator.Connectivity.HubSpot.CallJson> {
    }
}
