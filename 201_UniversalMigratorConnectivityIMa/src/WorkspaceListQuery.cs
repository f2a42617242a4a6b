/*
 * Streams a library's workspace summaries by walking cursor-linked pages: each request passes the
 * current cursor to the endpoint, and the cursor it returns becomes the next one.
 */
using System.Net.Http;
using System.Net.Http.Json;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Connectivity.IManageWork;

/// <summary>
///     Query that requests the library workspaces.
/// </summary>
public record WorkspaceListQuery
    : LibraryListQuery<WorkspaceEndpoint>, IQueryList<WorkspaceSummaryJson> {
    public IAsyncEnumerator<WorkspaceSummaryJson> GetAsyncEnumerator(
        CancellationToken cancellationToken = default
    ) => new LinearCursorWalker<string, WorkspaceSummaryJson>() {
        PageSize = PageSize,
        GetPageAsync = async (
            GetCursorRequest<string> x
        ) => {
            // A null response gives null Next and Values, and LinearCursorWalker decides what
            // follows.
            var Response = await Endpoint.GetResponseListAsync(this, x.Page, x.Token);
            return new GetCursorResponse<string, WorkspaceSummaryJson>() {
                Next = Response?.Cursor,
                Values = Response?.Data,
            };
        },
    }.AsItems(cancellationToken).GetAsyncEnumerator(cancellationToken);
}
