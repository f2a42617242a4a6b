/*
 * Gives each typed endpoint its get, list and enumerate calls from one path fragment. GetAsync
 * appends a slash and the id, so MatterEndpoint fetching 42 requests matters/42. Listing uses
 * ListFragment, which falls back to GetFragment unless a subclass overrides it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.PracticePanther;

public abstract class JsonEndpoint<TJson> : Endpoint
	where TJson : IdJsonBase
{
	protected abstract string GetFragment();
	protected virtual string ListFragment() => GetFragment();


	public Task<TJson> GetAsync(
		string Id, CancellationToken token = default
	) => this.GetJsonAsync<TJson>(GetFragment() + "/" + Id, token);


	public Task<ImmutableArray<TJson>> ListAsync(
		CancellationToken token = default
	) => this.GetListAsync<TJson>(ListFragment(), token);

	/// <summary>
	/// The token reaches only ListAsync. Once the list arrives, the loop yields every item without
	/// checking it.
	/// </summary>
	public async IAsyncEnumerable<TJson> EnumerateAsync(
		[EnumeratorCancellation] CancellationToken token = default
	){ foreach(TJson json in await ListAsync(token)) yield return json; }
}
