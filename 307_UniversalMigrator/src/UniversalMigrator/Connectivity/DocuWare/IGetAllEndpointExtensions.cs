namespace UniversalMigrator.Connectivity.DocuWare;

public static class IGetAllEndpointExtensions
{
    public static async IAsyncEnumerable<T>    ToAsyncEnumerable<T>(this IGetAllEndpoint<T> This, CancellationToken Token = default)
    {
        // The whole list is fetched in one call before the first item is yielded, so nothing is
        // streamed page by page.
        foreach (T item in (await This.GetAllAsync(Token).DefaultAwait()).EmptyIfNull())
        {
            yield return item;
        }
    }
}
