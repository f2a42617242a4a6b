/*
 * Lists table definitions and keeps the last unfiltered listing in memory, so that lookups by name
 * can reuse it instead of listing again.
 */
using EndpointTables = UniversalMigrator.Connectivity.DynamicsBase.EndpointTablesBase;

namespace UniversalMigrator.Connectivity.DynamicsBase;

public class EntityDefinitionEndpoint
    : TableEndpointBase<EntityDefinitionJson, ApiClientBase>
{
    public EntityDefinitionEndpoint()
        : base(EndpointTables.EntityDefinition)
    { }
    /// <summary>
    /// Only an unfiltered ListAsync of EntityDefinitionJson fills this cache, and nothing here
    /// clears it, so later reads see that snapshot.
    /// </summary>
    List<EntityDefinitionJson>? ListCache { get; set; }

    public IAsyncEnumerable<EntityDefinitionJson> ListFromCacheAsync(CancellationToken Token = default)
    {
        List<EntityDefinitionJson>?  Found = ListCache;
        return Found is null ? ListAsync(Token) : Found.ToAsyncEnumerable();
    }
    
    public override async IAsyncEnumerable<T> ListAsync<T>(ListArgs? Args, [EnumeratorCancellation]CancellationToken Token = default)
    {
        // The base listing is buffered in full so that the same list can be cached and then
        // yielded.
        List<T> Found   = await base.ListAsync<T>(Args, Token).ToListAsync(Token).DefaultAwait();
        if (Args is null && Found is List<EntityDefinitionJson> Json) ListCache = Json;
        foreach (T? x in Found)
            yield return x;
    }
    
    public override async Task<EntityDefinitionJson?>
        GetAsync(string? Id, CancellationToken Token = default)
    {
        // Finds the definition by an exact match on Name_List instead of a key request, and lists
        // everything first when nothing is cached.
        return await ListFromCacheAsync(Token)
                  .Where(x => x.Name_List.AsText().Equals(Id))
                  .FirstOrDefaultAsync(Token)
                  .DefaultAwait();
    }

    protected override async Task<ImmutableArray<string>> GetFieldsAsync<T>()
    {
        return [];
    }
}
