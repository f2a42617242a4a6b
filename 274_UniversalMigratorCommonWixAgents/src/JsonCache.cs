/*
 * Fetches a cache's values by listing the client's endpoint for the JSON type.
 */
namespace UniversalMigrator.Common.Wix.Agents;

using Framework.Exceptions;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Wix;

public abstract class JsonCache<TJson> : ApiCache<TJson>
	where TJson : IHasId<string>
{
	protected override async IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient)
	{
		// As an async iterator, a missing endpoint throws on first enumeration, not at the call.
		var List =
			ApiClient.Endpoint<TJson>()?.ListAsync() ??
			  throw new OperationNotImplementedForTypeException<TJson>();

		await foreach (var x in List.DefaultAwait())
			yield return x;
	}
}
