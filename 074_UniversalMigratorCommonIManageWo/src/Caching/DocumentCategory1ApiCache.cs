/*
 * Caches every first-level document category of a library from a single query.
 */
namespace UniversalMigrator.Common.IManageWork.Caching;

public class DocumentCategory1ApiCache : ApiCache<string, DocumentCategoryJson>
{
    protected override IAsyncEnumerable<DocumentCategoryJson> GetValuesAsync(ApiClient ApiClient, UserJson User, LibraryJson Library)
        =>
            ApiClient.DocumentCategory1.GetQuery(User.Customer_Id, Library.Id);
}
