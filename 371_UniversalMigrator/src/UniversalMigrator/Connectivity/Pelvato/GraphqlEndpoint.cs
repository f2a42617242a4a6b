using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Pelvato;

/// <summary>
/// Posts a query to the shard's GraphQL address and reads the reply into the envelope the caller
/// names: a single data value, a page of items or the bare response.
/// </summary>
public class GraphqlEndpoint : Endpoint
{
	public Task<GraphqlDataResponseJson<TJson>?> GetDataAsync<TJson>(GraphqlRequestJson Request, CancellationToken Token = default)
		=> PostAsync<GraphqlDataResponseJson<TJson>>(Request, Token);

	public Task<GraphqlPageResponseJson<TJson>?> GetPageAsync<TJson>(GraphqlRequestJson Request, CancellationToken Token = default)
		=> PostAsync<GraphqlPageResponseJson<TJson>>(Request, Token);

	public Task<GraphqlResponseJson<TJson>?> GetResponseAsync<TJson>(GraphqlRequestJson Request, CancellationToken Token = default)
		=> PostAsync<GraphqlResponseJson<TJson>>(Request, Token);

	private Task<TResponse?> PostAsync<TResponse>(GraphqlRequestJson Request, CancellationToken Token)
		=> AcceptJsonAsync<TResponse>(ApiClient.DefaultSender, AbsoluteUri(GraphqlUris.GraphqlUri()), Request, Token);
}
