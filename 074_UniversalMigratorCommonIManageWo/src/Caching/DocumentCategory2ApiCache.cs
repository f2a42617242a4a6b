/*
 * Caches second-level document categories by running one query per first-level category in the
 * injected cache, merged under the web-request limit.
 */
namespace UniversalMigrator.Common.IManageWork.Caching;

public class DocumentCategory2ApiCache : ApiCache<(string? Category1, string Id), DocumentCategoryJson, DocumentCategoryJson>
{
    public required DocumentCategory1ApiCache Cache { protected get; init; }

    /// <summary>
    /// The key pairs the parent id with the category's own id, so equal ids under different parents
    /// stay apart; a missing parent gives a null first part.
    /// </summary>
    protected override (string? Category1, string Id) GetId(DocumentCategoryJson Input)
        =>
            (Input.Parent?.Id, Input.Id);

    protected override IAsyncEnumerable<DocumentCategoryJson> GetValuesAsync(ApiClient ApiClient, UserJson User, LibraryJson Library)
        =>
            Cache.SafeValues
                .Select(x => new { x, Query = ApiClient.DocumentCategory2.GetQuery(User.Customer_Id, Library.Id, x.Id) })
                .Select(x => x.Query)
                .MergeAsync(() => AgentConcurrency.WebRequests);
}
