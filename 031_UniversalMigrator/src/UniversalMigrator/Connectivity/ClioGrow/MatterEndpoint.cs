/*
 * Lists matters by walking pages of slug records from the matters path. GetAsync fetches one full
 * matter by its slug from the same path.
 */
namespace UniversalMigrator.Connectivity.ClioGrow;

public class MatterEndpoint : PageEndpoint<long, SlugJson<MatterJson>>
{
    public override IAsyncEnumerable<SlugJson<MatterJson>> ListAsync([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken Token = default)
    {
        return GetQuery().AsItems(Token);
    }

    public override ConcurrentPageWalker<long, SlugJson<MatterJson>> GetQuery()
    {
        return GetPageWalker(Constants.V2ApiMattersPath);
    }

    /// <summary>
    /// The result is nullable, so callers must handle a matter that does not come back.
    /// </summary>
    public Task<MatterJson?> GetAsync(string Slug, CancellationToken Token = default)
    {
        return GetJsonItemAsync<MatterJson>(Constants.V2ApiMattersPath, Slug, Token);
    }
}
