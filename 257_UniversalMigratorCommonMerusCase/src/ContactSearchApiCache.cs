/*
 * Collects contact search hits only when the Include_Contact_Via_Search flag is enabled; otherwise
 * it yields nothing. A search walker sends alphanumeric terms in pages of 50, and every request
 * first waits for a permit from a shared rate limiter before calling contact search.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Threading.RateLimiting;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.MerusCase;


namespace UniversalMigrator.Common.MerusCase.Caching;


public class ContactSearchApiCache : DictionaryApiCache<long, SearchResultItemJson>
{
	public required Include_Contact_Via_Search Include_Contact_Via_Search
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<SearchResultItemJson> GetValuesAsync(ApiClient ApiClient)
	{
		static async Task<GetSearchResponse<SearchResultItemJson>> GetPageAsync(GetPageRequest<ImmutableArray<string>> x, ApiClient ApiClient, SlidingWindowRateLimiter Limiter)
		{
			// The limiter has one permit per 1.1-second window, so searches run at most about once
			// per 1.1 seconds.
			using var _0 = await Limiter.AcquireAsync();

			var Response = await ApiClient
				.ContactSearch(Parameters: x.Page.Join(' '))
				.SearchAsync();

			// More is true only when Total exceeds the hit count; Total 120 with 50 hits gives
			// true. A null response gives null Values and false More.
			return new()
			{
				Values = Response?.Hits,
				More = Response?.Total > Response?.Hits?.Length,
			};
		}


		if (FlagOptions.IsEnabled(Include_Contact_Via_Search))
		{
			// QueueLimit int.MaxValue makes excess requests wait in arrival order instead of being
			// rejected.
			using var
			Limiter = new SlidingWindowRateLimiter(new SlidingWindowRateLimiterOptions
			{
				PermitLimit = 1,
				QueueLimit = int.MaxValue,
				AutoReplenishment = true,
				QueueProcessingOrder = QueueProcessingOrder.OldestFirst,
				Window = TimeSpan.FromSeconds(1.1),
				SegmentsPerWindow = 1,
			});

			var Items =
			(
				new ConcurrentSearchWalker<long, SearchResultItemJson, string>()
				{
					PageSize = 50,
					Terms = ConcurrentSearchEnumerables.AlphaNumeric,
					Threads = AgentConcurrency.None,
					GetPageAsync = x => GetPageAsync(x, ApiClient, Limiter),
				}
				.AsItems()
			)
			.ConfigureAwait(false);

			await foreach (var i in Items)
			{
				yield return i;
			}
		}
	}
}
