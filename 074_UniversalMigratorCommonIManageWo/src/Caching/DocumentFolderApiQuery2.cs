/*
 * Streams a library's document folders through a single cursor query whose criteria exclude
 * previous versions.
 */
namespace UniversalMigrator.Common.IManageWork.Caching;

public class DocumentFolderApiQuery2 : ApiQuery<DocumentFolderJson>
{
    protected override IAsyncEnumerable<DocumentFolderJson> GetValuesAsync(ApiClient ApiClient, UserJson User, LibraryJson Library, CancellationToken Token)
        =>
            ApiClient.DocumentFolder.CursorQuery(User.Customer_Id, Library.Id) with
            {
                Criteria = new DocumentSummaryArgRequest { PreviousVersions_Exclude = true }
            };
}
