/*
 * Fetches every project in one request to the projects path, reading the whole reply as a JSON
 * array rather than paging through it.
 */
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Egnyte;

public class ProjectEndpoint : GetAllEndpoint<ProjectJson>
{
     protected static string Endpoint { get; } = "/pubapi/v2/projects";

    protected override Task<ImmutableArray<ProjectJson>?> GetAllInternalAsync(CancellationToken Token)
    {
        return AcceptJsonAsync<ImmutableArray<ProjectJson>?>(Endpoint, null, Token);
    }
}
