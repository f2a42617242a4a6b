/*
 * Lists the SharePoint sites reachable through Microsoft Graph in two phases. First it streams the
 * client's own site listing. Then it collects drive IDs from the tenant drive list and from the
 * drives of each user and each group into one HashSet. It resolves each drive root's SharePoint
 * IDs to site IDs and fetches those sites. The per-user, per-group and per-drive calls pass
 * AgentConcurrency.WebRequests as their concurrency setting.
 */
using UniversalMigrator.Connectivity.Graph;

using Group = Microsoft.Graph.Models.Group;
using User = Microsoft.Graph.Models.User;
using Site = Microsoft.Graph.Models.Site;
using Drive = Microsoft.Graph.Models.Drive;
using SharepointIds = Microsoft.Graph.Models.SharepointIds;
using DirectoryObject = Microsoft.Graph.Models.DirectoryObject;

using UniversalMigrator.Agents;

 

namespace UniversalMigrator.Inject.Graph.Agents;  

internal class SiteApiQuery : ApiQuery<Site>
{
    protected override IAsyncEnumerable<Site> GetValuesAsync(ApiClient ApiClient,
        DirectoryObject User, CancellationToken Token)
    {
        // A site from the direct listing can be found again through one of its drives, so repeats
        // are dropped by Id.
        return GetAllSitesInternalAsync(ApiClient)
            .DistinctBy(x => x.Id);
    }

    public async IAsyncEnumerable<Site> GetAllSitesInternalAsync(ApiClient ApiClient)
    {
        var Sites = ApiClient.ListSitesAsync();

        // These sites reach the caller before any drive enumeration starts.
        await foreach (var Site in Sites)
        {
            yield return Site;
        }

        var DrivesList = new HashSet<string>();

        var Drives = await ApiClient.Client.Drives.ListAsync()
            .Select(x => x.Id).ToListAsync();

        DrivesList.Add(Drives);

        var UserDrives = await ApiClient.Client.Users.ListAsync()
            .Select(x => TryGetDrivesFromUserAsync(ApiClient, x))
            .MergeAsync(() => AgentConcurrency.WebRequests).Select(x => x.Id).ToListAsync();

        DrivesList.Add(UserDrives);

        var GroupDrives = await ApiClient.Client.Groups.ListAsync()
            .Select(x => TryGetDrivesFromGroupAsync(ApiClient, x))
            .MergeAsync(() => AgentConcurrency.WebRequests).Select(x => x.Id).ToListAsync();

        DrivesList.Add(GroupDrives);

        // Null ID results and blank site IDs are dropped, and Distinct means a site hosting
        // several drives is fetched only once.
        var SiteIds = await DrivesList.ToAsyncEnumerable()
            .ConvertAsync(x => ApiClient.Client.Drives[x]
            .Root.GetSharepointIdsAsync(), () => AgentConcurrency.WebRequests)
            .Select(x => x?.SiteId)
            .WhereIsNotBlank()
            .Distinct()
            .ToListAsync();

        // Lookups that return null are filtered out before yielding.
        var IterSites = SiteIds.ToAsyncEnumerable()
            .ConvertAsync(x => ApiClient.Client.Sites[x].GetAsync(), () => AgentConcurrency.WebRequests)
            .WhereIsNotNull();

        await foreach (var Site in IterSites)
        {
            yield return Site;
        }
    }


    /// <summary>
    /// Any exception while listing a user's drives leaves the list null, so that user yields
    /// nothing and the scan continues with the others.
    /// </summary>
    private async IAsyncEnumerable<Drive> TryGetDrivesFromUserAsync(ApiClient ApiClient, User User)
    {
        List<Drive>? drives = default;

        try
        {
            drives = await ApiClient.Client.Users[User.Id].Drives.ListAsync().ToListAsync();
        }
        catch (Exception ex)
        {
            ex.Ignore();
        }

        foreach (var drive in drives.EmptyIfNull())
        {
            yield return drive;
        }
    }

    /// <summary>
    /// Works like the user variant: a failing group contributes no drives.
    /// </summary>
    private async IAsyncEnumerable<Drive> TryGetDrivesFromGroupAsync(ApiClient ApiClient, Group Group)
    {
        List<Drive>? drives = default;

        try
        {
            drives = await ApiClient.Client.Groups[Group.Id].Drives.ListAsync().ToListAsync();
        }
        catch (Exception ex)
        {
            ex.Ignore();
        }

        foreach (var drive in drives.EmptyIfNull())
        {
            yield return drive;
        }
    }
}
