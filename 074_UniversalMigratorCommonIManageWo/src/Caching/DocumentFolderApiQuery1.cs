/*
 * Streams a library's document folders through the WindowQuery2 call, split over parallel web
 * requests, with the criteria excluding previous versions.
 */
namespace UniversalMigrator.Common.IManageWork.Caching;

public class DocumentFolderApiQuery1 : ApiQuery<DocumentFolderJson>
{
    protected override IAsyncEnumerable<DocumentFolderJson> GetValuesAsync(ApiClient ApiClient, UserJson User, LibraryJson Library, CancellationToken Token)
        =>
            ApiClient.DocumentFolder.WindowQuery2(User.Customer_Id, Library.Id) with
            {
                Threads = AgentConcurrency.WebRequests,
                Criteria = new DocumentSummaryArgRequest { PreviousVersions_Exclude = true }
            };
}
