/*
 * Fetches a query's values in three steps: choose an API client scope, find the endpoint that
 * client offers for TValue, then enumerate that endpoint. Each GetValuesAsync overload hands off
 * to the next, so a subclass can override just the client choice, the endpoint lookup or the
 * enumeration. The ApiClients results must be set at construction, and only subclasses can read
 * them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using UniversalMigrator.Connectivity.Lawcus;
using UniversalMigrator.Connectivity.Lawcus.Endpoints;
using UniversalMigrator.Connectivity.Lawcus.Providers;

namespace UniversalMigrator.Common.Lawcus.Agents
{
	public abstract class ApiQuery<TValue> : AsyncQuery<TValue>
	{
		public required GetValidApiClientResults ApiClients { protected get; init; }

		/// <summary>
		/// By default the results' DefaultScope is used; overriding this changes which scope the
		/// parameterless GetApiClient returns.
		/// </summary>
		protected virtual ApiClientScope GetApiClient(GetValidApiClientResults ApiClients)
		{
			return ApiClients.DefaultScope;
		}

		public ApiClientScope GetApiClient()
		{
			return GetApiClient(ApiClients);
		}

		protected override IAsyncEnumerable<TValue> GetValuesAsync(CancellationToken Token)
		{
			var result = AsyncEnumerable.Empty<TValue>();

			// If no scope is chosen, the result is an empty sequence rather than an error.
			if (GetApiClient() is ApiClientScope apiClient)
			{
				result = GetValuesAsync(apiClient, Token);
			}

			return result;
		}

		protected virtual IAsyncEnumerable<TValue> GetValuesAsync(ApiClientScope ApiClient, CancellationToken Token)
		{
			var result = AsyncEnumerable.Empty<TValue>();

			// A client that has no endpoint for TValue throws, unlike a missing client, which only
			// gives an empty sequence.
			if (ApiClient.TryGetEndpoint<TValue>() is Endpoint<TValue> endpoint)
			{
				result = GetValuesAsync(ApiClient, endpoint, Token);
			}
			else
			{
				throw new OperationNotImplementedForTypeException<TValue>();
			}

			return result;
		}

		protected virtual IAsyncEnumerable<TValue> GetValuesAsync(ApiClientScope ApiClient, Endpoint<TValue> Endpoint, CancellationToken Token)
		{
			return Endpoint.EnumerateAsync(Token);
		}
	}
}
