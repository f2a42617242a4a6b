/*
 * Fetches one document file for a customer, library and id through the endpoint's single-item
 * call.
 */
namespace UniversalMigrator.Connectivity.IManageWork;

public record DocumentFileItemQuery : LibraryItemQuery<DocumentFileEndpoint>, IQueryItem<DocumentFileJson>
{
    public Task<ResponseJson<DocumentFileJson>> InvokeAsync(CancellationToken Token) => Endpoint.GetItemAsync(CustomerId, Library, Id, Token);
}
