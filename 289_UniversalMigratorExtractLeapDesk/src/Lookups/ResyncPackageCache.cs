/*
 * Fetches the resync content package through the API client's cached getter and keeps it in Data.
 */
using UniversalMigrator.Connectivity.LeapDesktop;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

internal class ResyncPackageCache : ApiClientCache<ContentPackage>
{
    protected override async Task<ContentPackage?> InitializeDataItemAsync(IApiClient ApiClient)
        => await ApiClient.ResyncPackage.GetCachedAsync();
}
