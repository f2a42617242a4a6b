/*
 * Base query that streams every item of one JSON type from the API, using the default client and
 * default user. Derived queries can override the per-client step. Nothing is yielded when either
 * default is missing.
 */
using System.Collections.Immutable;
using UniversalMigrator.Common.DocuWare.Agents;
using UniversalMigrator.Connectivity.DocuWare;

namespace UniversalMigrator.Common.DocuWare.Caching;

public abstract class ApiQuery<TJson> : AsyncQuery<TJson>
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	protected override async IAsyncEnumerable<TJson> GetValuesAsync(CancellationToken Token)
	{
		if (ApiClients.DefaultClient is ApiClient ApiClient)
		{
			if (ApiClients.DefaultUser is UserJson User)
			{
				await foreach (var Item in GetValuesAsync(ApiClient, User, Token))
					yield return Item;
			}
		}
	}

	protected virtual async IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient,
		UserJson User, CancellationToken Token)
	{
		// Only an endpoint that can list all items is supported; a missing endpoint for TJson, or
		// one without get-all, throws instead of returning an empty result.
		if (ApiClient.GetEndpoint<TJson>() is Endpoint<TJson> AnEndpoint)
		{
			if (AnEndpoint is IGetAllEndpoint<TJson> Endpoint)
			{
				ImmutableArray<TJson>? Items = await Endpoint.GetAllAsync(Token);

				foreach (var Item in Items.EmptyIfNull())
					yield return Item;
			}
			else
			{
				throw new OperationNotImplementedForTypeException<TJson>();
			}
		}
		else
		{
			throw new OperationNotImplementedForTypeException<TJson>();
		}
	}
}
