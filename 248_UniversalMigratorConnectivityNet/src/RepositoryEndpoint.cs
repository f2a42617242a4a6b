/*
 * Fetches repository info from the v1 Repository Info endpoint of the shard's API host and keeps
 * each result in a per-instance concurrent cache. GetAsync answers from the cache and calls
 * RefreshAsync only on a miss, while RefreshAsync always fetches and overwrites the cached entry.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Common;
using static System.Net.Http.Headers.MediaTypeHeaderValue;

namespace UniversalMigrator.Connectivity.NetDocuments
{
	public class RepositoryEndpoint : Endpoint
	{
		public RepositoryEndpoint(ApiClient Client) : base(Client)
		{
			Cache = new ConcurrentDictionary<string, RepositoryInfoJson>();
		}

		protected ConcurrentDictionary<string, RepositoryInfoJson> Cache { get; }

		public async Task<RepositoryInfoJson> RefreshAsync(string RepositoryId, CancellationToken Token = default)
		{
			// Blank ids are rejected before any request is built.
			if (RepositoryId.IsBlank()) throw new ArgumentOutOfRangeException(nameof(RepositoryId));

			string URL = ApiClient.Application.Shard.ApiHost.AbsoluteUri("v1/Repository/" + RepositoryId + "/Info");
			var Req = ApiClient.AuthenticatedBuilder.HttpGet().Uri(URL);
			var Res = await ApiClient.AcceptJsonAsync<RepositoryInfoJson>(ApiClient.DefaultSender, Req, Token).ThrowIfNullAsync();
			// The key is the id exactly as passed, so ids that differ only in letter case are
			// cached separately.
			Cache[RepositoryId] = Res;
			return Res;
		}

		public async Task<RepositoryInfoJson> GetAsync(string RepositoryId, CancellationToken Token = default)
		{
			// There is no lock here, so two concurrent misses for one id both fetch and the later
			// write wins.
			if (Cache.TryGetValue(RepositoryId) is not RepositoryInfoJson Res)
			{
				Res = await RefreshAsync(RepositoryId, Token);
			}

			return Res;
		}
	}
}
