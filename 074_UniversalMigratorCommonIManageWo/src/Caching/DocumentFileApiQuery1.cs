/*
 * Streams summaries of a library's document files through the WindowQuery2 call, split over
 * parallel web requests, with previous versions excluded by the criteria.
 */
namespace UniversalMigrator.Common.IManageWork.Caching;

public class DocumentFileApiQuery1 : ApiQuery<DocumentFileSummaryJson>
{
    /// <summary>
    /// The client's query is copied with with, so only Threads and Criteria change on it.
    /// </summary>
    protected override IAsyncEnumerable<DocumentFileSummaryJson> GetValuesAsync(ApiClient ApiClient, UserJson User, LibraryJson Library, CancellationToken Token)
        =>
            ApiClient.DocumentFile.WindowQuery2(User.Customer_Id, Library.Id) with
            {
                Threads = AgentConcurrency.WebRequests,
                Criteria = new DocumentSummaryArgRequest { PreviousVersions_Exclude = true }
            };
}
