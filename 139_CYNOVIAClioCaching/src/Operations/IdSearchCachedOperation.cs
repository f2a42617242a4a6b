/*
 * Builds paged search requests for a given set of ids, handing each one the same cached endpoint,
 * endpoint and table accessors this operation received at construction.
 */
using CYNOVIA.Clio.Caching.Configuration;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
using System.Collections.Generic;

namespace CYNOVIA.Clio.Caching.Operations
	{
	public class IdSearchCachedOperation<TKey, TJson, TStorage>
		:
		CachedOperation<TKey, TJson, TStorage>
		where TJson : JsonBase< TKey, TJson >
		where TStorage : StorageBase< TKey, TJson >, new( )
		{
		public IdSearchCachedOperation( CachedEndpoint<TKey, TJson, TStorage> CachedEndpoint, Endpoint<TKey, TJson> Endpoint, TableAccessor<TKey, TJson, TStorage> Table )
			:
			base( CachedEndpoint, Endpoint, Table )
			{
			}

		public IdSearchCachedRequest<TKey, TJson, TStorage> AsPages( IEnumerable<TKey> Ids )
			{
			// Every call creates a new request, so calls with different id sets never share one
			// request object.
			return new IdSearchCachedRequest<TKey, TJson, TStorage>( Ids, CachedEndpoint, Endpoint, Table );
			}
		}
	}
