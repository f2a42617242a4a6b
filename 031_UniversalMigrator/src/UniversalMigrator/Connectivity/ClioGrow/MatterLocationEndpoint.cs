/*
 * Enumerates every matter location by passing the matter locations path to the shared ListAllAsync
 * helper, with no page walker exposed.
 */
namespace UniversalMigrator.Connectivity.ClioGrow;

public class MatterLocationEndpoint : Endpoint<MatterLocationJson>
{
    public override IAsyncEnumerable<MatterLocationJson> ListAsync([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken Token = default)
    {
        return ListAllAsync(Constants.V2ApiMatterLocationsPath, Token);
    }
}
