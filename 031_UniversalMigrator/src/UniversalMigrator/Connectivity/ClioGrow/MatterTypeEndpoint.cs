/*
 * Enumerates every matter type by passing the matter types path to the shared ListAllAsync helper,
 * with no paging.
 */
namespace UniversalMigrator.Connectivity.ClioGrow;

public class MatterTypeEndpoint : Endpoint<MatterTypeJson>
{
    public override IAsyncEnumerable<MatterTypeJson> ListAsync([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken Token = default)
    {
        return ListAllAsync(Constants.V2ApiMatterTypesPath, Token);
    }
}
