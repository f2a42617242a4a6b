/*
 * Streams a library's workspace templates as items of T from numbered pages, giving the walker the
 * query's Threads count and no look-ahead.
 */
using System.Net.Http;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Connectivity.IManageWork;

/// <summary>
///     Query that requests the library templates.
/// </summary>
public record WorkspaceTemplateListQuery<T> : ConcurrentLibraryQuery<WorkspaceTemplateEndpoint>, IQueryList<T>
    where T : IHasId<string> {
    public IAsyncEnumerator<T> GetAsyncEnumerator(
        CancellationToken cancellationToken = default
    ) => new ConcurrentPageWalker<string, T>() {
        LookAhead = ApiDefaults.LookAhead_None,
        Threads = Threads,
        PageSize = PageSize,
        GetPageAsync = async (
            GetPageRequest<int> Request
        ) => {
            // The page number and size become the filter form sent with CustomerId and Library.
            var Form = Request.ToPageFilter();
            var Response = await Endpoint.GetPageAsync<T>(CustomerId, Library, Form, Request.Token);
            // Only Data is kept, so a null response gives null Values.
            return new GetPageResponse<T>() {
                Values = Response?.Data,
            };
        },
    }.AsItems(cancellationToken).GetAsyncEnumerator(cancellationToken);
}
