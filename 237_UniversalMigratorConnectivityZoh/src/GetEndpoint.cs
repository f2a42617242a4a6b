/*
 * Fetches one JSON object and runs Customize only when a non-null value comes back.
 */
using System;
using System.Collections.Immutable;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Zoho;

public abstract class GetEndpoint<TJson> : Endpoint<TJson>
{
	public Task<TJson> GetAsync(CancellationToken Token = default)
		=> InvokeAsync(Token);

	protected virtual async Task<TJson> InvokeAsync(CancellationToken Token)
	{
		TJson ret = default;

		var url = UriFragment();
		var parameters = GetParameters();

		// If the response is null, the type pattern fails, Customize is skipped and default(TJson)
		// is returned.
		if (await GetDataAsync<TJson?>(url, parameters, Token).DefaultAwait() is TJson values)
		    ret = Customize(values);

		return ret;
	}
}
