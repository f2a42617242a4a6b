using CYNOVIA.Clio.Caching.Configuration;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using static CYNOVIA.Clio.Http.Configuration;
using CYNOVIA.Clio.Http.Operations;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;

namespace CYNOVIA.Clio.Caching.Operations
	{
	/// <summary>
	/// Streams pages from a paged search and can switch to an id search partway through, depending
	/// on depth and mode.
	/// </summary>
	public class AdaptiveSearchCachedRequest<TKey, TJson, TStorage>
		:
		CachedRequest<TKey, TJson, TStorage>,
		IAsyncEnumerable<PageListResponseJson<TJson>>
		where TJson : JsonBase< TKey, TJson >
		where TStorage : StorageBase<TKey, TJson>, new( )
		{
		protected object Filter { get; private set; }
		protected AdaptiveSearchMode Adapt { get; private set; }
		
		public AdaptiveSearchCachedRequest(  object Filter, AdaptiveSearchMode? Adapt, CachedEndpoint<TKey, TJson, TStorage> CachedEndpoint, Endpoint<TKey, TJson> Endpoint, TableAccessor<TKey, TJson, TStorage> Table )
			:
			base( CachedEndpoint, Endpoint, Table )
			{
			this.Filter = Filter;
			// A missing mode falls back to the enum's default value.
			this.Adapt = Adapt.GetValueOrDefault( );
			}

		public async IAsyncEnumerator<PageListResponseJson<TJson>> GetAsyncEnumerator( CancellationToken cancellationToken = default )
			{
			// Past this many pages the paged search stops; if a further page was reported, the
			// rest is fetched by id search instead.
			long PageLimit = AdaptiveSearch.PageDepth.Max;
			long PageSize = Api.PageSize.Max;

			// Every id yielded so far, in page order, is handed to the id search so it can carry
			// on from the records already returned.
			var Ids = new LinkedList<TKey>( );

			// if we haven't gone past the threshold
			// we use the non-adaptive search
			// consolidate a keyset
			// we have to check ALL pages because the filter might be bad whereby, the
			// first page can only show records from a forbidden company
			bool Switch = false;
			// Counts pages already yielded, so the depth check runs only after the page has gone
			// to the caller.
			int Count = 0;

			await foreach ( PageListResponseJson< TJson > Item in CachedEndpoint.PageSearch.AsPages( Filter ).WithGracefulCancellation( cancellationToken ).DefaultAwait( ))
				{
				Ids.Add( Item.Data.EmptyIfNull( ).Select( x => ((IdRecord<TKey>)x).Id ));

				Count++;

				// The page is yielded before either switch check, so the page that triggers a
				// switch is never lost.
				yield return Item;

				if (Count > PageLimit)
					{
					// there are more pages but we're done
					if ((Item.Meta?.Paging?.Next).IsNotBlank( ))
						Switch = true;

					break;
					}

				// predictive switching, i.e., the counter is too high
				if (Adapt == AdaptiveSearchMode.Predictive)
					if ( Item.Meta?.Records is { } X )
						if (X > AdaptiveSearch.WhenPredictedThreshold)
							{
							// Predictive mode switches as soon as the reported record total passes
							// the threshold, without waiting for the page depth.
							Switch = true;
							break;
							}
				}

			// we are switching to an indexedsearch
			if (Switch == true)
				await foreach ( var Item in CachedEndpoint.IndexSearch.AsPages( Filter, Ids ).WithGracefulCancellation( cancellationToken ).DefaultAwait( ))
					yield return Item;
			}
		}
	}
