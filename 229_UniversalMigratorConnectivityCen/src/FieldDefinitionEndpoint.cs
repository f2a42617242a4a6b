/*
 * Reads the field definitions of one object definition from the document GetFields handler.
 * Numeric ids are formatted as strings and forwarded to the string overloads, where a null id is
 * sent as an empty docdefid.
 */
using System.Collections.Immutable;
using System.Net.Http.Json;

namespace UniversalMigrator.Connectivity.CenterBase;

public class FieldDefinitionEndpoint
	: Endpoint
{
	public IAsyncEnumerable<FieldDefinitionJson> ListAsync(long ObjectDefinitionId, CancellationToken Token = default)
		=> ListAsync($"{ObjectDefinitionId}", Token);

	/// <summary>
	/// Wraps a single GetPageAsync call, so nothing is yielded until the whole list has arrived in
	/// one request; EnumeratorCancellation lets a token given through WithCancellation reach that
	/// request.
	/// </summary>
	public async IAsyncEnumerable<FieldDefinitionJson> ListAsync(string ObjectDefinitionId, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken Token = default)
	{
		foreach (FieldDefinitionJson item in await GetPageAsync(ObjectDefinitionId, Token))
		{
			yield return item;
		}
	}

	public Task<ImmutableArray<FieldDefinitionJson>> GetPageAsync(long ObjectDefinitionId, CancellationToken Token = default)
		=> GetPageAsync($"{ObjectDefinitionId}", Token);

	public async Task<ImmutableArray<FieldDefinitionJson>> GetPageAsync(string ObjectDefinitionId, CancellationToken Token = default)
	{
		string uri = ApiClient.Shard.ApiHost.AbsoluteUri("Object/Document/GetFields.ashx", new[]
				{
					("docdefid", ObjectDefinitionId ?? string.Empty),
				});
		return await ApiClient.GetListAsync<FieldDefinitionJson>(
			ApiClient.DefaultSender,
			uri,
			Token: Token
		).DefaultAwait();
	}
}
