/*
 * Base for endpoints that fetch one item by Id. GetAsync returns default without sending anything
 * when Id is blank; otherwise it delegates to GetInternalAsync. GetIncludes defaults to the shared
 * empty request unless overridden.
 */
namespace UniversalMigrator.Connectivity.Alfresco;

public abstract class ItemEndpoint<TJson> : Endpoint
{
    public required string Id { get; init; }

    protected virtual ArgRequest GetIncludes()
    {
        return ArgRequests.Empty();
    }

    public async Task<TJson?> GetAsync(CancellationToken Token = default)
    {
        TJson? Result = default;
        if (Id.IsNotBlank())
        {
            Result = await GetInternalAsync(Id, Token).DefaultAwait();
        }

        return Result;
    }

    protected abstract Task<TJson?> GetInternalAsync(string Id, CancellationToken Token);
}
