/*
 * Lists a library's document-history activities with one GET to activities/documenthistory,
 * returned as an immutable array.
 */
namespace UniversalMigrator.Connectivity.IManageWork;

public class DocumentHistoryActivityEndpoint : Endpoint
{
    public Task<ImmutableArray<DocumentHistoryActivityJson>> ListAsync(long CustomerId, string Library, CancellationToken Token = default)
    {
        string request = WorkOrWebUri($"customers/{CustomerId}/libraries/{Library}/activities/documenthistory");

        return GetListAsync<DocumentHistoryActivityJson>(ApiClient.DefaultSender, request, Token);
    }
}
