/*
 * Lists document file summaries for one library by running a concurrent page walker. Each page
 * request goes through WindowQuery together with Criteria. Criteria is empty unless it is set.
 */
namespace UniversalMigrator.Connectivity.IManageWork;

public record DocumentFileWindowQuery : ConcurrentLibraryListQuery<DocumentFileEndpoint>, IQueryList<DocumentFileSummaryJson>
{
    public ArgRequest Criteria
    {
        get;

        init;
    } = ArgRequests.Empty;

    public IAsyncEnumerator<DocumentFileSummaryJson> GetAsyncEnumerator(CancellationToken cancellationToken = default)
    {
        var Query =  new ConcurrentPageWalker<string, DocumentFileSummaryJson>
        {
            Threads = Threads,
            PageSize = PageSize,
            GetPageAsync = x => WindowQuery.GetAsync(x, Criteria, (y, z) => Endpoint.GetPageAsync(CustomerId, Library, y, z))
        };

        return Query.AsItems(cancellationToken).GetAsyncEnumerator(cancellationToken);
    }
}
