/*
 * Browser session that builds its start address from the shard's host name. On each detection pass
 * it reads the browser cookies for API tokens. When the first domain's cookies form a token set,
 * it opens an ApiClient session with them and returns it. Otherwise the pass returns null.
 */
using System;
using System.Linq;
using Framework;
using System.Threading;
using System.Threading.Tasks;
using App.Resources;
using UniversalMigrator.Connectivity.LeanLaw;
using Microsoft.Playwright;

namespace UniversalMigrator.Common.LeanLaw.Agents;

public class AuthenticationBrowser : Microsoft.Playwright.AuthenticationBrowser<ApiClient>
{
	public required Shard Shard { protected get; init; }

	protected override async Task<String> GetUriAsync()
	{
		var VillageName = new []
		{
			this.Shard.HostName
		}
		.WhereIsNotBlank()
		.Coalesce();

		// Joins a string-table entry with the non-blank host name to form the URI.
		return StringTable.GetString9() + VillageName;
	}

	protected override async Task<ApiClient> DetectAsync(IBrowserContext BrowserContext, IPage Page, CancellationToken Token)
	{
		ApiClient ret = null;

		try
		{
			if (BrowserContext.CookiesAsync() is var TaskCookie)
			{
				// Keeps only cookies with known token names and groups them by domain. For a name
				// that repeats, the shortest value wins, and a null value sorts first. Only the
				// first domain group is used.
				var Tokens =
					(
					from G in (await TaskCookie.DefaultAwait()).Where(x => ApiClientTokenNames.All.Contains(x.Name)).ToList()
					group G by G.Domain into G
					select new { G, Lookup = G.OrderBy(x=>x.Value?.Length).ToLookup(x=>x.Name) } into x
					select new { x, V1 = x.Lookup.ToDictionary(y=>y.Key, z=>z.First().Value) } into x
					select new { x, V2 = ApiClientTokens.FromDictionary(x.V1) } into x
					select x.V2
					)
					.FirstOrDefault();

				if (Tokens != null)
				{
					ret = await ApiClient.FromSessionTokenAsync(Shard, Tokens, Token).DefaultAwait();
				}
			}
		}
		catch (Exception Ex)
		{
			// Any error, including a failed session call, is swallowed, so the pass returns null
			// as if no tokens were found.
			Ex.Ignore();
		}

		return ret;
	}
}
