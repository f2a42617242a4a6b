/*
 * Enumerates every matter stage by passing the matter stages path to the shared ListAllAsync
 * helper, with no paging.
 */
namespace UniversalMigrator.Connectivity.ClioGrow;

public class MatterStageEndpoint : Endpoint<MatterStageJson>
{
    public override IAsyncEnumerable<MatterStageJson> ListAsync([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken Token = default)
    {
        return ListAllAsync(Constants.V2ApiMatterStagesPath, Token);
    }
}
