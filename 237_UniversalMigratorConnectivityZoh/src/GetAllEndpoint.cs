/*
 * Fetches a whole collection in one unpaged request. InvokeAsync builds the path and parameters,
 * calls GetDataAsync and passes the possibly null array through Customize. Callers can either
 * await GetAllAsync or enumerate the endpoint with await foreach, and both run the same single
 * request.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Zoho;

public abstract class GetAllEndpoint<TJson> : Endpoint<TJson>, IAsyncEnumerable<TJson>
{
	public Task<ImmutableArray<TJson>?> GetAllAsync(CancellationToken Token = default)
		=> InvokeAsync(Token);

	public async IAsyncEnumerator<TJson> GetAsyncEnumerator(CancellationToken cancellationToken = default)
	{
		var values = await InvokeAsync(cancellationToken).DefaultAwait();

		// A null response goes through EmptyIfNull instead of being iterated directly.
		foreach (var item in values.EmptyIfNull())
		    yield return item;
	}

	protected virtual async Task<ImmutableArray<TJson>?> InvokeAsync(CancellationToken Token)
	{
		var url = UriFragment();
		var parameters = GetParameters();

		var values = await GetDataAsync<ImmutableArray<TJson>?>(url, parameters, Token).DefaultAwait();

		return Customize(values);
	}
}
