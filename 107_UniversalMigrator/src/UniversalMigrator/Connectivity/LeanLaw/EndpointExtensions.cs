/*
 * Overloads that call ListAsync and GetAsync with a default CancellationToken, so callers need not
 * pass one.
 */
namespace UniversalMigrator.Connectivity.LeanLaw;

public static class EndpointExtensions
{
    public static Task<ImmutableArray<TJson>> ListAsync<TJson>(this IListAsyncArray<TJson> This)
    {
        return This.ListAsync(default);
    }
    
    public static Task<TJson> GetAsync<TJson>(this IGetAsync<TJson> This, string Id)
    {
        return This.GetAsync(Id, default);
    }
}
