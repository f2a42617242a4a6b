/*
 * Implements IDocumentPacketEndpoint by passing the list call and the single-item lookup to the
 * inherited InvokeAsync as lambdas. Each lambda captures its own arguments and the cancellation
 * token.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class DocumentPacketEndpointAggregator : EndpointAggregator<IDocumentPacketEndpoint>, IDocumentPacketEndpoint
{
	public Task<ImmutableArray<DocumentPacketSearchJson>?> ListAsync(CancellationToken Token = default(CancellationToken))
	{
		return InvokeAsync((IDocumentPacketEndpoint x) => x.ListAsync(Token));
	}

	public Task<DocumentPacketGetJson> GetAsync(string Id, CancellationToken Token = default(CancellationToken))
	{
		return InvokeAsync((IDocumentPacketEndpoint x) => x.GetAsync(Id, Token));
	}
}
