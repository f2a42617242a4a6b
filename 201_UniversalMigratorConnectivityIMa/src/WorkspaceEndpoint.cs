/*
 * Builds the URIs for a customer library's workspaces and sends each request through
 * ApiClient.DefaultSender. List and Item only create query objects that hold this endpoint and
 * their parameters. The internal GetResponseItemAsync and GetResponseListAsync methods read their
 * path values from those query objects. AddAsync and UpdateAsync send an AddWorkspaceCommand and
 * unwrap Data from the response envelope. Writes build URIs with WorkOrCcUri and reads with
 * WorkOrWebUri.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.IManageWork;

namespace UniversalMigrator.Connectivity.IManageWork;

public class WorkspaceEndpoint : Endpoint
{
    public WorkspaceListQuery List(long CustomerId, string Library)
    => new WorkspaceListQuery
    {
        Endpoint    = this,

        CustomerId  = CustomerId,
        Library     = Library
    };

    public WorkspaceItemQuery Item(long CustomerId, string Library, string Id)
    => new WorkspaceItemQuery
    {
        Endpoint    = this,

        CustomerId  = CustomerId,
        Library     = Library,
        Id          = Id
    };

    /// <summary>
    /// Targets the single workspace path and returns only the summary, not the envelope's error or
    /// count.
    /// </summary>
    public async Task<WorkspaceSummaryJson> UpdateAsync(long CustomerId, string Library, string Id, AddWorkspaceCommand Content, CancellationToken Token = default)
    {
        var uri = WorkOrCcUri($"customers/{CustomerId}/libraries/{Library}/workspaces/{Id}");
        var response = await base.UpdateAsync<ResponseJson<WorkspaceSummaryJson>>(ApiClient.DefaultSender, uri, Content, Token).DefaultAwait();

        // The null-conditional turns a null response into a null result instead of throwing.
        return response?.Data;
    }

    /// <summary>
    /// Posts to the collection path, so the caller gets no id until the returned summary arrives.
    /// </summary>
    public async Task<WorkspaceSummaryJson> AddAsync(long CustomerId, string Library, AddWorkspaceCommand Content, CancellationToken Token = default)
    {
        var uri = WorkOrCcUri($"customers/{CustomerId}/libraries/{Library}/workspaces");
        var response = await InsertAsync<ResponseJson<WorkspaceSummaryJson>>(ApiClient.DefaultSender, uri, Content, Token).DefaultAwait();

        return response?.Data;
    }

    internal Task<ResponseJson<WorkspaceJson>> GetResponseItemAsync(WorkspaceItemQuery Input, CancellationToken Token)
    {
        var uri = WorkOrWebUri($"customers/{Input.CustomerId}/libraries/{Input.Library}/workspaces/{Input.Id}");
        return GetResponseItemAsync<WorkspaceJson>(ApiClient.DefaultSender, uri, Token);
    }

    /// <summary>
    /// Pages with a cursor rather than an offset; the cursor is passed in separately from the
    /// query.
    /// </summary>
    internal Task<ResponseListJson<WorkspaceSummaryJson>> GetResponseListAsync(WorkspaceListQuery Input, string Cursor, CancellationToken Token)
    {
        const string TOTAL_COUNT = "total_count";
        const string LIMIT = "limit";
        const string CURSOR = "cursor";

        var pageSize = Input.PageSize;
        // Requests total_count on every page. A null cursor becomes an empty cursor parameter
        // rather than being left out.
        var param = new (string Key, string Value)[]
        {
            (TOTAL_COUNT, bool.TrueString),
            (LIMIT, ArgRequests.GetLimit(pageSize)),
            (CURSOR, Cursor ?? string.Empty)
        };

        var uri = WorkOrWebUri($"customers/{Input.CustomerId}/libraries/{Input.Library}/workspaces", param);

        return GetResultResponseListAsync<WorkspaceSummaryJson>(ApiClient.DefaultSender, uri, Token);
    }
}
