/*
 * Fetches records for a list of IDs in batches, starting every batch request at once and yielding
 * each successful page as soon as it finishes. ConvertAsync asks for one batch by filtering on its
 * IDs together with the URI's default filters. When a batch fails and is larger than the minimum
 * page size, it is split into smaller chunks in a bag shared by the round. That bag becomes the
 * next round's batches, and rounds repeat until one records no failures.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations
{
	public class IdSearchRequest<TKey, TJson>(UriConfiguration Uri,
	                                          IEnumerable<TKey> Ids,
	                                          Func<RequestJson, GetPageOperationByFilter<TJson>> GetPage) :
		IEnumeratePagesAsync<TJson>
		where TJson : class
	{
		protected UriConfiguration Uri { get; } = Uri;

		/// <summary>
		/// A null ID sequence becomes an empty list, so Count and Chunk below never see null.
		/// </summary>
		public ImmutableList<TKey> Ids { get; } = Ids.EmptyIfNull().ToImmutableList();

		protected Func<RequestJson, GetPageOperationByFilter<TJson>> GetPageByFilter { get; } = GetPage;

		public async IAsyncEnumerable<PageListResponseJson<TJson>> EnumeratePagesAsync(Boolean ThrowOnException = true, [EnumeratorCancellation] CancellationToken Token = default)
		{
			// The first batch size is the largest recommended page size not above the ID count.
			// With no IDs, or fewer IDs than the smallest recommended size, all IDs form one batch.
			IEnumerable<TKey[]> Batches = Ids.Chunk(Configuration.Api.PageSize.Recommended.Where(x => x <= Ids.Count).OrderByDescending(x => x).DefaultIfEmpty(Math.Max(Ids.Count, 1)).First());

			while (Batches.Any())
			{
				// A concurrent bag is used because every ConvertAsync task of this round may add
				// chunks to it at the same time.
				ConcurrentBag<TKey[]> Failures = [];

				// ToList starts all of the round's requests together rather than lazily one at a
				// time.
				var Tasks = Batches.Select(Batch => ConvertAsync(Batch, Failures, ThrowOnException)).ToList();

				// Task.WhenEach hands tasks back in completion order, so pages come out in the
				// order they finish, not in ID order.
				await foreach (var Pending in Task.WhenEach(Tasks).WithCancellation(Token).ConfigureAwait(false))
				{
					// A failed batch completes with null and is skipped here.
					if (await Pending is PageListResponseJson<TJson> Response)
					{
						yield return Response;
					}
				}

				// Only the re-split failures are fetched again, and the loop ends once a round
				// adds none.
				Batches = Failures;
			}
		}

		private async Task<PageListResponseJson<TJson>> ConvertAsync(TKey[] Items, ConcurrentBag<TKey[]> Failures, Boolean ThrowOnException)
		{
			PageListResponseJson<TJson> Response = null;

			var Filters = RequestJson.Empty() + FilterRequests.Ids(Items) + Uri.DefaultFilters;
			var ApiResponse = await GetPageByFilter(Filters).AsJsonOrExceptionAsync(ThrowOnException).DefaultAwait();

			if (ApiResponse?.Error is not null)
			{
				// A failed batch no longer than the minimum page size is not split further, so its
				// IDs are not retried.
				if (Items.Length > Configuration.Api.PageSize.Min)
				{
					// The next size down is the largest recommended size strictly below this
					// batch's length, so each retry uses smaller chunks.
					Int32 ChunkLength = Configuration.Api.PageSize.Recommended.Where(x => x < Items.Length).OrderByDescending(x => x).First();

					foreach (var Chunk in Items.Chunk(ChunkLength))
					{
						Failures.Add(Chunk);
					}
				}
			}
			else
			{
				Response = ApiResponse;
			}

			return Response;
		}
	}
}
