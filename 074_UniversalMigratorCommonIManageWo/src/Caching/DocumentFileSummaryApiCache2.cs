/*
 * Caches a library's document file summaries, previous versions excluded, through a window query
 * run over parallel web requests instead of a cursor.
 */
namespace UniversalMigrator.Common.IManageWork.Caching;

public class DocumentFileSummaryApiCache2 : ApiCache<string, DocumentFileSummaryJson>
{
    protected override IAsyncEnumerable<DocumentFileSummaryJson> GetValuesAsync(ApiClient ApiClient, UserJson User, LibraryJson Library)
        =>
            ApiClient.DocumentFile.WindowQuery(User.Customer_Id, Library.Id) with
            {
                Threads = AgentConcurrency.WebRequests,
                Criteria = new DocumentSummaryArgRequest { PreviousVersions_Exclude = true }
            };
}
