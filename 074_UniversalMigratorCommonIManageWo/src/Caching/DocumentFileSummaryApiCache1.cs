/*
 * Caches a library's document file summaries, keyed by string, read through one cursor query that
 * leaves previous versions out.
 */
namespace UniversalMigrator.Common.IManageWork.Caching;

public class DocumentFileSummaryApiCache1 : ApiCache<string, DocumentFileSummaryJson>
{
    protected override IAsyncEnumerable<DocumentFileSummaryJson> GetValuesAsync(ApiClient ApiClient, UserJson User, LibraryJson Library)
        =>
            ApiClient.DocumentFile.CursorQuery(User.Customer_Id, Library.Id) with
            {
                Criteria = new DocumentSummaryArgRequest { PreviousVersions_Exclude = true }
            };
}
