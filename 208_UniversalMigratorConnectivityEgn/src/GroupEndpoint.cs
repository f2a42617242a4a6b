/*
 * Lists groups page by page and fetches a single group by appending its id to the groups path.
 */
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Egnyte;

public class GroupEndpoint : PageEndpoint<string, GroupJson>
{
    private static string Endpoint { get; } = "/pubapi/v2/groups";
    protected override Task<ImmutableArray<GroupJson>?> GetPageInternalAsync(FilterRequest Request,
        CancellationToken Token)
    {
        return GetResultArrayAsync<GroupJson>(Endpoint, Request, Token);
    }

    protected override Task<GroupJson?> GetInternalAsync(string Id, CancellationToken Token)
    {
        // The id is placed straight into the path as its last segment.
        return GetItemAsync<GroupJson>($"{Endpoint}/{Id}", null, Token);
    }
    
}
