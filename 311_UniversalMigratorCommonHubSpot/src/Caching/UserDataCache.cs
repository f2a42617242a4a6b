/*
 * Caches UserJson records in a DictionaryApiCache with no property cache. It supplies only the
 * endpoint, which is the API client's UserData.
 */
namespace UniversalMigrator.Common.HubSpot.Caching {
    public class UserDataCache : global::UniversalMigrator.Common.HubSpot.Caching.DictionaryApiCache<global::UniversalMigrator.Connectivity.HubSpot.UserJson> {
        protected override global::UniversalMigrator.Connectivity.HubSpot.Endpoint<global::UniversalMigrator.Connectivity.HubSpot.UserJson> GetEndpoint(global::UniversalMigrator.Connectivity.HubSpot.ApiClient ApiClient) => ApiClient.UserData;
    }
}
