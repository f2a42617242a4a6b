/*
 * Streams records of one JSON type through an API client. The single-type base runs only when both
 * a default client and a default user are set, and yields nothing otherwise. The keyed subclass
 * picks an endpoint the client supports, streams that endpoint's records, and passes them through
 * the id filter before returning them.
 */
using System;
using System.Collections.Generic;
using System.Extensions;
using System.Net.Http;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Cal.Agents;
using UniversalMigrator.Connectivity.Cal;

namespace UniversalMigrator.Common.Cal.Caching
{
	public abstract class ApiQuery<TJson> : AsyncQuery<TJson>
	{
		protected abstract IAsyncEnumerable<TJson> GetValuesAsync(
			ApiClient ApiClient, UserJson User, CancellationToken Token
		);

		public required ApiClientInfoResults ApiClients { protected get; init; }

		protected override async IAsyncEnumerable<TJson> GetValuesAsync(CancellationToken Token)
		{
			// If either the default client or the default user is missing, the sequence ends empty
			// instead of throwing.
			if(this.ApiClients.DefaultClient is ApiClient Client && this.ApiClients.DefaultUser is UserJson User) {
				await foreach(var Record in this.GetValuesAsync(Client, User, Token).DefaultAwait()) {
					yield return Record;
				}
			}
		}
	}

	public abstract class ApiQuery<TKey, TJson> : ApiQuery<TJson>
		where TJson : JsonBase<TKey>
	{
		public required Filter_Ids<TJson, TKey> Filter { get; init; }

		/// <summary>
		/// Sealed so that subclasses change fetching through GetValuesInternalAsync, while Filter
		/// is still applied to whatever that method yields.
		/// </summary>
		protected sealed override IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, UserJson User, CancellationToken Token)
		{
			var GetValuesResult = this.GetValuesInternalAsync(ApiClient, User, Token);
			var FilterResults = this.Filter.ApplyFilterAsync(GetValuesResult);

			return FilterResults;
		}

		protected virtual async IAsyncEnumerable<TJson> GetValuesInternalAsync(
			ApiClient ApiClient, UserJson User, CancellationToken Token
		)
		{

			// Endpoint kinds are tried in a fixed order: list, then cursor, then page. The first
			// one the client exposes wins.
			if(ApiClient.TryGetEndpoint<ListResponseEndpoint<TKey, TJson>>() is ListResponseEndpoint<TKey, TJson> RequestEndpoint) {

				var Response = await RequestEndpoint.GetDataAsync(
					Token
				).DefaultAwait();

				// A null list response yields no records.
				foreach(var Record in Response.EmptyIfNull()) {
					yield return Record;
				}
			}else if(ApiClient.TryGetEndpoint<CursorResponseEndpoint<TKey, TJson>>() is CursorResponseEndpoint<TKey, TJson> CursorEndpoint) {

				// GetQuery is called without Token, so cancellation reaches this stream only
				// through WithGracefulCancellation.
				await foreach(var Record in CursorEndpoint.GetQuery<TKey, TJson, CursorResponseJson<TJson>>(null).WithGracefulCancellation(Token).DefaultAwait()) {
					yield return Record;
				}
			} else if(ApiClient.TryGetEndpoint<PageResponseEndpoint<TKey, TJson>>() is PageResponseEndpoint<TKey, TJson> PageEndpoint) {

				await foreach(var Record in PageEndpoint.GetQuery<TKey, TJson, ListResponseJson<TJson>>(null).WithGracefulCancellation(Token).DefaultAwait()) {
					yield return Record;
				}
			} else {
				// Because this is an async iterator, the exception surfaces on the first
				// MoveNextAsync, not when the method is called.
				throw new OperationNotImplementedForTypeException<TJson>();
			}
		}
	}
}
