/*
 * Enumerates every tag by passing the tags path to the shared ListAllAsync helper, with no paging.
 */
namespace UniversalMigrator.Connectivity.ClioGrow;

public class TagEndpoint : Endpoint<TagJson>
{
    public override IAsyncEnumerable<TagJson> ListAsync([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken Token = default)
    {
        return ListAllAsync(Constants.V2ApiTagsPath, Token);
    }
}
