using System.Net.Http;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Connectivity.IManageWork;

/// <summary>
///     Query that requests a workspace by Id.
/// </summary>
public record WorkspaceItemQuery : LibraryItemQuery<WorkspaceEndpoint>, IQueryItem<WorkspaceJson> {
    public Task<ResponseJson<WorkspaceJson>?> InvokeAsync(
        CancellationToken Token
    ) => Endpoint.GetResponseItemAsync(this, Token);
}
