/*
 * Gets the cached resync package by fetching its data file list with an access token, then loading
 * that list as a content package.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class ResyncPackageEndpoint : Endpoint, IResyncPackageEndpoint
{
    public async Task<ContentPackage> GetCachedAsync()
    {
        // Here Token is the API access token, not a CancellationToken.
        var Token = ApiClient.GetAccessToken();
        var dataFileList = await ApiClient.QueryService.GetCachedResyncPackage(Token);
        return await ApiClient.ContentPackage.GetAsync(dataFileList, true);
    }
}
