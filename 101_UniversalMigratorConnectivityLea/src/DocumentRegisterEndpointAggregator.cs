/*
 * Implements IDocumentRegisterEndpoint by forwarding each call to the inherited InvokeAsync as a
 * lambda over the interface, capturing that call's arguments and cancellation token.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class DocumentRegisterEndpointAggregator : EndpointAggregator<IDocumentRegisterEndpoint>, IDocumentRegisterEndpoint
{
	public Task<ImmutableArray<DocumentRegisterSearchJson>?> ListAsync(CancellationToken Token = default(CancellationToken))
	{
		return InvokeAsync((IDocumentRegisterEndpoint x) => x.ListAsync(Token));
	}

	/// <summary>
	/// This overload is narrowed by matter id, and its lambda calls the matching overload on the
	/// endpoint.
	/// </summary>
	public Task<ImmutableArray<DocumentRegisterSearchJson>?> ListAsync(string MatterId, CancellationToken Token = default(CancellationToken))
	{
		return InvokeAsync((IDocumentRegisterEndpoint x) => x.ListAsync(MatterId, Token));
	}

	public Task<DocumentRegisterGetJson> GetAsync(string Id, CancellationToken Token = default(CancellationToken))
	{
		return InvokeAsync((IDocumentRegisterEndpoint x) => x.GetAsync(Id, Token));
	}
}
