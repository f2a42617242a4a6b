/*
 * Implements IAnticipatedDisbursementEndpoint by handing both calls to the inherited InvokeAsync
 * as lambdas over the interface. Each lambda captures the matter id or record id and the token.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

public class AnticipatedDisbursementEndpointAggregator : EndpointAggregator<IAnticipatedDisbursementEndpoint>, IAnticipatedDisbursementEndpoint
{
	public Task<ListAnticipatedDisbursementResponseJson> ListAsync(string MatterId, CancellationToken Token = default(CancellationToken))
	{
		return InvokeAsync((IAnticipatedDisbursementEndpoint x) => x.ListAsync(MatterId, Token));
	}

	public Task<GetAnticipatedDisbursementResponseJson> GetAsync(string Id, CancellationToken Token = default(CancellationToken))
	{
		return InvokeAsync((IAnticipatedDisbursementEndpoint x) => x.GetAsync(Id, Token));
	}
}
