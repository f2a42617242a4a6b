/*
 * Streams records of one JSON type from the API, using the default client and user taken from the
 * authenticated client results. Records come from the type's table endpoint cursor, scoped to the
 * user's list of available firms.
 */
using System.Collections.Generic;
using UniversalMigrator.Connectivity.LandeDex;

namespace UniversalMigrator.Common.LandeDex.Caching;

public abstract class ApiQuery<TJson> : AsyncQuery<TJson>
{
	public required Agents.ApiClientInfoResults ApiClients
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<TJson> GetValuesAsync(System.Threading.CancellationToken Token)
	{
		// Yields nothing when either the default client or the default user is missing.
		if (ApiClients.DefaultClient is ApiClient ApiClient && ApiClients.DefaultUser is UserJson User)
		{
			await foreach (TJson Json in GetValuesAsync(ApiClient, User, Token).DefaultAwait())
				yield return Json;
		}
	}

	protected virtual async IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, UserJson User, System.Threading.CancellationToken Token)
	{
		// Throws when the client has no table endpoint for TJson or the user has no firm list.
		if (ApiClient.GetTableEndpoint<TJson>() is TableEndpointBase<TJson> TableEndpoint && User.AvailableFirms is string FirmIdsList)
		{
			await foreach (TJson Json in TableEndpoint.GetCursorAsync(FirmIdsList).DefaultAwait())
				yield return Json;
		}
		else throw new OperationNotImplementedForTypeException<TJson>();
	}
}
