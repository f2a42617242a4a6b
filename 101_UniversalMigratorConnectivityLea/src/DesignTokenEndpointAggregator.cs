/*
 * Implements IDesignTokenEndpoint by forwarding both calls to the inherited InvokeAsync as lambdas
 * over the interface. The URL, the untyped content and the token are captured unchanged.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

public class DesignTokenEndpointAggregator : EndpointAggregator<IDesignTokenEndpoint>, IDesignTokenEndpoint
{
	public Task<TemporaryFile> GetRegionContentAsync(string Url, object Content, CancellationToken Token = default(CancellationToken))
	{
		return InvokeAsync((IDesignTokenEndpoint x) => x.GetRegionContentAsync(Url, Content, Token));
	}

	public Task<string> GetTokenAsync(CancellationToken Token = default(CancellationToken))
	{
		return InvokeAsync((IDesignTokenEndpoint x) => x.GetTokenAsync(Token));
	}
}
