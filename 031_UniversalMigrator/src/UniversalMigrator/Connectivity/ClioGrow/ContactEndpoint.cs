/*
 * Lists contacts by walking pages of slug records from the contacts path. GetAsync fetches one
 * full contact by its slug from the same path.
 */
namespace UniversalMigrator.Connectivity.ClioGrow;

public class ContactEndpoint : PageEndpoint<long, SlugJson<ContactJson>>
{
    public override IAsyncEnumerable<SlugJson<ContactJson>> ListAsync([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken Token = default)
    {
        // Enumeration is delegated to the walker from GetQuery, so listing and querying share one
        // path.
        return GetQuery().AsItems(Token);
    }

    public override ConcurrentPageWalker<long, SlugJson<ContactJson>> GetQuery()
    {
        return GetPageWalker(Constants.V2ApiContactsPath);
    }

    /// <summary>
    /// The result is nullable, so callers must handle a contact that does not come back.
    /// </summary>
    public Task<ContactJson?> GetAsync(string Slug, CancellationToken Token = default)
    {
        return GetJsonItemAsync<ContactJson>(Constants.V2ApiContactsPath, Slug, Token);
    }
}
